// STAND-IN for ScintillaNET's Scintilla editor control, which is not served here: a WinForms RichTextBox with the
// members that CodeEditor (src/App/Editor/CodeEditor.cs) calls. Styles are numbered fonts and colours; style 32
// (Style.Default) is the text's own, StyleClearAll copies it to the others, and a lexer (Xml, Json) colours each
// token of the text with the style of its kind. Own code, written from CodeEditor's calls.
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>The languages that the editor colours; Null leaves the text in the default style.</summary>
    public enum Lexer { Null, Xml, Json }

    /// <summary>A numbered text style. The numbers of each lexer's token kinds are in Xml and Json.</summary>
    public class Style
    {
        public const int Default = 32;

        public string Font { get; set; } = "Courier New";
        public int Size { get; set; } = 10;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public bool Bold { get; set; }

        internal Style Copy() => (Style)MemberwiseClone();

        public static class Xml
        {
            public const int Default = 0, Tag = 1, TagEnd = 2, Attribute = 3, Value = 4, DoubleString = 5, SingleString = 6, Comment = 7;
        }

        public static class Json
        {
            public const int Default = 0, Number = 1, String = 2, StringEol = 3, PropertyName = 4, LineComment = 5, BlockComment = 6, Operator = 7, Keyword = 8;
        }
    }

    /// <summary>The editor: a rich text box whose text is coloured by the styles of its lexer's tokens.</summary>
    public class Scintilla : RichTextBox
    {
        // each group is named as the token kind's constant in Style.Xml or Style.Json
        private static readonly Regex XmlTokens = new Regex(
            @"(?<Comment><!--[\s\S]*?-->)|(?<Tag></?[\w:.-]+|<\?[\w:.-]+)|(?<TagEnd>[?/]?>)|(?<DoubleString>""[^""]*"")|(?<SingleString>'[^']*')" +
            @"|(?<Attribute>[\w:.-]+(?=\s*=))|(?<Value>(?<==\s*)[^\s""'<>/]+)");
        private static readonly Regex JsonTokens = new Regex(
            @"(?<LineComment>//[^\n]*)|(?<BlockComment>/\*[\s\S]*?\*/)|(?<PropertyName>""(?:[^""\\\n]|\\.)*""(?=\s*:))|(?<String>""(?:[^""\\\n]|\\.)*"")" +
            @"|(?<StringEol>""[^\n]*)|(?<Number>-?\d+(?:\.\d+)?(?:[eE][+-]?\d+)?)|(?<Keyword>\b(?:true|false|null)\b)|(?<Operator>[{}\[\]:,])");

        private Lexer lexer = Lexer.Null;
        private bool colouring;

        public Scintilla()
        {
            Styles = Enumerable.Range(0, Style.Default + 1).Select(i => new Style()).ToArray();
            WordWrap = false;
            DetectUrls = false;
            AcceptsTab = true;
        }

        /// <summary>The styles by number, 0 to Style.Default.</summary>
        public Style[] Styles { get; }

        public Lexer Lexer
        {
            get => lexer;
            set { lexer = value; Colour(); }
        }

        /// <summary>Sets the default style back to its first values.</summary>
        public void StyleResetDefault() => Styles[Style.Default] = new Style();

        /// <summary>Gives every style the default style's values, and the text the default font and colours.</summary>
        public void StyleClearAll()
        {
            var style = Styles[Style.Default];
            for (int i = 0; i < Style.Default; i++) Styles[i] = style.Copy();
            Font = new Font(style.Font, style.Size, style.Bold ? FontStyle.Bold : FontStyle.Regular);
            ForeColor = style.ForeColor;
            BackColor = style.BackColor;
            Colour();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Colour();
            base.OnTextChanged(e);
        }

        /// <summary>Colours the whole text: first in the lexer's default style, then each token in its kind's style.</summary>
        private void Colour()
        {
            if (colouring) return;
            colouring = true;
            int start = SelectionStart, length = SelectionLength;
            try
            {
                SelectAll();
                Apply(Styles[lexer == Lexer.Null ? Style.Default : 0]);
                var tokens = lexer == Lexer.Xml ? XmlTokens : JsonTokens;
                var kinds = lexer == Lexer.Xml ? typeof(Style.Xml) : typeof(Style.Json);
                if (lexer != Lexer.Null)
                    foreach (Match token in tokens.Matches(Text))
                    {
                        var kind = tokens.GetGroupNames().First(name => !char.IsDigit(name[0]) && token.Groups[name].Success);
                        Select(token.Index, token.Length);
                        Apply(Styles[(int)kinds.GetField(kind).GetValue(null)]);
                    }
            }
            finally
            {
                Select(start, length);
                colouring = false;
            }
        }

        private void Apply(Style style)
        {
            SelectionColor = style.ForeColor;
            SelectionBackColor = style.BackColor;
            if (style.Bold != SelectionFont?.Bold) SelectionFont = new Font(Font, style.Bold ? FontStyle.Bold : FontStyle.Regular);
        }
    }
}
