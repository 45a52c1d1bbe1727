/*
 * Holds five text fields for an event, and stamps DateOfCreation on construction with the current
 * local time, formatted by the pattern from StringTable.GetString49().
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
    public class EventRecord {
        public EventRecord() {
            DateOfCreation = DateTime.Now.ToString(StringTable.GetString49());
        }

        /// <summary>
        /// This constructor takes the serial number directly. It chains to this() first, so the
        /// stamp is set before the given fields are stored, and null arguments are kept as given.
        /// </summary>
        public EventRecord(string serialNo, string eventName, string eventSource, string notes) : this() {
            SerialNo = serialNo;
            EventName = eventName;
            EventSource = eventSource;
            Notes = notes;
        }

        public string DateOfCreation { get => dateOfCreation; set => dateOfCreation = value; }

        public string SerialNo { get => serialNo; set => serialNo = value; }
        public string EventName { get => eventName; set => eventName = value; }
        public string EventSource { get => eventSource; set => eventSource = value; }

        public string Notes { get => notes; set => notes = value; }

        /// <summary>
        /// The fields are hidden from the debugger, so their values appear only through the
        /// properties that wrap them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string dateOfCreation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string serialNo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string eventName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string eventSource;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string notes;
    }
}
