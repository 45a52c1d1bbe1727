/*
 * Styles a standard radio button with palette colours, a font picked from a ProcessStep choice,
 * and a custom border. Each choice is kept in a field, mapped to a real value (colours through
 * ColorMapper, the font through FontFactory), and pushed into the matching base property, followed
 * by Refresh. The border is painted in OnPaintBackground from the stored colour and style before
 * the base draws the check mark and text, and any exception goes to ErrorReporter. Many
 * RadioButton properties are exposed again under other names and hidden from the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls {
    public class StyledRadioButton : RadioButton {

        /// <summary>
        /// These constants hold the same values that the constructor assigns and that the
        /// DefaultValue attributes declare as literals, so each default appears in three places.
        /// </summary>
        public const ProcessStep DefaultFontSizeChoice = ProcessStep.MODERN_POSTER;
        public const ItemKind DefaultForeColor = ItemKind.WHITE;
        public const ItemKind DefaultBackColor = ItemKind.GRASS2;
        public const ItemKind DefaultBorderColor = ItemKind.BLACK;
        public const LayoutFlags DefaultBorderStyle = LayoutFlags.CENTER;

        /// <summary>
        /// Only the border colour and border style have no base property. They exist only here and
        /// are read during painting.
        /// </summary>
        private ProcessStep fontSizeChoice = ProcessStep.MODERN_POSTER;
        private ItemKind foreColorChoice = ItemKind.WHITE;
        private ItemKind backColorChoice = ItemKind.GRASS2;
        private ItemKind borderColorChoice = ItemKind.BLACK;
        private LayoutFlags borderStyle = LayoutFlags.CENTER;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FlatStyle is set to Standard first. The remaining defaults then go through the setters,
        /// so Font, ForeColor and BackColor are derived, and each setter repaints.
        /// </summary>
        public StyledRadioButton() {
            InitializeComponent ();
            this.ButtonFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.ForeColorChoice = ItemKind.WHITE;
            this.BackColorChoice = ItemKind.GRASS2;
            this.FontSizeChoiceValue = ProcessStep.MODERN_POSTER;
            this.BorderColorChoice = ItemKind.BLACK;
            this.BorderStyle = LayoutFlags.CENTER;
        }
        /// <summary>
        /// This is the only paint override. The base class draws the button glyph and text over the
        /// background and border drawn here.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pea) {
            try {
                base.OnPaintBackground (pea);
                Rectangle r = ClientRectangle;
                // In design mode the border is drawn 2 px inside each edge. A 120x24 control gets
                // a border rectangle at (2,2) sized 116x20.
                if (this.DesignMode) r.Inflate(-2, -2);
                BorderPainter.DrawBorder(pea.Graphics, r, ColorMapper.GetColor(this.BorderColorChoice), this.BorderStyle);
            } catch (Exception err) {
                ErrorReporter.Report (err);
            }
        }

        /// <summary>
        /// The whole font comes from FontFactory for the chosen step, replacing any family, size
        /// and style set before. Assigning Font refreshes once in the override and again here.
        /// </summary>
        [ Category("NORLETEC System properties"), DefaultValue(ProcessStep.MODERN_POSTER)]
        public ProcessStep FontSizeChoiceValue {
            get { return fontSizeChoice; }
            set { 
                fontSizeChoice = value;
                Font = FontFactory.GetFont(value);
                this.Refresh();
            }
        }
        [ Category("NORLETEC System properties"), DefaultValue(ItemKind.WHITE)]
        public ItemKind ForeColorChoice {
            get { return foreColorChoice; }
            // ForeColor goes through the override below, which refreshes as well.
            set { 
                foreColorChoice = value;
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
        public FlatStyle ButtonFlatStyle {
            get { return this.FlatStyle; }
            set { this.FlatStyle = value; }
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
        public Image CheckImage {
            get { return this.Image; }
            set { this.Image = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContentAlignment ImageAlignment {
            get { return this.ImageAlign; }
            set { this.ImageAlign = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CheckImageIndex {
            get { return this.ImageIndex; }
            set { this.ImageIndex = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CheckImageKey {
            get { return this.ImageKey; }
            set { this.ImageKey = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageList CheckImageList {
            get { return this.ImageList; }
            set { this.ImageList = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft TextDirection {
            get { return this.RightToLeft; }
            set { this.RightToLeft = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean UseMnemonicEnabled {
            get { return this.UseMnemonic; }
            set { this.UseMnemonic = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WaitCursorEnabled {
            get { return this.UseWaitCursor; }
            set { this.UseWaitCursor = value; }
        }
        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean CompatibleTextRenderingEnabled {
            get { return this.UseCompatibleTextRendering; }
            set { this.UseCompatibleTextRendering = value; }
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
