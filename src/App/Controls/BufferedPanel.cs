/*
 * A double-buffered panel whose background colour and border are set through item kinds rather
 * than raw colours. Setting PrimaryTone maps the kind through ColorMapper into BackColor.
 * SecondaryTone and FrameStyle are only read at paint time, when OnPaintBackground paints the base
 * background and then has BorderPainter draw a frame over the client rectangle. Every tone setter
 * and every size change calls Refresh, so the frame is redrawn at once at the new bounds. Errors
 * raised while painting or resizing are passed to ErrorReporter and not rethrown, and a set of
 * inherited properties is re-exposed under other names and hidden from the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
    [ToolboxItem(false)]  // --> Not for toolbox
    public class BufferedPanel : UserControl
    {
        #region "## Members/Delegates ##"

        /// <summary>
        /// Each default constant is also named in a DefaultValue attribute below, so the designer
        /// writes only values that differ from it, and each backing field starts at the same value.
        /// </summary>
        public const ItemKind DefaultPrimaryTone = ItemKind.WindowFrame;
        private ItemKind m_PrimaryTone = DefaultPrimaryTone;

        public const ItemKind DefaultSecondaryTone = ItemKind.Gray;
        private ItemKind m_SecondaryTone = DefaultSecondaryTone;

        public const LayoutFlags DefaultFrameKind = LayoutFlags.All;
        private LayoutFlags m_FrameStyle = DefaultFrameKind;

        #endregion


        #region "## Form Components ##"

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Padding and double buffering are set first. The three property assignments then rerun
        /// their setters even though the fields already hold these defaults, because the
        /// PrimaryTone setter is what copies the mapped colour into BackColor.
        /// </summary>
        public BufferedPanel()
        {
            InitializeComponent();
            this.Padding = new Padding(8);
            // Painting goes to an off-screen buffer, which keeps the repeated Refresh calls on
            // resize from flickering.
            this.DoubleBuffered = true;

            PrimaryTone = DefaultPrimaryTone;
            SecondaryTone = DefaultSecondaryTone;
            FrameStyle = DefaultFrameKind;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here, and only on an explicit Dispose
            // rather than finalization; the base class then releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inherit makes the control scale with its parent's AutoScaleMode instead of choosing its
        /// own.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Inherit;
        }

        #endregion


        #region "## Control Events ##"

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The base call fills the area with BackColor, taken from PrimaryTone, so the
                // border drawn afterwards sits on top of it.
                base.OnPaintBackground(e);
                Rectangle bounds = this.ClientRectangle;
                // The border spans the full ClientRectangle, ignoring Padding, and SecondaryTone
                // is mapped to a colour anew on every paint.
                BorderPainter.DrawBorder(e.Graphics, bounds, ColorMapper.GetColor(SecondaryTone), FrameStyle);
            }
            catch (Exception eEx)
            {
                // Log...
                ErrorReporter.Report(eEx);
            }
        }

        /// <summary>
        /// Refresh invalidates and repaints immediately, so a border drawn for the old size is not
        /// left on screen when only the newly exposed area would be repainted.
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

        #endregion


        #region "## Properties ##"

        [Category("NORLETEC System properties")]
        [DefaultValue(DefaultPrimaryTone)]
        public ItemKind PrimaryTone
        {
            // Unlike the other tones, the value is pushed into BackColor at once through BackTint.
            // For example, the default WindowFrame kind becomes whatever colour ColorMapper
            // returns for it, and the base background paint uses that colour.
            get => m_PrimaryTone; set
            {
                m_PrimaryTone = value;
                BackTint = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }

        [Category("NORLETEC System properties")]
        [DefaultValue(DefaultSecondaryTone)]
        public ItemKind SecondaryTone
        {
            // Only stored here; OnPaintBackground maps it to the border colour, so the change
            // shows up through the following Refresh.
            get => m_SecondaryTone; set
            {
                m_SecondaryTone = value;
                this.Refresh();
            }
        }

        [Category("NORLETEC System properties")]
        [DefaultValue(DefaultFrameKind)]
        public LayoutFlags FrameStyle
        {
            // Stored and handed unchanged to BorderPainter on each paint, so the default All
            // reaches it as is.
            get => m_FrameStyle; set
            {
                m_FrameStyle = value;
                this.Refresh();
            }
        }

        [Category("NORLETEC System properties")]
        [DefaultValue(false)]
        public bool Highlighted { get; set; }

        // --> Padding 8 on each edge, of the entire widget
        protected override Padding DefaultPadding { get => new Padding(8, 8, 8, 8); }


        #region "## Standard Hidden Properties ##"

        /// <summary>
        /// Browsable(false) keeps these out of the property grid, and Hidden stops the designer
        /// from writing them into generated code. Each one simply forwards to an inherited
        /// property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HelpText { get => AccessibleDescription; set => AccessibleDescription = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessLabel { get => AccessibleName; set => AccessibleName = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessRoleValue { get => AccessibleRole; set => AccessibleRole = value; }

        /// <summary>
        /// PrimaryTone sets BackColor through this alias.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackTint { get => base.BackColor; set => base.BackColor = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout { get => base.BackgroundImageLayout; set => base.BackgroundImageLayout = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage { get => base.BackgroundImage; set => base.BackgroundImage = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle Border { get => BorderStyle; set => BorderStyle = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor PointerShape { get => base.Cursor; set => base.Cursor = value; }

        /// <summary>
        /// Font and ForeColor also force a repaint after storing the value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font { get => base.Font; set { base.Font = value; Refresh(); } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor { get => base.ForeColor; set { base.ForeColor = value; Refresh(); } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft ReadingDirection { get => base.RightToLeft; set => base.RightToLeft = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowsWaitCursor { get => UseWaitCursor; set => UseWaitCursor = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode InputMode { get => ImeMode; set => ImeMode = value; }

        #endregion

        #endregion
    }
}
