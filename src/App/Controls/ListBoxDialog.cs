namespace App.Controls {
    #region Usings
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using App.Editor;
    using App.Strings;
    #endregion

    /// <summary>Borderless popup selection window built on the owner-drawn list box.</summary>
    [ToolboxItem(false)]
    public class ListBoxDialog : Form {
        /// <summary>The ListBox used to create the components.</summary>
        private OwnerDrawListBox listBox;

        /// <summary>Window message sent when the non-client area is activated or deactivated.</summary>
        private const int WM_NCACTIVATE = 0x0086;
        /// <summary>WParam value of WM_NCACTIVATE for deactivation.</summary>
        private const int WA_INACTIVE = 0;

        /// <summary>Default font size.</summary>
        public const ProcessStep DefaultFontSize = ProcessStep.Normal;
        /// <summary>Default unselected text color.</summary>
        public new const ItemKind DefaultForeColor = ItemKind.Foreground;
        /// <summary>Default background color.</summary>
        public new const ItemKind DefaultBackColor = ItemKind.Background;
        /// <summary>Default border color.</summary>
        public const ItemKind DefaultBorderColor = ItemKind.Border;
        /// <summary>Default corner style.</summary>
        public const LayoutFlags DefaultCornerStyle = LayoutFlags.All;
        /// <summary>
        /// These fields hold the theme indexes returned by the Form properties. The font and fore
        /// colour setters also resolve their index onto both the form and the inner list. The back
        /// colour setter resolves onto the form only.
        /// </summary>
        private ProcessStep fontSize = DefaultFontSize;
        private ItemKind foreColor = DefaultForeColor;
        private ItemKind backColor = DefaultBackColor;
        /// <summary>
        /// The selected colours are only stored here. No code in this class passes them to the
        /// inner list, which draws items with its own SelectedBackColor and SelectedForeColor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemKind selectedBackColor = ItemKind.SelectedBackground;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemKind selectedForeColor = ItemKind.SelectedForeground;

        /// <summary>
        /// Setting these repaints the form. The framed border on screen is drawn by the inner
        /// OwnerDrawListBox, which keeps its own BorderColor and CornerStyle.
        /// </summary>
        private ItemKind borderColor = DefaultBorderColor;
        private LayoutFlags cornerStyle = DefaultCornerStyle;

        /// <summary>
        /// This must stay equal to the DefaultValue string on FormItemPadding, or the designer
        /// treats the default as changed and serializes it. Horizontal padding is 6 + 6 = 12 and
        /// vertical is 1 + 2 = 3.
        /// </summary>
        private static readonly Padding DefaultItemPadding = new Padding(6, 1, 6, 2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Padding itemPadding = DefaultItemPadding;

        // Options

        /// <summary>Items of the list.</summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor", typeof(UITypeEditor))]
        public ListBox.ObjectCollection ItemList { get => listBox.ItemList; }


        // Properties

        /// <summary>The DataSource of the list.</summary>
        [Category("Data"), DefaultValue(null)]
        public object DataSourceBinding { get => listBox.BoundDataSource; set => listBox.BoundDataSource = value; }

        /// <summary>The DisplayMember of the list.</summary>
        [Category("Data"), DefaultValue(null)]
        public string DisplayMemberBinding { get => listBox.BoundDisplayMember; set => listBox.BoundDisplayMember = value; }

        /// <summary>The ValueMember of the list.</summary>
        [Category("Data"), DefaultValue(null)]
        public string ValueMemberBinding { get => listBox.BoundValueMember; set => listBox.BoundValueMember = value; }

        /// <summary>Selected index of the list.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndexPosition { get => listBox.SelectedIndexPosition; set => listBox.SelectedIndexPosition = value; }

        /// <summary>Selected item of the list.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItemValue { get => listBox.SelectedItemValue; set => listBox.SelectedItemValue = value; }

        /// <summary>Selected value of the list.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValueKey { get => listBox.SelectedValueKey; set => listBox.SelectedValueKey = value; }

        /// <summary>Selected item of the list as a string.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedItemText { get => listBox.SelectedItemText; }


        #region Delegates

        /// <summary>Adds a custom item drawing handler.</summary>
        /// <param name="handler">The handler to add.</param>
        public void AddDrawItem(DrawItemHandler handler) { listBox.AddDrawItem(handler); }

        /// <summary>Removes a custom item drawing handler.</summary>
        /// <param name="handler">The handler to remove.</param>
        public void RemoveDrawItem(DrawItemHandler handler) { listBox.RemoveDrawItem(handler); }

        /// <summary>Adds a custom item measuring handler.</summary>
        /// <param name="handler">The handler to add.</param>
        public void AddMeasureItem(ListEntry handler) { listBox.AddMeasureItem(handler); }

        /// <summary>Removes a custom item measuring handler.</summary>
        /// <param name="handler">The handler to remove.</param>
        public void RemoveMeasureItem(ListEntry handler) { listBox.RemoveMeasureItem(handler); }

        #endregion

        #region Properties

        /// <summary>Font size.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultFontSize)]
        public ProcessStep FormFontSize { get => fontSize; set { fontSize = value; this.Font = listBox.Font = FontFactory.GetFont(value); this.Refresh(); } }


        /// <summary>Unselected text hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultForeColor)]
        public ItemKind FormForeColor { get => foreColor; set { foreColor = value; this.ForeColor = listBox.ForeColor = ColorMapper.GetColor(value); this.Refresh(); } }


        /// <summary>Background container and control hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultBackColor)]
        public ItemKind FormBackColor { get => backColor; set { backColor = value; this.BackColor = ColorMapper.GetColor(value); this.Refresh(); } }


        /// <summary>Selected background hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(ItemKind.SelectedBackground)]
        public ItemKind FormSelectedBackColor { get => selectedBackColor; set => selectedBackColor = value; }


        /// <summary>Selected text hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(ItemKind.SelectedForeground)]
        public ItemKind FormSelectedForeColor { get => selectedForeColor; set => selectedForeColor = value; }


        /// <summary>Border hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultBorderColor)]
        public ItemKind FormBorderColor { get => borderColor; set { borderColor = value; this.Refresh(); } }


        /// <summary>Border corner style.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultCornerStyle)]
        public LayoutFlags FormCornerStyle { get => cornerStyle; set { cornerStyle = value; this.Refresh(); } }

        /// <summary>Override ListBox item padding.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(typeof(Padding), "6, 1, 6, 2")]
        public Padding FormItemPadding { get => itemPadding; set => itemPadding = value; }

        #endregion

        /// <summary>Setup the internal padding.</summary>
        protected override Padding DefaultPadding { get => new Padding(2, 2, 2, 2); }


        /// <summary>Constructor.</summary>
        public ListBoxDialog() {
            // InitializeComponent creates the inner list. Every wrapped property dereferences it,
            // so nothing that touches those properties may run before this call.
            InitializeComponent();
            // Start as Cancel so that every close other than a list click reports Cancel to the
            // caller. This includes the close on deactivation in WndProc. Only OnListClick
            // switches the result to OK.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>Window message processor.</summary>
        /// <param name="msg">The window message.</param>
        protected override void WndProc(ref Message msg) {
            // close the popup as soon as it loses activation; the result stays Cancel
            if (msg.Msg == WM_NCACTIVATE && msg.WParam.ToInt32() == WA_INACTIVE) Close(); else base.WndProc(ref msg);
        }

        /// <summary>Click event handler.</summary>
        /// <param name="sender">The sending control.</param>
        /// <param name="e">The relevant event arguments.</param>
        private void OnListClick(object sender, EventArgs e) {
            // accept the selection; the caller reads the selected item after the dialog returns
            this.DialogResult = DialogResult.OK;
            // The caller reads SelectedItemValue, SelectedValueKey or SelectedItemText once the
            // dialog returns with OK.
            Close();
        }


        #region Component Designer generated code
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">Managed resource flag.</param>
        protected override void Dispose(bool disposing) {
            // The components field is never assigned in this class, so this null check is what
            // keeps Dispose from throwing. The inner list is a child control and is released by
            // base.Dispose.
            if (disposing && null != components) {
                components.Dispose();
            }
            // The base call must always run, even when components is null, so the window handle
            // and child controls are released.
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support.  Do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent() {
            listBox = new OwnerDrawListBox();
            this.SuspendLayout();
            listBox.BoundDisplayMember = StringTable.GetString67();
            listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            listBox.Location = new System.Drawing.Point(0, 0);
            listBox.Name = StringTable.GetString478();
            listBox.Size = new System.Drawing.Size(660, 247);
            listBox.TabIndex = 0;
            listBox.BoundValueMember = StringTable.GetString67();
            listBox.Click += new System.EventHandler(OnListClick);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(660, 247);
            this.Controls.Add(listBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = StringTable.GetString479();
            this.ShowInTaskbar = false;
            this.Text = StringTable.GetString480();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>Designer component support.</summary>
        private System.ComponentModel.IContainer components = null;
    }
}
