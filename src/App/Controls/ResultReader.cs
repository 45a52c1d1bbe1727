/*
 * Reads up to 100 result lines from a controller, one indexed request each, into a list that Lines
 * exposes. ReadLines clears the list first and stops quietly on a failed send or the sentinel
 * reply, keeping the lines read so far. Only 100 replies with no sentinel make it throw.
 */
using System;
using System.Collections.Generic;
using Allocation;
using App.Strings;

namespace App.Controls
{
    public class ResultReader
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Controller connection;

        /// <summary>
        /// Lines returns this list itself, so callers see it cleared and refilled by each ReadLines
        /// call.
        /// </summary>
        private List<string> lines = new List<string>();

        internal ResultReader(Controller controller)
        {
            connection = controller;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Controller Connection() => connection;

        [System.Runtime.CompilerServices.SpecialName]
        public IReadOnlyCollection<string> Lines() => lines;

        public void ReadLines()
        {
            lines.Clear();

            for (int index = 0; index < 100; index++)
            {
                FramedMessage request = new FramedMessage(string.Format(StringTable.CachedText856(), index));
                FramedMessage reply;

                if (!Connection().TrySendRequest(request, out reply, 1)) return;

                if (StringTable.GetString819() == reply.Value2) return;

                lines.Add(reply.Value2);
            }

            throw new Exception(StringTable.CachedText857());
        }
    }
}
