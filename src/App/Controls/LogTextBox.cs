using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Editor;

namespace App.Controls
{
    /// <summary>A rich text box for logs: appends at the end, keeps the caret there and drops the oldest lines past its line limit.</summary>
    public class LogTextBox : RichTextBox
    {
        private int lineLimit;

        /// <summary>The tags that colour a logged text when it begins with one of them.</summary>
        public static class ColorTags
        {
            private static readonly KeyValuePair<string, ItemKind>[] Tags =
            {
                new KeyValuePair<string, ItemKind>("Error", ItemKind.Error),
                new KeyValuePair<string, ItemKind>("Warning", ItemKind.Warning),
                new KeyValuePair<string, ItemKind>("Info", ItemKind.Info),
                new KeyValuePair<string, ItemKind>("Hint", ItemKind.Hint),
            };

            public static IList<string> GetKnownTags() => Tags.Select(t => t.Key).ToList();

            /// <summary>The colour of the first known tag the text begins with (leading non-letters skipped).</summary>
            public static ItemKind? Find(string text)
            {
                string head = new string(text.SkipWhile(c => !char.IsLetter(c)).ToArray());
                foreach (var tag in Tags)
                    if (head.StartsWith(tag.Key, StringComparison.OrdinalIgnoreCase))
                        return tag.Value;
                return null;
            }
        }

        /// <summary>Keeps at most this many lines (0: no limit).</summary>
        public void SetLineLimit(int lines)
        {
            lineLimit = Math.Max(0, lines);
        }

        /// <summary>Appends text at the end; with newLine it starts on a new line (a single-line box is replaced).</summary>
        public void AppendLog(string text, bool newLine)
        {
            if (string.IsNullOrEmpty(text)) return;
            if (newLine && GetFirstCharIndexFromLine(GetLineFromCharIndex(TextLength)) < TextLength)
            {
                if (Multiline) text = Environment.NewLine + text;
                else Clear();
            }

            ItemKind? kind = ColorTags.Find(text);
            Select(TextLength, 0);
            SelectionColor = kind.HasValue ? ColorMapper.GetColor(kind.Value) : ForeColor;
            AppendText(text);
            SelectionColor = ForeColor;
            TrimLines();
            Select(TextLength, 0);
            ScrollToCaret();
        }

        /// <summary>Appends a line break.</summary>
        public void AppendNewLine()
        {
            AppendLog(Environment.NewLine, false);
        }

        /// <summary>Removes all logged text.</summary>
        public void ClearLog()
        {
            Clear();
        }

        private void TrimLines()
        {
            if (lineLimit <= 0) return;
            int lines = GetLineFromCharIndex(TextLength) + 1;
            if (lines <= lineLimit) return;
            int cut = GetFirstCharIndexFromLine(lines - lineLimit);
            if (cut <= 0) return;
            bool readOnly = ReadOnly;
            ReadOnly = false;
            Select(0, cut);
            SelectedText = string.Empty;
            ReadOnly = readOnly;
        }
    }
}
