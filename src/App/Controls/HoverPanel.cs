/*
 * A WinForms Panel whose background and border colours are set as ItemKind values and turned into
 * real colours through ColorMapper.GetColor only when they are applied. The BaseColor setter
 * writes the mapped colour into the control's real BackColor. OnPaintBackground lets the base
 * class fill that colour and then draws a border on top, using BorderColor and BorderKind, through
 * BorderPainter. When HoverEffectEnabled is on and the panel is enabled, the mouse overrides
 * temporarily replace BackColor with shades adjusted from BaseColor, and put the restore colour
 * back on leave or release. Every override catches exceptions and passes them to
 * ErrorReporter.Report instead of letting them propagate.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
    /// <summary>
    /// ToolboxItem(true) makes the panel available in the designer toolbox. The ItemKind properties
    /// below appear in the designer, while the wrapper properties are hidden from it.
    /// </summary>
    [ToolboxItem(true)]
    public class HoverPanel : Panel
    {
        /// <summary>
        /// These constants feed the field initialisers, the constructor and the DefaultValue
        /// attributes. Keeping them in one place keeps the designer's idea of a default equal to
        /// the real starting value, so unchanged properties are not written into designer code.
        /// </summary>
        public const ItemKind DefaultBaseColor = ItemKind.PanelBackground;
        public const ItemKind DefaultBorderColor = ItemKind.Border;
        public const LayoutFlags DefaultBorderKind = LayoutFlags.All;

        #region プロパティ
        /// <summary>
        /// Like the other Browsable(false)/Hidden wrappers below, this forwards straight to the
        /// base member. It is reachable from code but is neither shown in the property grid nor
        /// serialised by the designer.
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleDescriptionText
        {
            get { return this.AccessibleDescription; }

            set { this.AccessibleDescription = value; }
        }
        /// <summary>
        /// アクセシビリティ オブジェクトが、クライアントを表す UI 要素の名前を取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleNameText
        {
            get { return this.AccessibleName; }

            set { this.AccessibleName = value; }
        }
        /// <summary>
        /// ユーザー補助クライアントで表されるコントロールのロールを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessibleRoleValue
        {
            get { return this.AccessibleRole; }

            set { this.AccessibleRole = value; }
        }
        /// <summary>
        ///  コントロールの背景色を取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BaseBackColor
        {
            get { return base.BackColor; }

            set { base.BackColor = value; }
        }
        /// <summary>
        ///  コントロールの背景に表示するイメージのレイアウトを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }

            set { base.BackgroundImageLayout = value; }
        }
        /// <summary>
        ///  コントロールに表示されるイメージを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }

            set { base.BackgroundImage = value; }
        }
        /// <summary>
        ///  コントロールの枠線スタイルを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle PanelBorderStyle
        {
            get { return BorderStyle; }

            set { BorderStyle = value; }
        }
        /// <summary>
        ///  コントロールの表示カーソルを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor BaseCursor
        {
            get { return base.Cursor; }

            set { base.Cursor = value; }
        }
        /// <summary>
        ///  コントロールに表示するテキストのフォントを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font
        {
            get { return base.Font; }

            set
            {
                // Refresh repaints at once, so text drawn by children or handlers picks up the new
                // font without waiting for another invalidation.
                base.Font = value;
                this.Refresh();
            }
        }
        /// <summary>
        ///  コントロールの前面色を取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }

            set
            {
                // Refresh is called after the base setter so the repaint already sees the new
                // colour.
                base.ForeColor = value;
                this.Refresh();
            }
        }
        /// <summary>
        ///  表示テキストの書式設定のために、適合する方向が右から左であるかどうかを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft BaseRightToLeft
        {
            get { return base.RightToLeft; }

            set { base.RightToLeft = value; }
        }
        /// <summary>
        ///  コントロールに、待機カーソルを使用するかどうかを指定する値を取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WaitCursorEnabled
        {
            get { return this.UseWaitCursor; }

            set { this.UseWaitCursor = value; }
        }
        /// <summary>
        ///  コントロールの IME モードを取得または設定します。
        /// </summary>
        [Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImeMode BaseImeMode
        {
            get { return this.ImeMode; }

            set { this.ImeMode = value; }
        }
        /// <summary>
        /// 実行時の背景色
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(HoverPanel.DefaultBaseColor)]
        public ItemKind BaseColor
        {
            get { return this.baseColor; }

            set
            {
                // restoreColor is updated together with baseColor, so OnMouseLeave and OnMouseUp
                // restore the colour most recently assigned here and not an older one.
                this.baseColor = value;
                this.restoreColor = value;
                // ５カレント
                BaseBackColor = ColorMapper.GetColor(value);
                this.Refresh();
            }
        }
        /// <summary>
        /// 実行時のボーダー色
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(HoverPanel.DefaultBorderColor)]
        public ItemKind BorderColor
        {
            get { return borderColor; }

            set
            {
                // The border colour is read only inside OnPaintBackground, so the Refresh below is
                // what makes a change visible.
                borderColor = value;
                // ５カレント
                this.Refresh();
            }
        }
        /// <summary>
        /// 実行時のボーダーサイズ
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(HoverPanel.DefaultBorderKind)]
        public LayoutFlags BorderKind
        {
            get { return borderKind; }

            set
            {
                // BorderKind is passed unchanged to BorderPainter.DrawBorder on every background
                // paint. Refresh applies a change right away.
                borderKind = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// クリック演出
        /// </summary>
        [Category("NORLETEC System properties"), DefaultValue(false)]
        public bool HoverEffectEnabled { get => hoverEffectEnabled; set => hoverEffectEnabled = value; }
        #endregion
        #region プライベートフィールド
        /// <summary>
        /// 実行時の背景色
        /// </summary>
        private ItemKind restoreColor = HoverPanel.DefaultBaseColor;
        /// <summary>
        /// baseColor is the source for the hover (-5) and press (-10) shades, and restoreColor is
        /// what gets reapplied afterwards. The BaseColor setter is the only shown code that writes
        /// either, and it writes the same value to both.
        /// </summary>
        private ItemKind baseColor = HoverPanel.DefaultBaseColor;
        /// <summary>
        /// 実行時のボーダー色
        /// </summary>
        private ItemKind borderColor = HoverPanel.DefaultBorderColor;
        /// <summary>
        /// 実行時のボーダーサイズ
        /// </summary>
        private LayoutFlags borderKind = HoverPanel.DefaultBorderKind;
        /// <summary>
        /// Hidden from debugger variable views. The HoverEffectEnabled property exposes the same
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hoverEffectEnabled = false;
        #endregion
        #region プロパティ
        protected override Padding DefaultPadding
        {
            // Returns 8 on every side. This matches the constructor's Padding of new Padding(8),
            // so the designer treats 8 as the default and does not serialise it.
            get => new Padding(8, 8, 8, 8);
        }
        #endregion
        /// <summary>
        /// The defaults are assigned through the property setters, not only through the field
        /// initialisers. The setters are what push the mapped colour into BackColor and trigger the
        /// first Refresh; the initialisers alone would leave BackColor at the Panel's own default.
        /// DoubleBuffered reduces flicker from the repeated Refresh calls.
        /// </summary>
        public HoverPanel()
        {
            // コンストラクタにデフォルト値を指定する
            this.Padding = new Padding(8);

            // ちらつき防止
            this.DoubleBuffered = true;

            // 実行時系のフォーマット
            // ご指定の背景色
            BaseColor = HoverPanel.DefaultBaseColor;
            // ご指定のボーダー色
            BorderColor = HoverPanel.DefaultBorderColor;
            // ご指定のボーダー幅
            BorderKind = HoverPanel.DefaultBorderKind;
        }
        #region オーバーライド メソッド
        /// <summary>
        /// 背景を再描画するイベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // The base call fills the background first, and the border is drawn on top of it.
                // In the reverse order the fill would cover the border. The border spans the whole
                // ClientRectangle, so it follows the current size.
                base.OnPaintBackground(e);
                // ７基本インターフェース
                Rectangle r = this.ClientRectangle;
                BorderPainter.DrawBorder(e.Graphics, r, ColorMapper.GetColor(BorderColor), BorderKind);
            }
            catch (Exception exception)
            {
                // Errors from mapping or drawing are reported instead of rethrown, so the paint
                // cycle continues.
                ErrorReporter.Report(exception);
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                // A Panel does not repaint its whole area on resize by default. Without this
                // Refresh, the border drawn at the old client edges could stay on screen.
                base.OnSizeChanged(e);
                this.Refresh();
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        /// <summary>
        /// リサイズ時のイベント
        /// </summary>
        /// <param name="e">イベントの引数</param>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                base.OnResize(e);
                // OnResize also requests a full repaint, so a single resize can trigger more than
                // one Refresh.
                this.Refresh();
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                // The base call comes before the guards, so MouseEnter subscribers are notified
                // even when the effect is off or the panel is disabled.
                base.OnMouseEnter(e);

                // 動作条件
                if (!this.Enabled) return;
                // If the panel is disabled or the effect is off, the colour is left unchanged. The
                // same guards appear in all four mouse overrides.
                if (!HoverEffectEnabled) return;

                // ここに挙動を記述
                BaseBackColor = ColorMath.AdjustBrightness(ColorMapper.GetColor(BaseColor), -5);
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                // Leaving puts back restoreColor, which the BaseColor setter keeps equal to
                // BaseColor.
                base.OnMouseLeave(e);

                // 動作条件
                if (!this.Enabled) return;
                if (!HoverEffectEnabled) return;

                // ここに挙動を記述
                BaseBackColor = ColorMapper.GetColor(restoreColor);
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);

                // 動作条件
                if (!this.Enabled) return;
                // Pressing uses an offset of -10, twice the -5 used for hover, so the pressed
                // state is visibly distinct from plain hovering.
                if (!HoverEffectEnabled) return;

                // ここに挙動を記述
                BaseBackColor = ColorMath.AdjustBrightness(ColorMapper.GetColor(BaseColor), -10);
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);

                // 動作条件
                if (!this.Enabled) return;
                // e.Location is in client coordinates. For example, on a 100×40 panel, a release
                // at (50,20) is inside and returns to the hover shade (-5), because the pointer is
                // still over the panel. A release at (-3,20), after dragging out, is outside and
                // restores the base colour.
                if (!HoverEffectEnabled) return;

                // ここに挙動を記述
                if (this.ClientRectangle.Contains(e.Location))
                    // ご指定の背景色（暗色）
                    BaseBackColor = ColorMath.AdjustBrightness(ColorMapper.GetColor(BaseColor), -5);
                else
                    // ご指定の背景色
                    BaseBackColor = ColorMapper.GetColor(restoreColor);
            }
            catch (Exception exception)
            {
                ErrorReporter.Report(exception);
            }
        }
        #endregion
    }
}
