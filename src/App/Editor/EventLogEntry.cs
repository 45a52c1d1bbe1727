/*
 * Holds a log entry of six text fields, and stamps DateOfCreation on construction with the current
 * local time, formatted by the pattern from StringTable.GetString49(). The four-argument
 * constructor runs that step first through this() and then fills name, source, category and notes.
 * SerialNo is left null for the caller to assign.
 */
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using App.Strings;
using ScintillaNET;
using Label = System.Windows.Forms.Label;

namespace App.Editor {
    [DebuggerDisplay("{EventID}, {EventType}, {DateOfCreation} ")]
    public class EventLogEntry {
        public EventLogEntry() {
            DateOfCreation = DateTime.Now.ToString(StringTable.GetString49());
        }

        public EventLogEntry(string eventName, string eventSource, string category, string notes) : this() {
            EventName = eventName;
            EventSource = eventSource;
            Category = category;
            Notes = notes;
        }

        /// <summary>
        /// The properties are plain get/set wrappers with no checks, so any field, DateOfCreation
        /// included, can be replaced with any text after construction.
        /// </summary>
        public string SerialNo { get => serialNo; set => serialNo = value; }
        public string DateOfCreation { get => dateOfCreation; set => dateOfCreation = value; }
        public string EventName { get => eventName; set => eventName = value; }
        public string EventSource { get => eventSource; set => eventSource = value; }
        public string Category { get => category; set => category = value; }
        public string Notes { get => notes; set => notes = value; }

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
        private string notes;
    }
}
