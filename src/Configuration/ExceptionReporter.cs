namespace Configuration
{
    /// <summary>Provides a reusable, reductive, or static try-wrapper that prevents throws from portions which should not, can not, or otherwise unlikely to fail.</summary>
    public static class ExceptionReporter
    {

        #region " BuildFixedWrapper"

        /// <summary>Fully reductive try-wrapper which is implemented for reusable basic classes. Critical application components should implement specific exception handling via this class. Always records to the log files.</summary>
        public static void LogAndRethrow()
        {
            try
            {
                App.Interop.ErrorReporter.Log(App.Strings.StringTable.GetString205() + typeof(ExceptionReporter).FullName);
            }
            catch (System.Exception ex)
            {
                App.Interop.ErrorReporter.Report(ex);
                throw;
            }
        }

        #endregion

        #region " BuildReductiveMethods"

        /// <summary>Fully reductive try-wrapper which is implemented for reusable basic classes.  Critical application configuration settings should implement specific exception handling via this class. Always records to the log files.</summary>
        public static void LogSwallowed()
        {
            try
            {
                App.Interop.ErrorReporter.Log(App.Strings.StringTable.GetString206() + typeof(ExceptionReporter).FullName);
            }
            catch (System.Exception ex)
            {
                App.Interop.ErrorReporter.Report(ex);
            }
        }

        #endregion
    }
}
