/*
 * LinkLabel whose font, background and link colours come from enum-valued scheme properties.
 * FontSize and BackColorScheme convert the enum with FontFactory.GetFont or ColorMapper.GetColor,
 * assign the inherited property and repaint. LinkColorScheme fans one mapped colour out to the
 * text and to the normal, active and visited link colours. It also derives the disabled link
 * colour from the current background. The remaining properties forward to inherited LinkLabel
 * members and are hidden from the property grid and designer-generated code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
	public class StyledLinkLabel : LinkLabel
	{
		/// <summary>
		/// These constants must match the field initializers and DefaultValue attributes, since the
		/// designer omits a property from generated code when its value equals its DefaultValue.
		/// </summary>
		public const ProcessStep DefaultFontSize = ProcessStep.eyg;
		public const ItemKind DefaultBackColorScheme = ItemKind.eyp;
		public const ItemKind DefaultLinkColorScheme = ItemKind.ezf;

		private System.ComponentModel.IContainer components = null;
		private ProcessStep fontSize = ProcessStep.eyg;
		private ItemKind backColorScheme = ItemKind.eyp;
		private ItemKind linkColorScheme = ItemKind.ezf;

		public StyledLinkLabel()
		{
			InitializeComponent();
			// add any initialization after the InitializeComponent call
			LabelFlatStyle = FlatStyle.Standard;
			// Links are underlined only while the pointer is over them.
			LinkBehaviorValue = LinkBehavior.HoverUnderline;
			// LinkColorScheme runs before BackColorScheme, so the disabled colour it derives comes
			// from the inherited background; that value is overwritten two lines down.
			LinkColorScheme = ItemKind.ezf;
			BackColorScheme = ItemKind.eyp;
			// Replaces the disabled colour that LinkColorScheme computed. Keep this after
			// LinkColorScheme, since setting that scheme later recomputes the disabled colour from
			// the background.
			DisabledLinkColorValue = PaletteDefaults.InactiveCaption();
			// Set last; its setter replaces Font, whose override repaints.
			FontSize = ProcessStep.eyg;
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
		/// Two repaints per assignment: the Font override calls Refresh, and then this setter does.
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
		/// Changing the background alone does not recompute DisabledLinkColorValue; that happens
		/// only when LinkColorScheme is set.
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
		/// One colour is used for ForeColor and for the normal, active and visited link states, so
		/// a link keeps its colour when pressed or after it has been visited.
		/// </summary>
		[Category("Norvale properties")]
		[DefaultValue(ItemKind.ezf)]
		public ItemKind LinkColorScheme
		{
			get { return linkColorScheme; }
			set
			{
				linkColorScheme = value;
				Color _color = ColorMapper.GetColor(value);
				this.ForeColor = _color;
				LinkColorValue = _color;
				ActiveLinkColorValue = _color;
				VisitedLinkColorValue = _color;
				// The disabled colour is derived from the background, not from the link colour, by
				// passing BaseBackColor and -10 to ColorMath.AdjustBrightness.
				DisabledLinkColorValue = ColorMath.AdjustBrightness(BaseBackColor, -10);
				// ForeColor, LinkColorValue and VisitedLinkColorValue each already refresh, so one
				// assignment repaints the control four times.
				this.Refresh();
			}
		}
		#endregion

		#region Check Property Hidden
		/// <summary>
		/// Top and bottom margins are 1 pixel, tighter than Control's default of 3 on every side.
		/// </summary>
		protected override Padding DefaultMargin => new Padding(3, 1, 3, 1);
		/// <summary>
		/// Forwarders to inherited members, hidden from the property grid and designer code.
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
		/// <summary>
		/// Written by LinkColorScheme, so a value set here directly is overwritten the next time
		/// that scheme is assigned.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color ActiveLinkColorValue
		{
			get { return ActiveLinkColor; }
			set { ActiveLinkColor = value; }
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
		/// <summary>
		/// Initialised from PaletteDefaults.InactiveCaption in the constructor and recomputed from
		/// the background whenever LinkColorScheme is set.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color DisabledLinkColorValue
		{
			get { return DisabledLinkColor; }
			set { DisabledLinkColor = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FlatStyle LabelFlatStyle
		{
			get { return FlatStyle; }
			set { FlatStyle = value; }
		}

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
			get { return this.Image; }
			set { this.Image = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ContentAlignment ImageAlignment
		{
			get { return this.ImageAlign; }
			set { this.ImageAlign = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ImageIndexValue
		{
			get { return this.ImageIndex; }
			set { this.ImageIndex = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ImageKeyName
		{
			get { return this.ImageKey; }
			set { this.ImageKey = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageList ImageListSource
		{
			get { return this.ImageList; }
			set { this.ImageList = value; }
		}
		/// <summary>
		/// Unlike most forwarders here, this one, LinkVisitedValue and VisitedLinkColorValue
		/// repaint immediately.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color LinkColorValue
		{
			get { return LinkColor; }
			set
			{
				LinkColor = value;
				this.Refresh();
			}
		}
		/// <summary>
		/// While the colours come from LinkColorScheme, the visited colour equals the link colour,
		/// so toggling this does not change how the link looks.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LinkVisitedValue
		{
			get { return LinkVisited; }
			set
			{
				LinkVisited = value;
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

		/// <summary>
		/// Also written by LinkColorScheme, which overwrites any value assigned here directly.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color VisitedLinkColorValue
		{
			get { return VisitedLinkColor; }
			set
			{
				VisitedLinkColor = value;
				this.Refresh();
			}
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CompatTextRenderingEnabled
		{
			get { return UseCompatibleTextRendering; }
			set { UseCompatibleTextRendering = value; }
		}
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinkBehavior LinkBehaviorValue
		{
			get { return LinkBehavior; }
			set { LinkBehavior = value; }
		}
		/// <summary>
		/// Start and length of the clickable part of Text, forwarded unchanged to
		/// LinkLabel.LinkArea.
		/// </summary>
		[Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LinkArea LinkAreaValue
		{
			get { return LinkArea; }
			set { LinkArea = value; }
		}
		#endregion
	}
}
