/*
 * ProgressBar that draws itself. With user painting on, OnPaint draws the system bar track when
 * visual styles allow it. It then fills a rectangle proportional to Value / Maximum in the theme's
 * progress colour. Size changes force an immediate repaint so the fill width follows the new size.
 * The other properties forward to inherited members and are hidden from the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
	[ToolboxItem(true)]
	public class StyledProgressBar : ProgressBar
	{
		public StyledProgressBar()
		{
			try
			{
				// UserPaint makes Windows Forms call OnPaint instead of letting the native control
				// draw, and double buffering renders each frame offscreen before showing it.
				this.SetStyle(ControlStyles.UserPaint, true);
				this.Padding = new Padding(8);
				this.DoubleBuffered = true;
			}
			catch (Exception ex)
			{
				// Failures are reported and swallowed so construction still completes.
				ErrorReporter.Report(ex);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				Rectangle rec = this.ClientRectangle;
				SolidBrush brush = new SolidBrush(Fonts.ThemeColors.ProgressColor());
				rec.Inflate(-1, -1);
				// Width scales with Value / Maximum: a 200×20 bar gives a 198×18 inner rectangle,
				// and Value 50 of Maximum 100 yields a fill 99 pixels wide.
				rec.Width = (int)(rec.Width * ((double)Value / (double)Maximum));
				// The track is drawn over the whole client area before the fill; without
				// visual-style support only the fill is drawn.
				if (ProgressBarRenderer.IsSupported) ProgressBarRenderer.DrawHorizontalBar(e.Graphics, this.ClientRectangle);
				// The fill starts at (1,1), matching the 1-pixel inset made by Inflate, and uses
				// the scaled width and the inset height.
				e.Graphics.FillRectangle(brush, 1, 1, rec.Width, rec.Height);
			}
			catch (Exception ex)
			{ ErrorReporter.Report(ex); }
		}

		/// <summary>
		/// Both resize hooks call Refresh after the base handler, so the fill is redrawn at once
		/// for the new width.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			try
			{
				base.OnSizeChanged(e);
				this.Refresh();
			}
			catch (Exception ex)
			{ ErrorReporter.Report(ex); }
		}

		protected override void OnResize(EventArgs e)
		{
			try
			{
				base.OnResize(e);
				this.Refresh();
			}
			catch (Exception ex)
			{ ErrorReporter.Report(ex); }
		}

		#region Check Property Hidden
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AccessibleDescriptionText
		{
			get { return AccessibleDescription; }
			set { AccessibleDescription = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string AccessibleNameText
		{
			get { return AccessibleName; }
			set { AccessibleName = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccessibleRole AccessibleRoleValue
		{
			get { return AccessibleRole; }
			set { AccessibleRole = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color BaseBackColor
		{
			get { return BackColor; }
			set { BackColor = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cursor BaseCursor
		{
			get { return Cursor; }
			set { Cursor = value; }
		}
		/// <summary>
		/// OnPaint does not use Font or ForeColor, but assigning either still forces a repaint.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				this.Refresh();
			}
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				this.Refresh();
			}
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RightToLeft BaseRightToLeft
		{
			get { return RightToLeft; }
			set { RightToLeft = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool RightToLeftLayout
		{
			get { return base.RightToLeftLayout; }
			set { base.RightToLeftLayout = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool WaitCursorEnabled
		{
			get { return UseWaitCursor; }
			set { UseWaitCursor = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImeMode ImeModeValue
		{
			get { return ImeMode; }
			set { ImeMode = value; }
		}
		#endregion
	}
}
