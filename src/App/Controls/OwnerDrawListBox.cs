/*
 * Wraps a borderless, variable-height owner-drawn WinForms ListBox in a UserControl that paints a
 * framed border and, when set, a caption behind the list. Each item passes first through
 * OnListMeasureItem and then OnListDrawItem; both hand the item to caller-registered measure and
 * draw delegates when present, and otherwise fall back to the font height and plain text. Colour,
 * font and padding settings are kept as fields that those handlers read each time they measure or
 * paint. The inner list's Click, DoubleClick and SelectedIndexChanged are raised again from this
 * control, so callers subscribe here. Handler registration uses compare-and-swap loops, and the
 * paint, resize and list handlers report exceptions through ErrorReporter.Report instead of
 * letting them escape.
 */
namespace App.Controls {
    #region Usings
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Threading;
    using System.Windows.Forms;
    using App.Editor;
    using App.Interop;
    using App.Strings;
    #endregion

    /// <summary>Owner-drawn list box with a framed border and a caption shown while the list is empty.</summary>
    [ToolboxItem(true)]
    public class OwnerDrawListBox : UserControl {
        /// <summary>Custom item drawing handler.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DrawItemHandler drawItemHandler;
        /// <summary>Custom item measuring handler.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ListEntry measureItemHandler;
        /// <summary>Selection changed handler.</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler selectionChanged;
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

        /// <summary>The ListBox used to create the component.</summary>
        private ListBox listBox;

        /// <summary>Adds a custom item drawing handler.</summary>
        /// <param name="handler">The handler to add.</param>
        public void AddDrawItem(DrawItemHandler handler) {
            // Delegates are immutable, so Combine builds a new invocation list rather than
            // changing the old one. The loop takes a snapshot of the field, builds the combined
            // delegate and stores it only if the field still holds the snapshot; otherwise it
            // retries, so an add or remove made at the same time on another thread is not lost.
            // When no handler is set yet, Combine with a null current returns the handler itself.
            DrawItemHandler current;
            DrawItemHandler updated;
            do {
                current = drawItemHandler;
                updated = (DrawItemHandler)Delegate.Combine(current, handler);
            } while (Interlocked.CompareExchange(ref drawItemHandler, updated, current) != current);
        }

        /// <summary>Removes a custom item drawing handler.</summary>
        /// <param name="handler">The handler to remove.</param>
        public void RemoveDrawItem(DrawItemHandler handler) {
            // Same compare-and-swap loop as AddDrawItem. Delegate.Remove drops the last occurrence
            // of the handler and returns null once nothing remains, which OnListDrawItem reads as
            // no custom drawing. Removing a handler that was never added leaves the field
            // unchanged.
            DrawItemHandler current;
            DrawItemHandler updated;
            do {
                current = drawItemHandler;
                updated = (DrawItemHandler)Delegate.Remove(current, handler);
            } while (Interlocked.CompareExchange(ref drawItemHandler, updated, current) != current);
        }

        /// <summary>Adds a custom item measuring handler.</summary>
        /// <param name="handler">The handler to add.</param>
        public void AddMeasureItem(ListEntry handler) {
            // Same loop for the measure delegate. Adding one handler twice means OnListMeasureItem
            // calls it twice, each call seeing the metrics the previous one left.
            ListEntry current;
            ListEntry updated;
            do {
                current = measureItemHandler;
                updated = (ListEntry)Delegate.Combine(current, handler);
            } while (Interlocked.CompareExchange(ref measureItemHandler, updated, current) != current);
        }

        /// <summary>Removes a custom item measuring handler.</summary>
        /// <param name="handler">The handler to remove.</param>
        public void RemoveMeasureItem(ListEntry handler) {
            // Mirror of RemoveDrawItem for the measure delegate; a null result sends measuring
            // back to the font-height default.
            ListEntry current;
            ListEntry updated;
            do {
                current = measureItemHandler;
                updated = (ListEntry)Delegate.Remove(current, handler);
            } while (Interlocked.CompareExchange(ref measureItemHandler, updated, current) != current);
        }

        /// <summary>Adds a selection changed handler.</summary>
        /// <param name="handler">The handler to add.</param>
        public void AddSelectionChanged(EventHandler handler) {
            // Same loop for the delegate that OnListSelectedIndexChanged raises.
            EventHandler current;
            EventHandler updated;
            do {
                current = selectionChanged;
                updated = (EventHandler)Delegate.Combine(current, handler);
            } while (Interlocked.CompareExchange(ref selectionChanged, updated, current) != current);
        }

        /// <summary>Removes a selection changed handler.</summary>
        /// <param name="handler">The handler to remove.</param>
        public void RemoveSelectionChanged(EventHandler handler) {
            // Mirror of AddSelectionChanged; removing the last handler leaves the field null, and
            // the raise is skipped.
            EventHandler current;
            EventHandler updated;
            do {
                current = selectionChanged;
                updated = (EventHandler)Delegate.Remove(current, handler);
            } while (Interlocked.CompareExchange(ref selectionChanged, updated, current) != current);
        }

        /// <summary>
        /// These fields hold ItemKind and ProcessStep values, not colours or fonts. The measure and
        /// paint code resolve them through ColorMapper and FontFactory every time it runs, so a
        /// change to a field shows on the next measure or paint.
        /// </summary>
        private ProcessStep fontSize = DefaultFontSize;
        private ItemKind foreColor = DefaultForeColor;
        private ItemKind backColor = DefaultBackColor;
        /// <summary>
        /// The selected colours have no setter side effects. A new value appears only when an item
        /// is next redrawn.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemKind selectedBackColor = ItemKind.SelectedBackground;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemKind selectedForeColor = ItemKind.SelectedForeground;

        /// <summary>
        /// Read only by OnPaintBackground; the BorderColor and CornerStyle setters call Refresh so
        /// the frame is repainted at once.
        /// </summary>
        private ItemKind borderColor = DefaultBorderColor;
        private LayoutFlags cornerStyle = DefaultCornerStyle;

        /// <summary>
        /// Horizontal is 6 + 6 = 12 and Vertical is 1 + 2 = 3. These totals are taken off the item
        /// size when measuring and drawing, and then added back.
        /// </summary>
        private static readonly Padding DefaultItemPadding = new Padding(6, 1, 6, 2);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Padding itemPadding = DefaultItemPadding;
        /// <summary>
        /// While this is null or empty, OnPaintBackground draws no caption.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string caption = string.Empty;

        /// <summary>Designer component support.</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>Constructor.</summary>
        public OwnerDrawListBox() {
            // Must run first: the property setters below write to listBox, which exists only after
            // InitializeComponent creates it.
            InitializeComponent();
            // Gives 2 px on each side, so the list docked to Fill sits inside the border that
            // OnPaintBackground draws along ClientRectangle.
            base.Padding = DefaultPadding;
            // The border and caption are painted again on every resize, and double buffering keeps
            // these repaints from flickering.
            DoubleBuffered = true;
            // The fields already hold these defaults, but the setters also push the resolved
            // colour and font onto this control and the inner list, which field initialisers
            // cannot do.
            ItemForeColor = DefaultForeColor;
            ItemBackColor = DefaultBackColor;
            FontSize = DefaultFontSize;
            BorderColor = DefaultBorderColor;
            CornerStyle = DefaultCornerStyle;
            UpdateLayout();
        }

        /// <summary>Paints the border and, for an empty list, the caption.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnPaintBackground(PaintEventArgs e) {
            // Painting happens here, not in OnPaint, so the border and caption lie under the child
            // list.
            try {
                // The base call fills the area with HostBackColor first; the border and caption
                // are then drawn over it.
                base.OnPaintBackground(e);
                Rectangle bounds = this.ClientRectangle;
                // frame the ListBox
                BorderPainter.DrawBorder(e.Graphics, bounds, ColorMapper.GetColor(borderColor), cornerStyle);
                // hide the list while it is empty so the caption shows
                listBox.Visible = listBox.Items.Count != 0;
                // The caption is drawn whenever it is set, but it can be seen only while the list
                // above is hidden, that is, while the list has no items.
                if (!string.IsNullOrEmpty(caption)) {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
                    // Uses the same FontFactory font as the items, so the caption keeps to
                    // FontSize.
                    Font font = FontFactory.GetFont(fontSize);
                    SolidBrush brush = ColorMapper.GetBrush(ItemKind.Hint);
                    // keep the caption clear of the border
                    bounds.Inflate(0, -20);
                    // With the designer size of 115 by 209, the inflate leaves a 115 by 169 box
                    // starting 20 px down, and the caption is centred across its top edge.
                    e.Graphics.DrawString(caption, font, brush, bounds, format);
                }
            } catch (Exception ex) {
                // Reported and swallowed, so a failure while painting does not propagate out of
                // the paint handler.
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>OnSizeChanged event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnSizeChanged(EventArgs e) {
            try {
                base.OnSizeChanged(e);
                
                // Runs before the repaint so any layout change is in place when the border is
                // redrawn.
                UpdateLayout();
                
                // Refresh repaints at once. The border follows ClientRectangle, so without a full
                // repaint the edges from the old size could remain.
                this.Refresh();
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>OnResize event.</summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnResize(EventArgs e) {
            // In WinForms, Control.OnSizeChanged calls OnResize, so one size change runs the
            // layout and repaint here and then again in OnSizeChanged.
            try {
                base.OnResize(e);

                UpdateLayout();
                
                this.Refresh();
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }
        /// <summary>ListBox MeasureItem event handler.</summary>
        /// <param name="sender">The sending component.</param>
        /// <param name="e">The event arguments.</param>
        private void OnListMeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
            try {
                // The cast holds because this handler is attached only to the inner ListBox's
                // MeasureItem event.
                ListBox list = (ListBox)sender;
                // must use the full box width for a proper word wrap test
                e.ItemWidth = ClientSize.Width;
                // Taken from fontSize, not from list.Font; the FontSize setter keeps both on the
                // same FontFactory font.
                Font font = FontFactory.GetFont(fontSize);
                int width = e.ItemWidth;
                // Padding is taken off first so a custom handler measures only the text area. For
                // example, a 115 px client gives 115 - 12 = 103.
                int horizontalPadding = ItemPadding.Horizontal;
                width = width - horizontalPadding;
                // Without a custom handler, each item's content is one line of font height.
                int height = font.Height;
                
                // Index -1 or an empty list has no item to offer, so the defaults stand. Otherwise
                // the handler receives the content width and height and may change them, and the
                // new values are read back from GetStartColumn and GetEndColumn.
                if (!(-1 == e.Index) && 0 != list.Items.Count && null != measureItemHandler) {
                    object item = list.Items[e.Index];
                    StyleMetricsEventArgs metrics = new StyleMetricsEventArgs(e.Index, item, width, height, font);
                    measureItemHandler(this, metrics);
                    width = metrics.GetStartColumn();
                    height = metrics.GetEndColumn();
                }
                
                // Padding is added back so the row has room for it. With no handler and a font
                // height of 15, the item becomes 115 wide and 15 + 3 = 18 high.
                e.ItemWidth = width + ItemPadding.Horizontal;
                e.ItemHeight = height + ItemPadding.Vertical;
            } catch (Exception ex) {
                // A failed measure is reported, and the ListBox keeps whatever width and height
                // were set before the exception.
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>ListBox DrawItem event handler.</summary>
        /// <param name="sender">The sending component.</param>
        /// <param name="e">The event arguments.</param>
        private void OnListDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            try {
            // The cast holds because only the inner ListBox raises DrawItem to this handler.
            ListBox list = (ListBox)sender;
            Font font = list.Font;

            // Selection colours are used only while the control is enabled. A disabled control
            // draws every item, selected or not, in GrayText on the normal background.
            bool selected = 0 != (DrawItemState.Selected & e.State);
            Color textColor = this.Enabled? ColorMapper.GetColor(foreColor): SystemColors.GrayText;
            if (selected && this.Enabled) textColor = ColorMapper.GetColor(selectedForeColor);
            Color fillColor = ColorMapper.GetColor(backColor);
            if (selected && this.Enabled) fillColor = ColorMapper.GetColor(selectedBackColor);
            // The fill runs before the index check, so a draw call with index -1 or an empty list
            // still paints the row background.
            e.Graphics.FillRectangle(new SolidBrush(fillColor), e.Bounds);

            if (-1 == e.Index || list.Items.Count == 0) {
                return;
            }

            // Items is indexed directly; the guard above rules out -1 and an empty collection.
            object item = list.Items[e.Index];

            // Text bounds move inside the padding. With bounds of 0, 0, 115, 18 the result is x 6,
            // width 103, y 0 + 1 + 1 = 2, height 15. The extra 1 px down is not taken from the
            // height, so the box reaches 1 px into the bottom padding.
            Rectangle textBounds = e.Bounds;
            textBounds.X = textBounds.X + ItemPadding.Left;
            textBounds.Width = textBounds.Width - ItemPadding.Horizontal;
            textBounds.Y = textBounds.Y + ItemPadding.Top + 1;
            textBounds.Height = textBounds.Height - ItemPadding.Vertical;
            
            // A custom handler replaces the default text drawing completely. The background is
            // already filled, and the handler gets the padded bounds, the resolved colours, and a
            // selection flag already combined with Enabled.
            if (null != drawItemHandler) {
                OwnerDrawEventArgs drawArgs = new OwnerDrawEventArgs(e.Index, item, selected && this.Enabled, e.Graphics, textBounds, textColor, fillColor, font);
                drawItemHandler(this, drawArgs);
            } else {
                // Text is left-aligned, centred vertically in the padded box, and cut with an
                // ellipsis when it does not fit.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                
                // GetItemText applies DisplayMember and the list's formatting, so bound objects
                // show their display text and not ToString.
                string text = list.GetItemText(item);
                SolidBrush brush = new SolidBrush(textColor);
                e.Graphics.DrawString(text, font, brush, textBounds, format);
            }
            } catch (Exception ex) {
                // Drawing failures are reported and swallowed, so one bad item does not stop the
                // others from painting.
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>OnClick event handler.</summary>
        /// <param name="sender">The sending component.</param>
        /// <param name="e">The event arguments.</param>
        private void OnListClick(object sender, EventArgs e) {
            try {
                // Clicks go to the inner list, not to this control. Raising OnClick here lets
                // subscribers to this control's Click see them; ListBoxDialog closes with OK this
                // way.
                this.OnClick(new EventArgs());
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>Double-Click event handler.</summary>
        /// <param name="sender">The sending component.</param>
        /// <param name="e">The event arguments.</param>
        private void OnListDoubleClick(object sender, EventArgs e) {
            try {
                // Same as the click case, for double-clicks on the inner list.
                this.OnDoubleClick(new EventArgs());
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }

        /// <summary>The SelectedIndexChanged event handler.</summary>
        /// <param name="sender">The sending component.</param>
        /// <param name="e">The event arguments.</param>
        private void OnListSelectedIndexChanged(object sender, EventArgs e) {
            try {
                // This control is passed as the sender instead of the inner ListBox. The
                // null-conditional skips the call when no handler is registered.
                selectionChanged?.Invoke(this, new EventArgs());
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }
        #region Properties
        ///<summary>Font size.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultFontSize)]
        public ProcessStep FontSize { get => fontSize; set { fontSize = value; Font = listBox.Font = FontFactory.GetFont(value); Refresh(); } }
        
    
        ///<summary>Unselected text hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultForeColor)]
        public ItemKind ItemForeColor { get => foreColor; set { foreColor = value; ForeColor = listBox.ForeColor = ColorMapper.GetColor(value); Refresh(); } }

    
        ///<summary>Background container and control hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultBackColor)]
        public ItemKind ItemBackColor { get => backColor; set { backColor = value; HostBackColor = ColorMapper.GetColor(value); Refresh(); } }

    
        ///<summary>Selected background hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(ItemKind.SelectedBackground)]
        public ItemKind SelectedBackColor { get => selectedBackColor; set => selectedBackColor = value; }

    
        ///<summary>Selected text hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(ItemKind.SelectedForeground)]
        public ItemKind SelectedForeColor { get => selectedForeColor; set => selectedForeColor = value; }

    
        ///<summary>Border hue index.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultBorderColor)]
        public ItemKind BorderColor { get => borderColor; set { borderColor = value; Refresh(); } }

    
        ///<summary>Border corner style.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(DefaultCornerStyle)]
        public LayoutFlags CornerStyle { get => cornerStyle; set { cornerStyle = value; Refresh(); } }


        ///<summary>Override ListBox item padding.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue(typeof(Padding), "6, 1, 6, 2")]
        public Padding ItemPadding { get => itemPadding; set => itemPadding = value; }

        ///<summary>Override ListBox empty message.</summary>
        [Category("NorbeRen properties")]
        [DefaultValue("")]
        public string Caption { get => caption; set => caption = value; }

        #endregion


        ///<summary>Setup the internal padding.</summary>
        protected override Padding DefaultPadding { get => new Padding(2, 2, 2, 2); }

        // hide the user control properties we don't use

        /// <summary>AccessibleDescription property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleDescriptionText { get => this.AccessibleDescription; set{ this.AccessibleDescription = value; } }

        /// <summary>AccessibleName property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleLabel { get => this.AccessibleName; set{ this.AccessibleName = value; } }

        /// <summary>AccessibleRole property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessibleRoleKind { get => this.AccessibleRole; set{ this.AccessibleRole = value; } }

        /// <summary>BackColor property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HostBackColor { get => base.BackColor; set{ base.BackColor = value; } }

        /// <summary>BackgroundImageLayout property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageLayout HostBackgroundLayout { get => base.BackgroundImageLayout; set{ base.BackgroundImageLayout = value; } }

        /// <summary>BackgroundImage property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image HostBackgroundImage { get => base.BackgroundImage; set{ base.BackgroundImage = value; } }

        /// <summary>BorderStyle property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle HostBorderStyle { get => BorderStyle; set{ BorderStyle = value; } }

        /// <summary>Cursor property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor HostCursor { get => base.Cursor; set{ base.Cursor = value; } }

        /// <summary>Font property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font HostFont { get => base.Font; set{ base.Font = value; Refresh(); } }

        /// <summary>ForeColor property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color HostForeColor { get => base.ForeColor; set{ base.ForeColor = value; Refresh(); } }

        /// <summary>RightToLeft property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft HostRightToLeft { get => base.RightToLeft; set{ base.RightToLeft = value; } }

        /// <summary>UseWaitCursor property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WaitCursorEnabled { get => base.UseWaitCursor; set{ base.UseWaitCursor = value; } }

        /// <summary>ImeMode property.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode HostImeMode { get => this.ImeMode; set{ this.ImeMode = value; } }


        #region Component Designer generated code
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">Managed resource flag.</param>
        protected override void Dispose( bool disposing ) {
            // InitializeComponent never assigns components, so here it stays null. The inner list
            // is a child control and is disposed through base.Dispose with the Controls
            // collection.
            if( disposing && null != components) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>Required method for Designer support.  Do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent() {
            listBox = new ListBox();
            SuspendLayout();
            listBox.BorderStyle = BorderStyle.None;
            listBox.Dock = DockStyle.Fill;
            listBox.DrawMode = DrawMode.OwnerDrawVariable;
            listBox.FormattingEnabled = true;
            listBox.IntegralHeight = false;
            listBox.Location = new Point(0, 0);
            listBox.Name = StringTable.GetString437();
            listBox.Size = new Size(115, 209);
            listBox.TabIndex = 0;
            listBox.Click += new EventHandler(OnListClick);
            listBox.DrawItem += new DrawItemEventHandler(OnListDrawItem);
            listBox.MeasureItem += new MeasureItemEventHandler(OnListMeasureItem);
            listBox.SelectedIndexChanged += new EventHandler(OnListSelectedIndexChanged);
            listBox.DoubleClick += new EventHandler(OnListDoubleClick);
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(listBox);
            Name = StringTable.GetString477();
            Size = new Size(115, 209);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>Layout hook called on construction and resize; the docked list needs no adjustment.</summary>
        private void UpdateLayout() {
            try {
            } catch (Exception ex) {
                ErrorReporter.Report(ex);
            }
        }

        // Options

        /// <summary>Items of the list.</summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor", typeof(UITypeEditor))]
        public ListBox.ObjectCollection ItemList { get => listBox.Items; }


        // Properties

        /// <summary>Index of the selected item.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndexPosition { get => listBox.SelectedIndex; set => listBox.SelectedIndex = value; }

        /// <summary>The selected item.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedItemValue { get => listBox.SelectedItem; set => listBox.SelectedItem = value; }

        /// <summary>The value of the selected item.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValueKey { get => listBox.SelectedValue; set => listBox.SelectedValue = value; }

        /// <summary>The display text of the selected item, or null.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedItemText { get => (null == (SelectedItemValue))? null: listBox.GetItemText(SelectedItemValue); }

        /// <summary>DataSource property.</summary>
        [Category("Data"), DefaultValue(null)]
        public object BoundDataSource { get => listBox.DataSource; set { listBox.DataSource = value; Refresh(); } }

        /// <summary>DisplayMember property.</summary>
        [Category("Data"), DefaultValue(null)]
        public string BoundDisplayMember { get => listBox.DisplayMember; set => listBox.DisplayMember = value; }

        /// <summary>ValueMember property.</summary>
        [Category("Data"), DefaultValue(null)]
        public string BoundValueMember { get => listBox.ValueMember; set => listBox.ValueMember = value; }
    }
}
