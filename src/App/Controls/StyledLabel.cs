/*
 * Draws a status glyph inside a border. IconExtensions.ToCharacter turns a StatusCode into a
 * character, which is painted centred over a border drawn by BorderPainter. Colour choices are
 * kept as ItemKind values and turned into real colours through ColorMapper. Each setter stores its
 * choice, updates the matching base property where there is one, and calls Refresh so the next
 * paint uses it. OnPaintBackground draws the border and OnPaint draws the glyph, and both pass any
 * exception to ErrorReporter so it does not leave the paint handler. Many standard Control
 * properties are exposed again under other names and hidden from the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;
using App.Strings;

namespace App.Controls {
    public class StyledLabel : Control {

        /// <summary>
        /// These constants hold the same values that the constructor assigns and that the
        /// DefaultValue attributes below declare as literals, so a change to one default must be
        /// made in all three places.
        /// </summary>
        public const StatusCode DefaultItemKind = StatusCode.None;
        public const float DefaultFontSize = 9.75F;
        public const System.Drawing.FontStyle DefaultFontStyle = System.Drawing.FontStyle.Regular;
        public const ItemKind DefaultForeColor = ItemKind.CYAN;
        public const ItemKind DefaultBackColor = ItemKind.GRASS2 ;
        public const ItemKind DefaultBorderColor = ItemKind.BLACK ;
        public const LayoutFlags DefaultBorderStyle = LayoutFlags.CENTER;

        /// <summary>
        /// ForeColor and BackColor hold the mapped Color for the fore and back choices. The border
        /// colour and border style live only in these fields and are read at paint time.
        /// </summary>
        private StatusCode itemKindValue = StatusCode.None;
        private ItemKind foreColorChoice = ItemKind.CYAN;
        private ItemKind backColorChoice = ItemKind.GRASS2;
        private ItemKind borderColorChoice = ItemKind.BLACK;
        private LayoutFlags borderStyle = LayoutFlags.CENTER;
        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The defaults are applied through the setters rather than the fields, so that Text, Font,
        /// ForeColor and BackColor are derived from them. FontSize and FontStyle each build a new
        /// Font from the current value of the other, so setting FontStyle after FontSize keeps the
        /// 9.75 size.
        /// </summary>
        public StyledLabel () {
            InitializeComponent ();
            this.ForeColorChoice = ItemKind.CYAN;
            this.BackColorChoice = ItemKind.GRASS2;
            this.ItemKindValue = StatusCode.None;
            this.FontSize = 9.75F;
            this.FontStyle = System.Drawing.FontStyle.Regular;
            this.BorderColorChoice = ItemKind.BLACK;
            this.BorderStyle = LayoutFlags.CENTER;
        }
        /// <summary>
        /// The border is drawn after the base background, so it sits on top of the BackColor fill.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
            try {
                base.OnPaintBackground (e);
                Rectangle r = ClientRectangle;
                // In design mode the border is drawn 2 px inside each edge. For example, a 100x30
                // control gets a border rectangle at (2,2) sized 96x26.
                if (this.DesignMode) r.Inflate(-2, -2);
                BorderPainter.DrawBorder(e.Graphics, r, ColorMapper.GetColor(this.BorderColorChoice), this.BorderStyle);
            } catch (Exception err) {
                ErrorReporter.Report (err);
            }
        }
        protected override void OnPaint(PaintEventArgs e) {
            try {
                base.OnPaint(e);
                // The glyph is worked out again from ItemKindValue on every paint and is not read
                // from Text. When there is no glyph the method returns, and only the background
                // and border show.
                string s = IconExtensions.ToCharacter (this.ItemKindValue);
                if (s == null) return;
                Rectangle r = ClientRectangle;
                // Moves the layout rectangle down 2 px without resizing it, so the centred glyph
                // lands 2 px below the true centre. In a 40 px high control the centre line moves
                // from y=20 to y=22.
                r.Offset(0, 2);
                // This builds a separate Font from the StringTable family and the current size and
                // style instead of using the Font property.
                Font f = new Font(StringTable.GetString292 (), this.FontSize, this.FontStyle);
                SolidBrush b = ColorMapper.GetBrush(this.ForeColorChoice);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(s, f, b, r, sf);
            } catch (Exception err) {
                ErrorReporter.Report (err);
            }
        }

        /// <summary>
        /// Setting this also rewrites Text: None gives the StringTable string, and any other value
        /// gives its glyph. The Text override then refreshes, so the control repaints twice.
        /// </summary>
        [ Category("NORLETEC System properties"), DefaultValue(typeof (StatusCode), "None")]
        public StatusCode ItemKindValue {
            get { return itemKindValue; }
            set { 
                itemKindValue = value;
                this.Text = value == StatusCode.None ? StringTable.GetString67() : IconExtensions.ToCharacter (value);
                this.Refresh();
            }
        }
        /// <summary>
        /// The getter reads the live Font. The setter replaces the Font with the StringTable family
        /// and the current style, and the Font override refreshes before this Refresh does.
        /// </summary>
        [ Category("NORLETEC System properties"), DefaultValue(9.75F)]
        public float FontSize {
            get { return this.Font.Size; }
            set { 
                this.Font = new Font(StringTable.GetString292 (), value, FontStyle);
                this.Refresh();
            }
        }
        /// <summary>
        /// Works the same way as FontSize, keeping the current size and swapping only the style.
        /// </summary>
        [ Category("NORLETEC System properties"), DefaultValue(System.Drawing.FontStyle.Regular)]
        public System.Drawing.FontStyle FontStyle {
            get { return this.Font.Style; }
            set { 
                this.Font = new Font(StringTable.GetString292 (), FontSize, value);
                this.Refresh();
            }
        }
        [ Category("NORLETEC System properties"), DefaultValue(ItemKind.CYAN)]
        public ItemKind ForeColorChoice {
            get { return foreColorChoice; }
            set { 
                foreColorChoice = value;
                // ForeColor goes through the override below, which refreshes as well.
                this.ForeColor = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }
        [ Category("NORLETEC System properties"), DefaultValue(ItemKind.GRASS2)]
        public ItemKind BackColorChoice {
            get { return backColorChoice; }
            set { 
                backColorChoice = value;
                // Writes base.BackColor through the BackgroundColor wrapper.
                this.BackgroundColor = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }
        /// <summary>
        /// This has no base property to update. Its only effect is the repaint, during which
        /// OnPaintBackground reads the field.
        /// </summary>
        [ Category("NORLETEC System properties"), DefaultValue(ItemKind.BLACK)]
        public ItemKind BorderColorChoice {
            get { return borderColorChoice; }
            set { 
                borderColorChoice = value;
                this.Refresh();
            }
        }
        [ Category("NORLETEC System properties"), DefaultValue(LayoutFlags.CENTER)]
        public LayoutFlags BorderStyle {
            get { return borderStyle; }
            set { 
                borderStyle = value;
                this.Refresh();
            }
        }



        /// <summary>
        /// Margin is 3 px on the left, right and bottom, and 5 px on top.
        /// </summary>
        protected override Padding DefaultMargin { get { return new Padding(3, 5, 3, 3); } }

        /// <summary>
        /// Browsable(false) and Hidden serialization keep these forwarding wrappers out of the
        /// property grid and out of generated designer code. Each one only reads or writes the base
        /// member it names.
        /// </summary>
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibilityHint {
            get { return this.AccessibleDescription; }
            set { this.AccessibleDescription = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibilityLabel {
            get { return this.AccessibleName; }
            set { this.AccessibleName = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessibilityRoleValue {
            get { return this.AccessibleRole; }
            set { this.AccessibleRole = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackgroundColor {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage {
            get { return base.BackgroundImage; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor PointerCursor {
            get { return this.Cursor; }
            set { this.Cursor = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font {
            get { return base.Font; }
            set { base.Font = value; this.Refresh(); }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor {
            get { return base.ForeColor; }
            set { base.ForeColor = value; this.Refresh(); }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft TextDirection {
            get { return this.RightToLeft; }
            set { this.RightToLeft = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text {
            get { return base.Text; }
            set { base.Text = value; this.Refresh(); }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WaitCursorEnabled {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose (Boolean disposing) {
            if (disposing && components != null) {
    			components.Dispose();
		    }
            base.Dispose (disposing);
        }
        /// <summary>
        /// This creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
        }
    }}
