/*
 * A double-buffered group box whose caption colour, background colour, font and caption text are
 * set through item kinds, a size step and a title string. Each setter maps its value through
 * ColorMapper, FontFactory or StringTable into the matching inherited property and then calls
 * Refresh. The constructor runs every setter once, so those inherited properties match the stored
 * fields from the start. The Title getter returns the raw string, while the caption actually shown
 * is built from it. Errors in the constructor and the resize handlers go to ErrorReporter instead
 * of propagating.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;
using App.Strings;

namespace App.Controls
{
    /// <summary>
    /// Unlike BufferedPanel, this control is offered in the designer toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class TitledGroupBox : GroupBox
    {
        #region "## Members/Delegates ##"

        // Properties
        public const ItemKind DefaultTitleTone = ItemKind.DarkText;
        /// <summary>
        /// Each field starts at the constant above it, and the DefaultValue attributes name the
        /// same constants, so the designer serializes only changed values.
        /// </summary>
        private ItemKind m_TextColor = DefaultTitleTone;

        public const ItemKind DefaultBorderTone = ItemKind.WindowFrame;
        private ItemKind m_BorderColor = DefaultBorderTone;

        public const ProcessStep DefaultTitleSize = ProcessStep.Normal;
        private ProcessStep m_NORLETECFontSize = DefaultTitleSize;

        /// <summary>
        /// Holds the raw title; the Title setter derives the visible caption from it.
        /// </summary>
        private string m_GroupTitle = StringTable.GetString423();
        #endregion


        public TitledGroupBox()
        {
            // The whole setup is wrapped so that a failing mapper or string lookup is reported
            // instead of aborting construction of the form that holds the box.
            try
            {
                this.DoubleBuffered = true;

                // The caption text is built only when this goes through the property; the field
                // initializer alone would leave it unset.
                this.Title = StringTable.GetString423();

                // These literals equal DefaultTitleTone and DefaultBorderTone. The assignments are
                // there for their effect on ForeColor and BackColor.
                TitleTone = ItemKind.DarkText;
                BorderTone = ItemKind.WindowFrame;
                TitleSize = DefaultTitleSize;
            }
            catch (Exception eEx)
            {
                // Log...
                ErrorReporter.Report(eEx);
            }
        }


        /// <summary>
        /// Refresh repaints the whole box immediately, so the frame and caption are redrawn for the
        /// new bounds.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                this.Refresh();
            }
            catch (Exception eEx)
            {
                // Log...
                ErrorReporter.Report(eEx);
            }
        }


        /// <summary>
        /// Same repaint as in OnSizeChanged, for the Resize notification.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                base.OnResize(e);
                this.Refresh();
            }
            catch (Exception eEx)
            {
                // Log...
                ErrorReporter.Report(eEx);
            }
        }


        #region "## Properties ##"

        // ************************************************
        // *** Start NORLETEC System configuration properties
        // ************************************************

        [Category("NORLETEC System properties")]
        [DefaultValue(DefaultTitleTone)]
        public ItemKind TitleTone
        {
            // The mapped colour becomes ForeColor, which GroupBox uses for its caption and which
            // child controls without their own ForeColor inherit.
            get => m_TextColor; set
            {
                m_TextColor = value;
                ForeColor = ColorMapper.GetColor(value);
                this.Refresh();

            }
        }

        [Category("NORLETEC System properties")]
        [DefaultValue(DefaultBorderTone)]
        public ItemKind BorderTone
        {
            // The mapped colour is written to BackColor through BackTint, so it fills the box's
            // background; children that keep the ambient back colour show it too.
            get => m_BorderColor; set
            {
                m_BorderColor = value;
                BackTint = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }

        [Category("NORLETEC System properties")]
        [DefaultValue(DefaultTitleSize)]
        public ProcessStep TitleSize
        {
            // FontFactory turns the step into a Font. The Font override below repaints as well,
            // and child controls without their own font inherit it.
            get => m_NORLETECFontSize; set
            {
                m_NORLETECFontSize = value;
                Font = FontFactory.GetFont(value);
                this.Refresh();
            }
        }


        [Category("NORLETEC System properties")]
        [DefaultValue("[title]")]
        public string Title
        {
            // The getter returns the string as given; only the caption shown by GroupBox is
            // decorated.
            get => m_GroupTitle; set
            {
                m_GroupTitle = value;

                // A null, empty or whitespace-only value shows StringTable.GetString67() instead.
                // Any other value, for example "Totals", is shown as GetString55() + "Totals" +
                // GetString55(), with the same piece on both sides, and the stored title keeps no
                // such wrapping.
                CaptionText = string.IsNullOrWhiteSpace(value)
                 ? StringTable.GetString67()
                   : StringTable.GetString55() + m_GroupTitle + StringTable.GetString55();
                this.Refresh();
            }
        }

        // ************************************************
        // *** End NORLETEC System configuration properties
        // ************************************************

        // --> Padding 8 on each edge, of the entire widget
        protected override Padding DefaultPadding { get => new Padding(8, 8, 8, 8); }



        #region "## Standard Hidden Properties ##"

        /// <summary>
        /// Each of these is hidden from the property grid and from designer serialization and
        /// forwards to an inherited property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HelpText { get => AccessibleDescription; set => AccessibleDescription = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessLabel { get => AccessibleName; set => AccessibleName = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessRoleValue { get => AccessibleRole; set => AccessibleRole = value; }

        /// <summary>
        /// BorderTone writes its mapped colour through this alias.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackTint { get => base.BackColor; set => base.BackColor = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout { get => base.BackgroundImageLayout; set => base.BackgroundImageLayout = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage { get => base.BackgroundImage; set => base.BackgroundImage = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor PointerShape { get => base.Cursor; set => base.Cursor = value; }

        /// <summary>
        /// Font and ForeColor also repaint after storing the value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font { get => base.Font; set { base.Font = value; Refresh(); } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor { get => base.ForeColor; set { base.ForeColor = value; Refresh(); } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft ReadingDirection { get => base.RightToLeft; set => base.RightToLeft = value; }

        /// <summary>
        /// CaptionText is base.Text, the caption GroupBox draws in its frame; the Title setter
        /// writes it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CaptionText { get => base.Text; set => base.Text = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowsWaitCursor { get => UseWaitCursor; set => UseWaitCursor = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode InputMode { get => ImeMode; set => ImeMode = value; }

        #endregion

        #endregion

    }
}
