/*
 * A horizontal bar of link labels: a one-row, two-column table holds a left flow panel and a right
 * flow panel that lays its children out right to left. Callers add or remove controls through
 * LeftControls and RightControls, which hand back the two panels' live collections, and
 * ClearControls empties both. The table and both panels auto-size and dock to the top, so the
 * table's height follows its tallest child. The layout is built once in InitializeComponent, with
 * every control name and label text taken from StringTable.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Strings;

namespace App.Controls
{
    public class ButtonBar : UserControl
    {
        /// <summary>
        /// conMain is the outer table; conCenter fills its left cell and conRight its right cell.
        /// </summary>
        private TableLayoutPanel conMain;
        private FlowLayoutPanel conCenter;
        private FlowLayoutPanel conRight;
        private StyledLinkLabel conPrintSave;
        private StyledLinkLabel conPrintClose;

        /// <summary>
        /// Returns the left panel's collection itself, so adding to it places controls in the left
        /// column in flow order.
        /// </summary>
        public ControlCollection LeftControls() => this.conCenter.Controls;

        /// <summary>
        /// Children added here flow from the right edge leftwards, so the first one added ends up
        /// rightmost.
        /// </summary>
        public ControlCollection RightControls() => this.conRight.Controls;

        /// <summary>
        /// This also removes the two labels created in InitializeComponent, since they live in
        /// these same collections. Clear detaches the controls but does not dispose them.
        /// </summary>
        public void ClearControls()
        {
            LeftControls().Clear();
            RightControls().Clear();
        }


        #region "## Standard Hidden Properties ##"

        /// <summary>
        /// Each of these is hidden from the property grid and from designer serialization and just
        /// forwards to an inherited property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HelpText { get => AccessibleDescription; set => AccessibleDescription = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessLabel { get => AccessibleName; set => AccessibleName = value; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessRoleValue { get => AccessibleRole; set => AccessibleRole = value; }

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


        #region "## Form Components ##"

        private System.ComponentModel.IContainer components = null;

        public ButtonBar()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the table, both panels and the bar while properties are set, then
        /// resumed with ResumeLayout(false) and one PerformLayout, so the nested layouts run once
        /// rather than after every assignment. The default ColumnStyle has AutoSize type, so each
        /// column takes its panel's width, and the single row takes 100 percent of the height. The
        /// fixed sizes and locations are starting values that the auto-sizing panels recompute.
        /// </summary>
        private void InitializeComponent()
        {
            conMain = new TableLayoutPanel();
            conCenter = new FlowLayoutPanel();
            this.conPrintSave = new StyledLinkLabel();
            this.conPrintClose = new StyledLinkLabel();
            conRight = new FlowLayoutPanel();
            conMain.SuspendLayout();
            conCenter.SuspendLayout();
            conRight.SuspendLayout();
            SuspendLayout();

            conMain.AutoSize = true;
            conMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            conMain.ColumnCount = 2;
            conMain.ColumnStyles.Add(new ColumnStyle());
            conMain.ColumnStyles.Add(new ColumnStyle());
            conMain.Controls.Add(conCenter, 0, 0);
            conMain.Controls.Add(conRight, 1, 0);
            conMain.Dock = DockStyle.Top;
            conMain.Location = new Point(0, 0);
            conMain.Margin = new Padding(0);
            conMain.Name = StringTable.GetString329();
            conMain.RowCount = 1;
            conMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            conMain.Size = new Size(832, 20);
            conMain.TabIndex = 0;
            // 
            // conCenter
            // 
            conCenter.AutoSize = true;
            conCenter.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            conCenter.Controls.Add(conPrintSave);
            conCenter.Dock = DockStyle.Top;
            conCenter.Location = new Point(0, 0);
            conCenter.Margin = new Padding(0);
            conCenter.Name = StringTable.GetString494();
            conCenter.Size = new Size(85, 20);
            conCenter.TabIndex = 0;
            // 
            // conPrintSave
            // 
            this.conPrintSave.Location = new Point(0, 0);
            this.conPrintSave.Margin = new Padding(0);
            this.conPrintSave.Name = StringTable.GetString495();
            this.conPrintSave.Size = new Size(85, 20);
            this.conPrintSave.TabIndex = 0;
            this.conPrintSave.TabStop = true;
            this.conPrintSave.Text = StringTable.GetString496();

            // 
            // conRight
            // 
            conRight.AutoSize = true;
            conRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            conRight.Controls.Add(conPrintClose);
            conRight.Dock = DockStyle.Top;
            conRight.FlowDirection = FlowDirection.RightToLeft;
            conRight.Location = new Point(85, 0);
            conRight.Margin = new Padding(0);
            conRight.Name = StringTable.GetString497();
            conRight.Size = new Size(747, 20);
            conRight.TabIndex = 1;
            // 
            // conPrintClose
            // 
            this.conPrintClose.Location = new Point(652, 0);
            this.conPrintClose.Margin = new Padding(0);
            this.conPrintClose.Name = StringTable.GetString498();
            this.conPrintClose.Size = new Size(95, 20);
            this.conPrintClose.TabIndex = 0;
            this.conPrintClose.TabStop = true;
            this.conPrintClose.Text = StringTable.GetString499();
            this.conPrintClose.TextAlign = ContentAlignment.TopRight;
            // 
            // ButtonBar
            // 
            Controls.Add(conMain);
            Name = StringTable.GetString500();
            Size = new Size(832, 54);
            conMain.ResumeLayout(false);
            conMain.PerformLayout();
            conCenter.ResumeLayout(false);
            conRight.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
