/*
 * Holds one event's ten text fields as a mutable record with no validation. A new instance stamps
 * DateOfCreation with the current local time, formatted by the pattern from
 * StringTable.GetString49(). The two other constructors run that step first and then fill the
 * fields, either from named arguments or by position from a string array.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using App.Strings;
using Newtonsoft.Json;
using Scintilla = ScintillaNET.Scintilla;
using TextBox = System.Windows.Forms.TextBox;

namespace App.Editor {
    [DebuggerDisplay("{SerialNo}, {EventName}, {DateOfCreation}")]
    public class EventDetails {
        /// <summary>
        /// Every other constructor chains here through this(), so each instance starts with a
        /// creation stamp. SerialNo and the other fields stay null until they are set.
        /// </summary>
        public EventDetails() {
            DateOfCreation = DateTime.Now.ToString(StringTable.GetString49());
        }

        /// <summary>
        /// Fills every field except SerialNo and DateOfCreation. SerialNo stays null, so a caller
        /// that needs one must assign it afterwards, and null arguments are stored as given.
        /// </summary>
        public EventDetails(string eventName, string eventSource, string category, string severity, string operatorName, string location, string remarks, string status) : this() {
            EventName = eventName;
            EventSource = eventSource;
            Category = category;
            Severity = severity;
            OperatorName = operatorName;
            Location = location;
            Remarks = remarks;
            Status = status;
        }

        /// <summary>
        /// Reads fields by position: 0 SerialNo, 1 EventName, 2 DateOfCreation, 3 EventSource, 4
        /// Category, 5 Severity, 6 OperatorName, 7 Location, 8 Remarks, 9 Status. The array needs
        /// at least ten elements: with only nine, reading values[9] throws
        /// IndexOutOfRangeException. Elements past index 9 are ignored.
        /// </summary>
        public EventDetails(string[] values) : this() {
            SerialNo = values[0];
            EventName = values[1];
            // Overwrites the timestamp set by this(), so a record rebuilt from an array keeps its
            // stored date text, whatever it is.
            DateOfCreation = values[2];
            EventSource = values[3];
            Category = values[4];
            Severity = values[5];
            OperatorName = values[6];
            Location = values[7];
            Remarks = values[8];
            Status = values[9];
        }

        public string SerialNo { get => serialNo; set => serialNo = value; }

        public string DateOfCreation { get => dateOfCreation; set => dateOfCreation = value; }
        public string EventName { get => eventName; set => eventName = value; }

        public string EventSource { get => eventSource; set => eventSource = value; }
        public string Category { get => category; set => category = value; }
        public string Severity { get => severity; set => severity = value; }
        public string OperatorName { get => operatorName; set => operatorName = value; }
        public string Location { get => location; set => location = value; }
        public string Remarks { get => remarks; set => remarks = value; }
        public string Status { get => status; set => status = value; }

        /// <summary>
        /// The backing fields are hidden from the debugger, so each value shows once, through its
        /// property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string serialNo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dateOfCreation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string eventName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string eventSource;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string category;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string severity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string operatorName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string location;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string remarks;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string status;
    }
}
