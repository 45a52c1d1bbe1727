using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using Newtonsoft.Json.Linq;
using System.Xml;
using ScintillaNET;
using App.Strings;
using App.Interop;

namespace App.Editor
{
    /// <summary>
    /// A body or block of text with syntax highlighting and validation of its content.
    /// </summary>
    [ToolboxItem(true)]
    public class CodeEditor : UserControl
    {
        #region Constructor & destructor
        /// <summary>
        /// Initializes a new instance of the CodeEditor class.
        /// </summary>
        public CodeEditor()
        {
            //standar constructor
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            //destrctor controls are remove
            if (disposing && (components != null))
            {
                //remove
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers notified when the user edits the text.
        /// </summary>
        private EventHandler contentChanged;

        /// <summary>
        /// Attaches a handler that is notified when the user edits the text.
        /// </summary>
        /// <param name="handler">The handler to attach.</param>
        public void AddContentChanged(EventHandler handler)
        {
            //attach
            contentChanged += handler;
        }

        /// <summary>
        /// Detaches a handler that was notified when the user edited the text.
        /// </summary>
        /// <param name="handler">The handler to detach.</param>
        public void RemoveContentChanged(EventHandler handler)
        {
            //detach
            contentChanged -= handler;
        }

        /// <summary>
        /// Notifies the handlers, only when the editor is writable and has the focus.
        /// </summary>
        public void RaiseContentChanged()
        {
            //only edits made by the user are reported
            if (Keyword_And_Coments.ReadOnly || !Keyword_And_Coments.Focused) return;

            //notify
            contentChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Components

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The text editor that shows and highlights the text.
        /// </summary>
        private Scintilla Keyword_And_Coments;
        #endregion

        #region Color of Text

        /// <summary>
        /// Default color scheme of the background.
        /// </summary>
        public const ItemKind DefaultColorScheme = ItemKind.Editor;
        #endregion

        #region Select language

        /// <summary>
        /// Current color scheme of the background.
        /// </summary>
        private ItemKind colorScheme = DefaultColorScheme;

        /// <summary>
        /// Language : Xml, Json or plain text.
        /// </summary>
        private CodeEditor.EditorLanguage languageType = EditorLanguage.None;

        /// <summary>
        /// Result of the last validation of the text.
        /// </summary>
        private bool isValid = true;

        #endregion Select language

        #region Description browsable

        /// <summary>
        /// Method TextChanged, for event TextChanged.
        /// </summary>
        /// <param name="sender">Control.</param>
        /// <param name="e">EventArgs : a class that was created by a control that invokes an event, that object has the information about the event.</param>    
        private void Keyword_And_Coments_TextChanged(object sender, EventArgs e)
        {
            //validates the text
            this.IsValid = this.DoesHighlighterEditor();

            //when a even happen
            this.RaiseContentChanged();
        }

        /// <summary>
        /// Sets the styles and the lexer of the selected language.
        /// </summary>
        /// <param name="test">The selected language.</param>
        private void LanguageSelect_Changed(CodeEditor.EditorLanguage test)
        {
            //clear
            this.Keyword_And_Coments.StyleResetDefault();

            //style
            this.Keyword_And_Coments.Styles[32].Font = StringTable.GetString295();
            this.Keyword_And_Coments.Styles[32].Size = 12;
            this.Keyword_And_Coments.Styles[32].ForeColor = Color.Blue;
            this.Keyword_And_Coments.Styles[32].BackColor = Color.White;

            //clear
            this.Keyword_And_Coments.StyleClearAll();

            //plain or no sintax highlighted text
            if (test == EditorLanguage.None)
            {
                //no highlighting
                this.Keyword_And_Coments.Lexer = Lexer.Null;

                //validates the text
                this.IsValid = this.DoesHighlighterEditor();
            }
            //xml
            else if (EditorLanguage.Xml == test)
            {
                //default text
                this.Keyword_And_Coments.Styles[Style.Xml.Default].ForeColor = Color.Blue;

                //unquoted values
                this.Keyword_And_Coments.Styles[Style.Xml.Value].ForeColor = Color.DarkGreen;

                //attribute names
                this.Keyword_And_Coments.Styles[Style.Xml.Attribute].ForeColor = Color.Red;

                //tags
                this.Keyword_And_Coments.Styles[Style.Xml.Tag].ForeColor = Color.Brown;

                //end of the tags
                this.Keyword_And_Coments.Styles[Style.Xml.TagEnd].ForeColor = Color.Brown;

                //Double quotes - Text string constants[""]
                this.Keyword_And_Coments.Styles[Style.Xml.DoubleString].ForeColor = Color.Navy;

                //simple quote text, string constants ['']
                this.Keyword_And_Coments.Styles[Style.Xml.SingleString].ForeColor = Color.Navy;

                //comments "<!-- "
                this.Keyword_And_Coments.Styles[Style.Xml.Comment].ForeColor = Color.DarkGreen;

                //set the lexer of xml
                this.Keyword_And_Coments.Lexer = Lexer.Xml;

                //validates the text
                this.IsValid = this.DoesHighlighterEditor();
            }
            //json
            else if (EditorLanguage.Json == test)
            {
                //default text
                this.Keyword_And_Coments.Styles[Style.Json.Default].ForeColor = Color.Silver;

                //block comments
                this.Keyword_And_Coments.Styles[Style.Json.BlockComment].ForeColor = Color.DarkGreen;

                //line comments
                this.Keyword_And_Coments.Styles[Style.Json.LineComment].ForeColor = Color.DarkGreen;

                //numbers
                this.Keyword_And_Coments.Styles[Style.Json.Number].ForeColor = Color.Blue;

                //keywords
                this.Keyword_And_Coments.Styles[Style.Json.Keyword].ForeColor = Color.Blue;

                //property names
                this.Keyword_And_Coments.Styles[Style.Json.PropertyName].ForeColor = Color.Brown;

                //strings
                this.Keyword_And_Coments.Styles[Style.Json.String].ForeColor = Color.Blue;

                //unclosed strings get a red background
                this.Keyword_And_Coments.Styles[Style.Json.StringEol].BackColor = Color.Pink;

                //operators
                this.Keyword_And_Coments.Styles[Style.Json.Operator].ForeColor = Color.Black;
                this.Keyword_And_Coments.Styles[Style.Json.Operator].Bold = true;

                //set the lexer of json
                this.Keyword_And_Coments.Lexer = Lexer.Json;

                //validates the text
                this.IsValid = this.DoesHighlighterEditor();
            }
            //nothing
            else
                //notify
                ErrorReporter.ToMessageBoxWarning(StringTable.GetString476());
        }

        /// <summary>
        /// Validate the syntax depending the selected language.
        /// </summary>
        /// <returns>Boolean this is valid?.</returns>
        private bool DoesHighlighterEditor()
        {
            //catch any exceptions
            try
            {
                //plain or no sintax highlighted text
                if (this.Language == EditorLanguage.None)
                {
                    //always valid
                    return true;
                }
                //xml
                else if (EditorLanguage.Xml == this.Language)
                {
                    //text
                    string text = this.Keyword_And_Coments.Text;

                    //validates if is empy
                    if (string.IsNullOrWhiteSpace(text))
                        //exit of string empty
                        return false;

                    //the is valid
                    new XmlDocument().LoadXml(text);

                    //is valid
                    return true;
                }
                //json
                else if (EditorLanguage.Json == this.Language)
                {
                    //text
                    string text = this.Keyword_And_Coments.Text;

                    //validates if is empy
                    if (string.IsNullOrWhiteSpace(text))
                        //exit of string empty
                        return false;

                    //try to convert to Json
                    JToken.Parse(text);

                    //return true
                    return true;
                }
                //nothing
                else
                    //notify
                    ErrorReporter.ToMessageBoxWarning(StringTable.GetString476());

                //exit of source code is not Json or any
                return false;
            }
            catch
            {
                //exit of source code is not valid
                return false;
            }
        }

        #endregion Description browsable

        #region Control properties

        #region ColorScheme

        /// <summary>
        /// Gets or set the color scheme of the background element.
        /// </summary>
        /// <value>The Background color scheme.</value>
        [Category("NORLETEC System properties"),
         DefaultValue(DefaultColorScheme)]
        public ItemKind ColorScheme
        {
            get
            {
                return colorScheme;
            }

            set
            {
                //set the current value
                colorScheme = value;

                //convert color
                BackgroundColor = ColorMapper.GetColor(value);

                //redraw
                this.Refresh();
            }
        }
        #endregion ColorScheme

        #region Text

        /// <summary>
        /// Gets or sets the body or block of text associated with this editor.
        /// </summary>
        /// <value>A String that represents the full text of the editor.</value>
        [Category("NORLETEC System properties"),
         Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design", typeof(UITypeEditor))]
        public string EditorText
        {
            get
            {
                //get the value of the text attribute
                return Keyword_And_Coments.Text;
            }

            set
            {
                //cache bool ReadOnly
                bool test = Keyword_And_Coments.ReadOnly;

                //active value
                Keyword_And_Coments.ReadOnly = false;

                //set the attribute value
                Keyword_And_Coments.Text = value;

                //restore
                Keyword_And_Coments.ReadOnly = test;
            }
        }

        /// <summary>
        /// Clears all text from the editor.
        /// </summary>
        public void ClearText()
        {
            //set the value
            this.EditorText = string.Empty;
        }

        /// <summary>
        /// Indicates whether the editor holds any text.
        /// </summary>
        /// <returns>True if the text is not empty.</returns>
        public bool HasText()
        {
            return !string.IsNullOrEmpty(this.EditorText);
        }

        #endregion Text

        #region LanguageSelect

        /// <summary>
        /// This method returns the default value of the enum EditorLanguage.
        /// </summary>
        /// <returns>instance of CodeEditor.EditorLanguage.</returns>
        private static CodeEditor.EditorLanguage DefaultLanguage()
        { return EditorLanguage.None; }

        /// <summary>
        /// Set the default language in the control.
        /// </summary>
        public void ResetLanguage()
        {
            //current object value
            Language = DefaultLanguage();
        }

        /// <summary>
        /// This method evaluates whether a language other than the default is selected.
        /// </summary>
        /// <returns>Boolean value of the validation.</returns>
        public bool HasLanguage()
        {
            //Check the enum currently in effect.
            return !Language.Equals(DefaultLanguage());
        }

        /// <summary>
        /// Gets or sets the language of the text.
        /// </summary>
        /// <value>enum valid values None = 0, Xml = 1, Json = 2.</value>
        [Category("NORLETEC System properties")]
        public CodeEditor.EditorLanguage Language
        {
            get
            {
                //current object value
                return languageType;
            }

            set
            {
                //cache the last time the option was changed
                languageType = value;

                //set the current value of the language
                LanguageSelect_Changed(value);
            }
        }

        #endregion LanguageSelect

        #region IsValid

        /// <summary>
        /// Gets a value indicating whether the text is valid for the selected language.
        /// </summary>
        [Category("NORLETEC System properties")]
        public bool IsValid
        {
            get => isValid;
            private set => isValid = value;
        }

        #endregion IsValid

        #region Interal controls properties

        #region ReadOnly

        /// <summary>
        /// Gets a value indicating whether the text in the editor is read-only.
        /// </summary>
        /// <returns>true if the text in the editor is read-only, otherwise false.</returns>
        public bool IsEditorReadOnly()
        {
            //properties
            return this.Keyword_And_Coments.ReadOnly;
        }

        /// <summary>
        /// Sets a value indicating whether the text in the editor is read-only.
        /// </summary>
        /// <param name="value">True: if the text in the editor is read-only, otherwise false.</param>
        public void SetEditorReadOnly(bool value)
        {
            //properties
            this.Keyword_And_Coments.ReadOnly = value;
        }

        #endregion ReadOnly

        #region AccessibleDescription

        /// <summary>
        /// Gets or sets the description of the control used by accessibility client applications.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleNote
        {
            get
            {
                //get value
                return AccessibleDescription;
            }

            set
            {
                //set the value
                this.AccessibleDescription = value;
            }
        }

        #endregion AccessibleDescription

        #region AccessibleName

        /// <summary>
        /// Gets or sets the name of the control used by accessibility client applications.
        /// </summary>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleLabel
        {
            get
            {
                //get value
                return AccessibleName;
            }

            set
            {
                //set the value
                this.AccessibleName = value;
            }
        }

        #endregion AccessibleName

        #region AccessibleRole

        /// <summary>
        /// Gets or sets the accessible role of the control, which specifies the type of user interface element of the control.
        /// </summary>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessibleRoleKind
        {
            get
            {
                //get value
                return AccessibleRole;
            }

            set
            {
                //set the value
                this.AccessibleRole = value;
            }
        }

        #endregion AccessibleRole

        #region BackColor

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackgroundColor
        {
            get
            {
                //get value
                return base.BackColor;
            }

            set
            {
                //set the value
                base.BackColor = value;
            }
        }

        #endregion BackColor

        #region BackgroundImageLayout

        /// <summary>
        /// Gets or sets the background image layout as defined in the ImageLayout enumeration.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
                //return value
                return base.BackgroundImageLayout;
            }

            set
            {
                //set value
                base.BackgroundImageLayout = value;
            }
        }

        #endregion BackgroundImageLayout

        #region BackgroundImage

        /// <summary>
        /// Gets or sets the background image displayed in the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            get
            {
                //return value
                return base.BackgroundImage;
            }

            set
            {
                //set value
                base.BackgroundImage = value;
            }
        }

        #endregion BackgroundImage

        #region BorderStyle

        /// <summary>
        /// Gets or sets the border type of the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.BorderStyle FrameBorderStyle
        {
            get
            {
                //return value
                return this.BorderStyle;
            }

            set
            {
                //set value
                this.BorderStyle = value;
            }
        }

        #endregion BorderStyle

        #region Cursor

        /// <summary>
        /// Gets or sets the cursor that is displayed when the mouse pointer is over the control.
        /// </summary>
        /// <returns>A Cursor that represents the cursor to display when the mouse pointer is over the control.</returns>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor MouseCursor
        {
            get
            {
                //return value
                return base.Cursor;
            }

            set
            {
                //set value
                base.Cursor = value;
            }
        }

        #endregion Cursor

        #region Font

        /// <summary>
        /// Gets or sets the font of the control.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Font Font
        {
            get
            {
                //return value
                return base.Font;
            }

            set
            {
                //set value
                base.Font = value;

                //redraw
                this.Refresh();
            }
        }

        #endregion Font

        #region ForeColor

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                //return value
                return base.ForeColor;
            }

            set
            {
                //set value
                base.ForeColor = value;

                //redraw
                this.Refresh();
            }
        }

        #endregion ForeColor

        #region RightToLeft

        /// <summary>
        /// Gets or sets a value indicating whether the elements of the control are aligned to support right-to-left fonts.
        /// </summary>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft TextDirection
        {
            get
            {
                //return value
                return base.RightToLeft;
            }

            set
            {
                //set value
                base.RightToLeft = value;
            }
        }

        #endregion RightToLeft

        #region WaitCursor

        /// <summary>
        /// Gets or sets a value in order to show the wait cursor for the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowWaitCursor
        {
            get
            {
                //return value
                return this.UseWaitCursor;
            }

            set
            {
                //set value
                this.UseWaitCursor = value;
            }
        }

        #endregion WaitCursor

        #region ImeMode

        /// <summary>
        /// Gets or sets the Input Method Editor mode of the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode InputMethodMode
        {
            get
            {
                //return value
                return this.ImeMode;
            }

            set
            {
                //set value
                this.ImeMode = value;
            }
        }

        #endregion ImeMode

        #endregion Interal controls properties

        #endregion Control properties

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //instace of the main class
            this.Keyword_And_Coments = new Scintilla();

            //this suspend the layout
            this.SuspendLayout();

            // Keyword_And_Coments
            this.Keyword_And_Coments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Keyword_And_Coments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Keyword_And_Coments.Location = new System.Drawing.Point(0, 0);
            this.Keyword_And_Coments.Name = StringTable.GetString462();
            this.Keyword_And_Coments.Size = new System.Drawing.Size(897, 520);
            this.Keyword_And_Coments.TabIndex = 1;

            //adding the text changed event
            this.Keyword_And_Coments.TextChanged += new System.EventHandler(this.Keyword_And_Coments_TextChanged);

            // CodeEditor
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackgroundColor = System.Drawing.Color.White;
            this.Controls.Add(this.Keyword_And_Coments);
            this.Name = StringTable.GetString475();
            this.Size = new System.Drawing.Size(897, 520);

            //this resume the layout
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
        #region EditorLanguage

        /// <summary>
        /// Language : Xml, Json or plain text.
        /// </summary>
        public enum EditorLanguage : int
        {
            /// <summary>
            /// Plain text.
            /// </summary>
            None = 0,

            /// <summary>
            /// Xml language.
            /// </summary>
            Xml = 1,

            /// <summary>
            /// Json language.
            /// </summary>
            Json = 2,

            /// <summary>
            /// Plain text, the same as None.
            /// </summary>
            Text = None
        }

        #endregion EditorLanguage
    }
}
