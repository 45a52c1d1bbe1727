/*
 * A ListBox that measures and draws every row itself, with per-row padding and colours set as
 * ItemKind values mapped through ColorMapper. OnMeasureItem takes the row height from the font
 * chosen by FontSize and lets an optional measure handler replace the inner size before
 * ItemPadding is added back. OnDrawItem fills the row, shrinks its bounds by ItemPadding, and then
 * either passes them to an optional draw handler in a ListItemDrawEventArgs or draws the item text
 * itself. Both handlers live in private delegate fields that change only through the Add/Remove
 * methods, which use a compare-exchange retry loop. Overrides report exceptions to
 * ErrorReporter.Report instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
    /// <summary>
    /// 概　要: カスタムリストボックスコントロール
    /// </summary>
    public class PaddedListBox : ListBox
    {
        #region パブリックフィールド
        /// <summary>
        /// 実行時のフォントサイズ
        /// </summary>
        public const ProcessStep DefaultFontScale = ProcessStep.Normal;

        /// <summary>
        /// 実行時の背景色
        /// </summary>
        public const ItemKind DefaultItemBackColor = ItemKind.ListBackground;

        /// <summary>
        /// 実行時の文字色
        /// </summary>
        public const ItemKind DefaultItemForeColor = ItemKind.Text;

        /// <summary>
        /// 実行時のボーダー色
        /// </summary>
        public const ItemKind DefaultBorderColor = ItemKind.Border;

        /// <summary>
        /// 実行時のボーダーサイズ
        /// </summary>
        public const LayoutFlags DefaultBorderKind = LayoutFlags.None;
        #endregion
        #region プライベートフィールド
        /// <summary>
        /// Disposed in Dispose when non-null. The InitializeComponent shown here does not create
        /// it.
        /// </summary>
        private IContainer components = null;
        #endregion
        #region プロパティ
        /// <summary>
        /// 実行時のフォントサイズ
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(PaddedListBox.DefaultFontScale)]
        public ProcessStep FontSize
        {
            get { return fontSize; }

            set
            {
                fontSize = value;
                // The Font setter override already calls Refresh, so this assignment repaints
                // before the explicit Refresh below. OnMeasureItem reads the row height from
                // FontFactory.GetFont(FontSize) and not from Font, so FontSize is the property
                // that controls row height.
                Font = FontFactory.GetFont(value);
                this.Refresh();
            }
        }
        private ProcessStep fontSize = PaddedListBox.DefaultFontScale;
        /// <summary>
        /// 実行時の背景色
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(PaddedListBox.DefaultItemBackColor), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ItemKind ItemBackColor
        {
            get { return itemBackColor; }

            set
            {
                itemBackColor = value;
                // ５カレント
                BaseBackColor = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }
        private ItemKind itemBackColor = PaddedListBox.DefaultItemBackColor;
        /// <summary>
        /// 実行時の文字色
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(PaddedListBox.DefaultItemForeColor)]
        public ItemKind ItemForeColor
        {
            get { return itemForeColor; }

            set
            {
                itemForeColor = value;
                // ５カレント
                ForeColor = ForeColor = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }
        private ItemKind itemForeColor = PaddedListBox.DefaultItemForeColor;
        /// <summary>
        /// Used only for a row whose draw state includes Selected while the control is enabled. The
        /// setter does not refresh, so a change shows at the next redraw.
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(ItemKind.SelectedBackground)]
        public ItemKind SelectedItemBackColor { get => selectedItemBackColor; set => selectedItemBackColor = value; }
        /// <summary>
        /// Hidden from debugger views, like the other backing fields marked this way.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemKind selectedItemBackColor = ItemKind.SelectedBackground;

        [Category("NORLETEC System properties"), DefaultValue(ItemKind.SelectedText)]
        public ItemKind SelectedItemForeColor { get => selectedItemForeColor; set => selectedItemForeColor = value; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemKind selectedItemForeColor = ItemKind.SelectedText;

        /// <summary>
        /// 実行時のボーダー色
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(PaddedListBox.DefaultBorderColor)]
        public ItemKind BorderColor
        {
            get { return borderColor; }

            set
            {
                // Read by both OnPaintBackground and the default row drawing. Refresh makes a
                // change visible right away.
                borderColor = value;
                // ５カレント
                this.Refresh();
            }
        }
        private ItemKind borderColor = PaddedListBox.DefaultBorderColor;
        /// <summary>
        /// 実行時のボーダーサイズ
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(PaddedListBox.DefaultBorderKind)]
        public LayoutFlags BorderKind
        {
            get { return borderKind; }

            set
            {
                borderKind = value;
                this.Refresh();
            }
        }
        private LayoutFlags borderKind = PaddedListBox.DefaultBorderKind;
        /// <summary>
        /// Padding is a struct, so each instance gets its own copy of these values. They match the
        /// DefaultValue string "6, 2, 6, 2", which keeps unchanged padding out of designer code.
        /// </summary>
        private static Padding defaultItemPadding = new Padding(6, 2, 6, 2);
        /// <summary>
        /// アイテムの余白
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(typeof(Padding), "6, 2, 6, 2")]
        public Padding ItemPadding { get => itemPadding; set => itemPadding = value; }
        /// <summary>
        /// Subtracted from each row's bounds in OnDrawItem and added to the measured size in
        /// OnMeasureItem. A change does not re-measure rows that are already measured.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Padding itemPadding = PaddedListBox.defaultItemPadding;
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 初期設定
        /// </summary>
        public PaddedListBox()
        {
            // カスタムコンポーネントが提供するメソッド。初期化関連は必ずメソッド内に記述すること
            InitializeComponent();
            //                  枠線なしデザイン
            ListBorderStyle = System.Windows.Forms.BorderStyle.None;
            // OwnerDrawVariable is what makes the ListBox call OnMeasureItem for each row and
            // OnDrawItem for painting. Without it, the ListBox draws rows itself and the padding,
            // colours and handlers here are never used. The property setters that follow then
            // apply the mapped font and colours.
            DrawMode = DrawMode.OwnerDrawVariable;
            // ちらつき防止
            this.DoubleBuffered = true;
            // アプリケーション設定を適用する
            // ご指定のフォント
            FontSize = PaddedListBox.DefaultFontScale;
            // ご指定の背景色
            ItemBackColor = PaddedListBox.DefaultItemBackColor;
            // ご指定の文字色
            ItemForeColor = PaddedListBox.DefaultItemForeColor;
            // ご指定のボーダー幅
            BorderKind = PaddedListBox.DefaultBorderKind;
            // アイテムの余白
            ItemPadding = PaddedListBox.defaultItemPadding;
        }
        #endregion
        #region イベント
        /// <summary>
        /// 背景を再描画するイベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The border is drawn over the base background across the whole client area, so it
                // follows the control's current size.
                base.OnPaintBackground(e);
                // ７基本インターフェース
                BorderPainter.DrawBorder(e.Graphics, this.ClientRectangle, ColorMapper.GetColor(BorderColor), BorderKind);
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        /// <summary>
        /// The only code that touches this field is the Add/Remove pair below and the invoke in
        /// OnDrawItem.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<PaddedListBox.ListItemDrawEventArgs> itemDrawHandler;
        /// <summary>
        /// アイテムを描画するハンドラを追加する
        /// </summary>
        /// <param name="value">ハンドラ</param>
        public void AddItemDrawHandler(EventHandler<PaddedListBox.ListItemDrawEventArgs> value)
        {
            // Lock-free add. The loop takes a snapshot of the field, combines the new handler with
            // it, and lets CompareExchange install the result only if the field still holds that
            // snapshot. If another thread changed the field in between, CompareExchange returns
            // the newer value and the loop retries with it. Adding the same handler twice makes it
            // run twice.
            EventHandler<ListItemDrawEventArgs> handler2;
            EventHandler<ListItemDrawEventArgs> comparand = this.itemDrawHandler;
            do
            {
                handler2 = comparand;
                EventHandler<ListItemDrawEventArgs> handler3 = (EventHandler<ListItemDrawEventArgs>)Delegate.Combine(handler2, value);
                comparand = System.Threading.Interlocked.CompareExchange<EventHandler<ListItemDrawEventArgs>>(ref this.itemDrawHandler, handler3, handler2);
            }
            while (comparand != handler2);
        }
        /// <summary>
        /// アイテムを描画するハンドラを削除する
        /// </summary>
        /// <param name="value">ハンドラ</param>
        public void RemoveItemDrawHandler(EventHandler<PaddedListBox.ListItemDrawEventArgs> value)
        {
            // Same retry loop with Delegate.Remove. A handler that is not attached leaves the list
            // unchanged. If a handler was added more than once, only its last occurrence is
            // removed per call.
            EventHandler<ListItemDrawEventArgs> handler2;
            EventHandler<ListItemDrawEventArgs> comparand = this.itemDrawHandler;
            do
            {
                handler2 = comparand;
                EventHandler<ListItemDrawEventArgs> handler3 = (EventHandler<ListItemDrawEventArgs>)Delegate.Remove(handler2, value);
                comparand = System.Threading.Interlocked.CompareExchange<EventHandler<ListItemDrawEventArgs>>(ref this.itemDrawHandler, handler3, handler2);
            }
            while (comparand != handler2);
        }
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            try
            {
                // ItemWidth is seeded with the full client width before the base call, so
                // MeasureItem subscribers start from it and can change it. The value is read back
                // afterwards.
                e.ItemWidth = this.ClientSize.Width;
                base.OnMeasureItem(e);
                int width = e.ItemWidth;
                int pad = ItemPadding.Horizontal;
                // Inner size is the row size without padding. Example: client width 200 and
                // ItemPadding (6,2,6,2) give a Horizontal padding of 12, so widthInner is 188.
                int widthInner = width - pad;

                // The height comes from the FontSize font, not from the Font property. With no
                // handler and a font height of 15, the row becomes 15 + 4 = 19 pixels high.
                int baseH = FontFactory.GetFont(FontSize).Height;
                int heightInner = baseH;

                // The handler is consulted only for a real index in a non-empty list. Otherwise
                // the font-based inner size is kept.
                if (e.Index >= 0 && Items.Count > 0 && itemMeasureHandler != null)
                {
                    object item = Items[e.Index];
                    var args = new ItemMeasureEventArgs(e.Index, item, widthInner, heightInner);
                    itemMeasureHandler.Invoke(this, args);
                    // Whatever the handler set replaces the inner size completely, with no
                    // clamping. For example, SetHeight(40) gives an ItemHeight of 40 + 4 = 44.
                    widthInner = args.GetWidth();
                    heightInner = args.GetHeight();
                }

                // Padding is added back here, so handlers work only with the inner content area.
                e.ItemWidth = widthInner + ItemPadding.Horizontal;
                e.ItemHeight = heightInner + ItemPadding.Vertical;
            }
            catch (Exception exception)
            {
                // If anything above throws, e keeps whichever width and height it held at that
                // point.
                ErrorReporter.Report(exception);
            }
        }

        /// <summary>
        /// Stored separately from itemDrawHandler. Only OnMeasureItem invokes it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<PaddedListBox.ItemMeasureEventArgs> itemMeasureHandler;
        /// <summary>
        /// アイテムの寸法を設定するハンドラを追加する
        /// </summary>
        /// <param name="value">ハンドラ</param>
        public void AddItemDrawHandler(EventHandler<PaddedListBox.ItemMeasureEventArgs> value)
        {
            // This overload shares its name with the draw-handler method and is chosen by the
            // handler's type. A handler for ItemMeasureEventArgs lands in itemMeasureHandler,
            // using the same compare-exchange loop.
            EventHandler<ItemMeasureEventArgs> handler2;
            EventHandler<ItemMeasureEventArgs> comparand = this.itemMeasureHandler;
            do
            {
                handler2 = comparand;
                EventHandler<ItemMeasureEventArgs> handler3 = (EventHandler<ItemMeasureEventArgs>)Delegate.Combine(handler2, value);
                comparand = System.Threading.Interlocked.CompareExchange<EventHandler<ItemMeasureEventArgs>>(ref this.itemMeasureHandler, handler3, handler2);
            }
            while (comparand != handler2);
        }
        /// <summary>
        /// アイテムの寸法を設定するハンドラを削除する
        /// </summary>
        /// <param name="value">ハンドラ</param>
        public void RemoveItemDrawHandler(EventHandler<PaddedListBox.ItemMeasureEventArgs> value)
        {
            // Removes a measure handler with the same retry loop. This overload is also chosen by
            // the handler's type.
            EventHandler<ItemMeasureEventArgs> handler2;
            EventHandler<ItemMeasureEventArgs> comparand = this.itemMeasureHandler;
            do
            {
                handler2 = comparand;
                EventHandler<ItemMeasureEventArgs> handler3 = (EventHandler<ItemMeasureEventArgs>)Delegate.Remove(handler2, value);
                comparand = System.Threading.Interlocked.CompareExchange<EventHandler<ItemMeasureEventArgs>>(ref this.itemMeasureHandler, handler3, handler2);
            }
            while (comparand != handler2);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                // The base call raises the DrawItem event before this control paints, so anything
                // a subscriber draws there is covered by the fill below.
                base.OnDrawItem(e);

                bool isSelected = e.State.HasFlag(DrawItemState.Selected);
                // A disabled control uses GrayText and never shows the selection colours, even for
                // selected rows.
                Color fore = this.Enabled ? ColorMapper.GetColor(ItemForeColor) : SystemColors.GrayText;
                if (isSelected && this.Enabled)
                    fore = ColorMapper.GetColor(SelectedItemForeColor);
                Color back = ColorMapper.GetColor(ItemBackColor);
                if (isSelected && this.Enabled)
                    back = ColorMapper.GetColor(SelectedItemBackColor);

                // The row is filled even for index -1, which the ListBox can pass when it has no
                // items, so that area still gets the row background.
                e.Graphics.FillRectangle(new SolidBrush(back), e.Bounds);

                if (e.Index < 0 || Items.Count <= 0) 
                    return;
                object item = Items[e.Index];
                // Worked inset: bounds (0,19,200,19) with padding (6,2,6,2) become (6,21,188,15).
                // This is the same inner size OnMeasureItem produced.
                Rectangle r = e.Bounds;
                r.X += ItemPadding.Left;
                r.Width -= ItemPadding.Horizontal;
                r.Y += ItemPadding.Top;
                r.Height -= ItemPadding.Vertical;

                if (itemDrawHandler != null)
                {
                    // The selected flag passed to the handler compares the index with
                    // SelectedIndex, whereas the fore and back colours were chosen from e.State.
                    var args = new ListItemDrawEventArgs(e.Index, item, e.Index == SelectedIndex, e.Graphics, r, fore, back);
                    itemDrawHandler.Invoke(this, args);
                    // When a draw handler is attached it replaces the default text and border
                    // drawing for the row. The background fill has already been done.
                    return;
                }

                // Text is left-aligned, vertically centred in the inner rectangle, and cut with an
                // ellipsis when it is too wide.
                var sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;

                // GetItemText applies the ListBox's display formatting, such as DisplayMember, to
                // produce the string.
                string text = GetItemText(item);
                var brush = new SolidBrush(fore);
                e.Graphics.DrawString(text, Font, brush, r, sf);
                // This draws the border around the whole client area, not the row, after each row
                // drawn by the default path.
                BorderPainter.DrawBorder(e.Graphics, this.ClientRectangle, ColorMapper.GetColor(BorderColor), BorderKind);
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        #endregion
        #region イベント駆動メソッド

        /// <summary>
        ///  Releases the unmanaged resources used by the System.Windows.Forms.ListBox and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // 資源破棄
            if (disposing && components != null)
            {
                // Only the container is disposed here. The base call releases the ListBox's own
                // resources.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region メソッド
        // カスタムコンポーネントが提供するメソッド。初期化関連は必ずメソッド内に記述すること
        private void InitializeComponent()
        {
            // コンポーネント一覧を生成
            SuspendLayout();
            ResumeLayout(false);
        }
        #endregion
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Padding itemMargin;
        [Category("NORLETEC System properties")]
        public Padding ItemMargin { get => itemMargin; set => itemMargin = value; }
        /// <summary>
        /// Reset and ShouldSerialize methods named after a property are the designer's convention
        /// for restoring a default and deciding whether to write it. The default here is (8,4,8,4).
        /// </summary>
        public void ResetItemMargin() => ItemMargin = defaultItemMargin;

        /// <summary>
        /// The field starts as an all-zero Padding, not this value, so ShouldSerializeItemMargin
        /// returns true until ResetItemMargin or a setter assigns (8,4,8,4).
        /// </summary>
        private static Padding defaultItemMargin = new Padding(8, 4, 8, 4); 

        public bool ShouldSerializeItemMargin() => !ItemMargin.Equals(defaultItemMargin);
        #region オーバーライド プロパティ
        /// <summary>
        /// アクセシビリティ オブジェクトが、クライアントを表す UI 要素の説明を取得します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleDescriptionText
        {
            // This and the following Browsable(false)/Hidden wrappers forward to base members.
            // They are usable from code but are neither shown in the property grid nor serialised.
            get { return this.AccessibleDescription; }

            set { this.AccessibleDescription = value; }
        }
        /// <summary>
        /// アクセシビリティ オブジェクトが、クライアントを表す UI 要素の名前を取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleNameText
        {
            get { return this.AccessibleName; }

            set { this.AccessibleName = value; }
        }
        /// <summary>
        /// ユーザー補助クライアントで表されるコントロールのロールを取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessibleRoleValue
        {
            get { return this.AccessibleRole; }

            set { this.AccessibleRole = value; }
        }
        /// <summary>
        ///  コントロールの背景色を取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BaseBackColor
        {
            get { return base.BackColor; }

            set { base.BackColor = value; }
        }
        /// <summary>
        ///  コントロールの枠線スタイルを取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle ListBorderStyle
        {
            get { return BorderStyle; }

            set { BorderStyle = value; }
        }
        /// <summary>
        ///  コントロールの表示カーソルを取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor BaseCursor
        {
            get { return base.Cursor; }

            set { base.Cursor = value; }
        }
        /// <summary>
        ///  コントロールに表示するテキストのフォントを取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get { return base.Font; }

            set
            {
                // Refresh repaints at once. Row heights still follow FontSize through
                // OnMeasureItem, not this value.
                base.Font = value;
                this.Refresh();
            }
        }
        /// <summary>
        ///  コントロールの前面色を取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }

            set
            {
                base.ForeColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        ///  表示テキストの書式設定のために、適合する方向が右から左であるかどうかを取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft BaseRightToLeft
        {
            get { return base.RightToLeft; }

            set { base.RightToLeft = value; }
        }
        /// <summary>
        ///  コントロールに、待機カーソルを使用するかどうかを指定する値を取得または設定します。
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WaitCursorEnabled
        {
            get { return this.UseWaitCursor; }

            set { this.UseWaitCursor = value; }
        }
        /// <summary>
        /// Hidden from the property grid and from serialisation, so the OwnerDrawVariable mode set
        /// in the constructor is not changed or written out by the designer.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DrawMode DrawMode
        {
            get { return base.DrawMode; }

            set { base.DrawMode = value; }
        }
        #endregion
        #region 将来のアップグレードにより変更される可能性があるクラス

        /// <summary>
        /// アイテムの描画イベントの引数
        /// </summary>
        public class ListItemDrawEventArgs : EventArgs
        {
            /// <summary>
            /// アイテムのインデックス
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly int index;

            /// <summary>
            /// アイテムの値
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly object item;

            /// <summary>
            /// 選択状態
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly bool selected;

            /// <summary>
            /// 描画領域
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly Graphics graphics;

            /// <summary>
            /// 描画範囲
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly Rectangle bounds;

            /// <summary>
            /// 理想的な文字色
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly Color foreColor;

            /// <summary>
            /// 理想的な背景色
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly Color backColor;
            #region コンストラクタ
            /// <summary>
            /// 値・選択状態
            /// </summary>
            /// <param name="index">インデックス</param>
            /// <param name="value">値</param>
            /// <param name="select">選択状態</param>
            /// <param name="graph">グラフィックス</param>
            /// <param name="rect">矩形</param>
            /// <param name="fore">理想的な文字色</param>
            /// <param name="back">理想的な背景色</param>
            public ListItemDrawEventArgs(int index, object value, bool select, Graphics graph, Rectangle rect, Color fore, Color back)
            {
                // Every field is readonly, so handlers receive a fixed snapshot. The bounds are
                // the padded inner rectangle, and the colours are the ones OnDrawItem chose from
                // the state and the enabled flag.
                this.index = index;
                item = value;
                selected = select;
                graphics = graph;
                bounds = rect;
                foreColor = fore;
                backColor = back;
            }
            #endregion
            #region プロパティ
            /// <summary>
            /// アイテムのインデックス
            /// </summary>
            public int GetIndex()
            {
                return index;
            }

            /// <summary>
            /// アイテムの値
            /// </summary>
            public object GetItem()
            {
                return item;
            }

            /// <summary>
            /// 選択状態
            /// </summary>
            public bool GetSelected()
            {
                return selected;
            }

            /// <summary>
            /// 描画領域
            /// </summary>
            public Graphics GetGraphics()
            {
                // This is the Graphics of the current DrawItem call. Handlers draw with it during
                // the call.
                return graphics;
            }

            /// <summary>
            /// 矩形情報
            /// </summary>
            public Rectangle GetBounds()
            {
                // Already shrunk by ItemPadding, so drawing inside it keeps the padding clear.
                return bounds;
            }

            /// <summary>
            /// 理想的な前面色
            /// </summary>
            public Color GetForeColor()
            {
                return foreColor;
            }

            /// <summary>
            /// 理想的な背景色
            /// </summary>
            public Color GetBackColor()
            {
                return backColor;
            }
            #endregion
        }
        /// <summary>
        /// Unlike the draw arguments, width and height are writable. A measure handler reports the
        /// inner size through SetWidth and SetHeight, and OnMeasureItem then adds ItemPadding to
        /// get the final row size.
        /// </summary>
        public class ItemMeasureEventArgs : EventArgs
        {
            /// <summary>
            /// アイテムのインデックス
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly int index;

            /// <summary>
            /// アイテムの値
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly object item;

            /// <summary>
            /// アイテム幅
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int width;

            /// <summary>
            /// アイテム高
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int height;

            /// <summary>
            /// Seeded with the inner size from OnMeasureItem: the client width minus the horizontal
            /// padding, and the FontSize font height.
            /// </summary>
            public ItemMeasureEventArgs(int index, object value, int itemWidth, int itemHeigth)
            {
                this.index = index;
                item = value;
                SetWidth(itemWidth);
                SetHeight(itemHeigth);
            }

            /// <summary>
            /// アイテムのインデックス
            /// </summary>
            public int GetIndex()
            {
                return index;
            }

            /// <summary>
            /// アイテムの値
            /// </summary>
            public object GetItem()
            {
                return item;
            }

            /// <summary>
            /// アイテム幅
            /// </summary>
            public int GetWidth()
            {
                return width;
            }

            /// <summary>
            /// アイテム幅を設定
            /// </summary>
            /// <param name="itemWidth">幅</param>
            public void SetWidth(int itemWidth)
            {
                // No range check. Any value, including zero or a negative one, is passed through
                // to OnMeasureItem, which adds the padding to it.
                width = itemWidth;
            }

            /// <summary>
            /// アイテム高
            /// </summary>
            public int GetHeight()
            {
                return height;
            }

            /// <summary>
            /// アイテム高を設定
            /// </summary>
            /// <param name="itemHeight">高さ</param>
            public void SetHeight(int itemHeight)
            {
                // Stores the inner height. The final row height is this value plus
                // ItemPadding.Vertical, so 40 with (6,2,6,2) padding gives 44.
                height = itemHeight;
            }
        }
        #endregion
    }
}
