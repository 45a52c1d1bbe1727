/*
 * Label whose font, text colour, background colour and border are set through enum-valued scheme
 * properties instead of raw Font and Color values. Each scheme setter stores the enum, converts it
 * with FontFactory.GetFont or ColorMapper.GetColor where that applies, assigns the result to the
 * inherited property and repaints. The border scheme and frame style are only read at paint time,
 * when OnPaintBackground passes them to BorderPainter.DrawBorder. The remaining properties forward
 * to inherited Label members and are kept out of the property grid and designer-generated code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
	public class StyledLabel2 : Label
	{
		/// <summary>
		/// These constants must match the field initializers and the DefaultValue attributes below,
		/// because the designer leaves a property out of generated code when its value equals its
		/// DefaultValue.
		/// </summary>
		public const ProcessStep DefaultFontSize = ProcessStep.eyg;
		public const ItemKind DefaultForeColorScheme = ItemKind.ezn;
		public const ItemKind DefaultBackColorScheme = ItemKind.eyp;
		public const ItemKind DefaultBorderColorScheme = ItemKind.eyg;
		public const LayoutFlags DefaultFrameStyle = LayoutFlags.ezc;

		/// <summary>
		/// Created by InitializeComponent and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ProcessStep fontSize = ProcessStep.eyg;
		private ItemKind foreColorScheme = ItemKind.ezn;
		private ItemKind backColorScheme = ItemKind.eyp;
		private ItemKind borderColorScheme = ItemKind.eyg;
		private LayoutFlags frameStyle = LayoutFlags.ezc;

		public StyledLabel2()
		{
			InitializeComponent();
			// add any initialization after the InitializeComponent call
			LabelFlatStyle = FlatStyle.Standard;
			// The fields already hold these values, but only the setters push them into Font,
			// ForeColor and BackColor. Without these calls the control would show the inherited
			// Label appearance until a scheme was assigned.
			ForeColorScheme = ItemKind.ezn;
			BackColorScheme = ItemKind.eyp;
			FontSize = ProcessStep.eyg;
			BorderColorScheme = ItemKind.eyg;
			FrameStyle = LayoutFlags.ezc;
		}

		/// <summary>
		/// Draws the border on top of the normal background, so base.OnPaintBackground must run
		/// first or its fill would cover the border. Any exception is passed to
		/// ErrorReporter.Report and swallowed, so a failed paint does not escape the paint message.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			try
			{
				base.OnPaintBackground(pevent);

				Rectangle rect = ClientRectangle;

				// In the designer the border is drawn 2 pixels inside the client area: a 100×30
				// label gets the rectangle (2,2,96,26).
				if (DesignMode)
					rect.Inflate(-2, -2);

				// The border colour is looked up from BorderColorScheme on every paint, which is
				// why that setter only has to call Refresh.
				BorderPainter.DrawBorder(pevent.Graphics, rect, ColorMapper.GetColor(BorderColorScheme), FrameStyle);
			}
			catch (Exception ex)
			{
				ErrorReporter.Report(ex);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Norvale properties
		/// <summary>
		/// Stores the enum and replaces Font with FontFactory's font for it. Because the Font
		/// override also calls Refresh, one assignment repaints twice.
		/// </summary>
		[Category("Norvale properties")]
		[DefaultValue(ProcessStep.eyg)]
		public ProcessStep FontSize
		{
			get { return fontSize; }
			set
			{
				fontSize = value;
				this.Font = FontFactory.GetFont(value);
				this.Refresh();
			}
		}
		/// <summary>
		/// Maps the scheme to a colour and assigns ForeColor, whose override already repaints, so
		/// this setter also triggers two repaints.
		/// </summary>
		[Category("Norvale properties")]
		[DefaultValue(ItemKind.ezn)]
		public ItemKind ForeColorScheme
		{
			get { return foreColorScheme; }
			set
			{
				foreColorScheme = value;
				this.ForeColor = ColorMapper.GetColor(value);
				this.Refresh();
			}
		}
		/// <summary>
		/// Sets the background through BaseBackColor, which writes straight to BackColor.
		/// </summary>
		[Category("Norvale properties")]
		[DefaultValue(ItemKind.eyp)]
		public ItemKind BackColorScheme
		{
			get { return backColorScheme; }
			set
			{
				backColorScheme = value;
				BaseBackColor = ColorMapper.GetColor(value);
				this.Refresh();
			}
		}
		/// <summary>
		/// Only stored here; the colour is resolved in OnPaintBackground.
		/// </summary>
		[Category("Norvale properties")]
		[DefaultValue(ItemKind.eyg)]
		public ItemKind BorderColorScheme
		{
			get { return borderColorScheme; }
			set
			{
				borderColorScheme = value;
				this.Refresh();
			}
		}
		/// <summary>
		/// Passed unchanged to BorderPainter.DrawBorder on each paint.
		/// </summary>
		[Category("Norvale properties")]
		[DefaultValue(LayoutFlags.ezc)]
		public LayoutFlags FrameStyle
		{
			get { return frameStyle; }
			set
			{
				frameStyle = value;
				this.Refresh();
			}
		}
		#endregion

		#region Check Property Hidden
		/// <summary>
		/// Control's default margin is 3 on every side; this label uses a 1-pixel bottom margin,
		/// which layout containers apply when Margin has not been set.
		/// </summary>
		protected override Padding DefaultMargin => new Padding(3, 3, 3, 1);

		/// <summary>
		/// Plain forwarders to inherited members, kept out of the property grid and designer code.
		/// Setting one behaves exactly like setting the wrapped Label property.
		/// </summary>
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
		/// <summary>
		/// Overriding with Browsable(false) and Hidden removes the inherited property from the
		/// property grid. Only the getter is overridden, so the inherited setter still applies.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage => base.BackgroundImage;

		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cursor BaseCursor
		{
			get { return Cursor; }
			set { Cursor = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FlatStyle LabelFlatStyle
		{
			get { return FlatStyle; }
			set { FlatStyle = value; }
		}
		/// <summary>
		/// Font and ForeColor are hidden, so in the designer appearance is set through the scheme
		/// properties. Both still repaint immediately when assigned from code.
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
		public Image DisplayImage
		{
			get { return Image; }
			set { Image = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContentAlignment ImageAlignment
		{
			get { return ImageAlign; }
			set { ImageAlign = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ImageIndexValue
		{
			get { return ImageIndex; }
			set { ImageIndex = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ImageKeyName
		{
			get { return ImageKey; }
			set { ImageKey = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageListSource
		{
			get { return ImageList; }
			set { ImageList = value; }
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
		public bool MnemonicEnabled
		{
			get { return UseMnemonic; }
			set { UseMnemonic = value; }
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
		public bool CompatTextRenderingEnabled
		{
			get { return UseCompatibleTextRendering; }
			set { UseCompatibleTextRendering = value; }
		}
		#endregion
	}
}
