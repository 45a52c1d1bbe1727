/*
 * Holds a serial number, an event name and a status string. DateOfCreation is stamped on
 * construction with the current local time, formatted by the pattern from
 * StringTable.GetString49().
 */
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using App.Strings;
namespace App.Editor
{
    [DebuggerDisplay("{SerialNo}, {Status}, {DateOfCreation}")]
	public class StatusRecord
	{
		public StatusRecord()
		{
			DateOfCreation = DateTime.Now.ToString(StringTable.GetString49());
		}

		/// <summary>
		/// Runs the stamping constructor first, then stores the three values without checks, nulls
		/// included.
		/// </summary>
		public StatusRecord(string serialNo, string eventName, string status) : this()
		{
			SerialNo = serialNo;
			EventName = eventName;
			Status = status;
		}

		public string DateOfCreation { get => dateOfCreation; set => dateOfCreation = value; }
        public string SerialNo { get => serialNo; set => serialNo = value; }
        public string EventName { get => eventName; set => eventName = value; }
        public string Status { get => status; set => status = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string dateOfCreation;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string serialNo;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string eventName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string status;
	}
}
