using App.Interop;
using App.Strings;
using System;

namespace Allocation
{
	public static class TraceLogger
	{
		public static void LogStart()
		{
			// A failure while logging goes to Report rather than reaching the caller.
			try
			{
				ErrorReporter.Log((object)(StringTable.GetString205() + typeof(TraceLogger).FullName));
			}
			catch (System.Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		public static void LogStop()
		{
			try
			{
				ErrorReporter.Log((object)(StringTable.GetString206() + typeof(TraceLogger).FullName));
			}
			catch (System.Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}
	}
}
