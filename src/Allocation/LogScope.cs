using System;
using App.Interop;
using App.Strings;

namespace Allocation
{
    /// <summary>
    ///     Writes log entries when a scope is entered or left.
    /// </summary>
    public static class LogScope
    {
        /// <summary>
        ///     Logs entering the scope.
        /// </summary>
        public static void Enter()
        {
            try
            {
                ErrorReporter.Log(StringTable.GetString205() + typeof(LogScope).FullName);
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
                throw;
            }
        }

        /// <summary>
        ///     Logs leaving the scope.
        /// </summary>
        public static void Leave()
        {
            try
            {
                ErrorReporter.Log(StringTable.GetString206() + typeof(LogScope).FullName);
            }
            catch (Exception e)
            {
                ErrorReporter.Report(e);
            }
        }
    }
}
