/*
 * Pairs an event's name and source with two read-only string lists, codes and tags. The default
 * constructor writes the formatted current local time into SerialNo itself, using the pattern from
 * StringTable.GetString49(). Every instance therefore starts with a time-based serial, which the
 * caller may overwrite.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;
using App.Strings;

namespace App.Editor {
    [DebuggerDisplay("{SerialNo}, {SerialType}, {DateOfCreation} ")]
    public class SerialRecord {
        public SerialRecord() {
            SerialNo = DateTime.Now.ToString(StringTable.GetString49());
        }

        /// <summary>
        /// The lists are stored as the references passed in, not copied, so later changes by
        /// whoever holds a mutable list show through Codes and Tags. Without this constructor both
        /// lists stay null.
        /// </summary>
        public SerialRecord(string eventName, string eventSource, IReadOnlyList<string> codes, IReadOnlyList<string> tags) : this() {
            EventName = eventName;
            EventSource = eventSource;
            Codes = codes;
            Tags = tags;
        }

        public string SerialNo { get => serialNo; set => serialNo = value; }
        public string EventName { get => eventName; set => eventName = value; }
        public string EventSource { get => eventSource; set => eventSource = value; }
        public IReadOnlyList<string> Codes { get => codes; set => codes = value; }
        public IReadOnlyList<string> Tags { get => tags; set => tags = value; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string serialNo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string eventName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string eventSource;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReadOnlyList<string> codes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IReadOnlyList<string> tags;
    }
}
