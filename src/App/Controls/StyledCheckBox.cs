using System;

namespace App.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using App.Editor;
    using App.Interop;

    /// <summary>
    /// This control is a checkbox with a box surrounding it for better accessibility.
    /// </summary>
    public class StyledCheckBox : CheckBox
    {
        #region Default values

        /// <summary>
        /// The default font.
        /// </summary>
        public const ProcessStep DefaultFontChoice = ProcessStep.Normal;

        /// <summary>
        /// The default foreground color.
        /// </summary>
        public const ItemKind ForeColorDefault = ItemKind.Text;

        /// <summary>
        /// The default background color.
        /// </summary>
        public const ItemKind BackColorDefault = ItemKind.Background;

        /// <summary>
        /// The default color of the surrounding box.
        /// </summary>
        public const ItemKind BoxColorDefault = ItemKind.Border;

        /// <summary>
        /// The default style of the surrounding box.
        /// </summary>
        public const LayoutFlags BoxStyleDefault = LayoutFlags.None;
        #endregion Default values

        #region Current values

        /// <summary>
        /// The current font.
        /// </summary>
        private ProcessStep fontChoice = DefaultFontChoice;

        /// <summary>
        /// The current foreground color.
        /// </summary>
        private ItemKind foreColorChoice = ForeColorDefault;

        /// <summary>
        /// The current background color.
        /// </summary>
        private ItemKind backColorChoice = BackColorDefault;

        /// <summary>
        /// The current color of the surrounding box.
        /// </summary>
        private ItemKind boxColorChoice = BoxColorDefault;

        /// <summary>
        /// The current style of the surrounding box.
        /// </summary>
        private LayoutFlags boxStyle = BoxStyleDefault;
        #endregion Current values

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public StyledCheckBox()
        {
            //standar constructor
            this.InitializeComponent();

            //set the default propertiesValues
            FlatStyleMode = FlatStyle.Standard;
            ForeColorChoice = ItemKind.Text;
            BackColorChoice = ItemKind.Background;
            FontChoice = ProcessStep.Normal;
            BoxColorChoice = ItemKind.Border;
            BoxStyle = LayoutFlags.None;
        }

        #region Event when painting

        /// <summary>
        /// Paints the background and the surrounding box of the control.
        /// </summary>
        /// <param name="e">A PaintEventArgs that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //catch any exceptions
            try
            {
                // Let the base class perform basic processing
                base.OnPaintBackground(e);

                //area of the surrounding box
                Rectangle rectangle = this.ClientRectangle;

                //valid the status
                if (this.DesignMode)
                    //smaller box in the designer
                    rectangle.Inflate(-2, -2);

                //draw the surrounding box
                BorderPainter.DrawBorder(e.Graphics, rectangle, ColorMapper.GetColor(BoxColorChoice), BoxStyle);
            }
            catch (Exception ex)
            {
                //notify
                ErrorReporter.Report(ex);
            }
        }

        #endregion Event when painting

        #region Control properties

        #region Style of font

        /// <summary>
        /// Gets or sets a value indicating the font.
        /// </summary>
        [Category("NORLETEC System properties"),
        DefaultValue(DefaultFontChoice)]
        public ProcessStep FontChoice
        {
            get
            {
                //return value
                return fontChoice;
            }

            set
            {
                //set the current value
                fontChoice = value;

                //change the font
                Font = FontFactory.GetFont(value);

                //recall method
                this.Refresh();
            }
        }

        #endregion Style of font

        #region Fore color

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
        [Category("NORLETEC System properties"),
         DefaultValue(ForeColorDefault)]
        public ItemKind ForeColorChoice
        {
            get
            {
                //return value
                return foreColorChoice;
            }

            set
            {
                //set the current value
                foreColorChoice = value;

                //convert color
                ForeColor = ColorMapper.GetColor(value);

                //recall method
                this.Refresh();
            }
        }
        #endregion Fore color

        #region Back color

        /// <summary>
        /// Gets or sets the background color of the control.
        /// </summary>
        [Category("NORLETEC System properties"),
         DefaultValue(BackColorDefault)]
        public ItemKind BackColorChoice
        {
            get
            {
                //return value
                return backColorChoice;
            }

            set
            {
                //set the current value
                backColorChoice = value;

                //change the control background colour
                BackgroundColor = ColorMapper.GetColor(value);

                //recall method
                this.Refresh();
            }
        }

        #endregion Back color

        #region Box color

        /// <summary>
        /// Gets or sets the color of the surrounding box.
        /// </summary>
        [Category("NORLETEC System properties"),
        DefaultValue(BoxColorDefault)]
        public ItemKind BoxColorChoice
        {
            get
            {
                //return value
                return boxColorChoice;
            }

            set
            {
                //set the current value
                boxColorChoice = value;

                //recall method
                this.Refresh();
            }
        }

        #endregion Box color

        #region Box style

        /// <summary>
        /// Gets or sets the style of the surrounding box.
        /// </summary>
        [Category("NORLETEC System properties"),
         DefaultValue(BoxStyleDefault)]
        public LayoutFlags BoxStyle
        {
            get
            {
                //return value
                return boxStyle;
            }

            set
            {
                //set the current value
                boxStyle = value;

                //recall method
                this.Refresh();
            }
        }

        #endregion Box style

        #region Non-Functional

        /// <summary>
        /// Gets or sets the accessible description of the control used by accessibility client applications.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleNote
        {
            get
            {
                //get accessible description
                return AccessibleDescription;
            }

            set
            {
                //set the accessible description
                this.AccessibleDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the name of the instance of the control to accessibility client applications.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AccessibleLabel
        {
            get
            {
                //get accessiblename
                return AccessibleName;
            }

            set
            {
                //set the accessible name
                this.AccessibleName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the accessible role of the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleRole AccessibleRoleKind
        {
            get
            {
                //get accessible role
                return AccessibleRole;
            }

            set
            {
                //set the accessible role
                this.AccessibleRole = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color of the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BackgroundColor
        {
            get
            {
                //get the back color
                return base.BackColor;
            }

            set
            {
                //set the backcolor
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Gets the background image displayed in the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage => base.BackgroundImage;

        /// <summary>
        /// Gets or sets the background image layout in the current control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ImageLayout BackgroundImageLayout
        {
            get
            {
                //get the background Image layout
                return base.BackgroundImageLayout;
            }

            set
            {
                //set the background image layout
                base.BackgroundImageLayout = value;
            }
        }

        /// <summary>
        /// Gets or sets the cursor that is applicable for the mouse over the control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor MouseCursor
        {
            get
            {
                //get the cursor
                return base.Cursor;
            }

            set
            {
                //set the control cursor
                base.Cursor = value;
            }
        }

        /// <summary>
        /// Gets or sets the flat style appearance for the check box control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlatStyle FlatStyleMode
        {
            get
            {
                //return value
                return this.FlatStyle;
            }

            set
            {
                //set value
                this.FlatStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the font for the check box.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Font Font
        {
            get
            {
                //return value
                return base.Font;
            }

            set
            {
                //set value
                base.Font = value;

                //refresh
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of the check box.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                //return value
                return base.ForeColor;
            }

            set
            {
                //set value
                base.ForeColor = value;

                //refresh
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the image that is displayed on the check box control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image CheckImage
        {
            get
            {
                //return value
                return Image;
            }

            set
            {
                //set value
                this.Image = value;
            }
        }

        /// <summary>
        /// Gets or sets the image alignment on the check box control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContentAlignment ImageAlignment
        {
            get
            {
                //return value
                return ImageAlign;
            }

            set
            {
                //set value
                this.ImageAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the image list index value of the image displayed on the check box control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ImageSlot
        {
            get
            {
                //return value
                return this.ImageIndex;
            }

            set
            {
                //set value
                this.ImageIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets the key of the image that is displayed on the check box control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ImageName
        {
            get
            {
                //return text
                return this.ImageKey;
            }

            set
            {
                //set value
                this.ImageKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the image list that contains the image displayed on the check box control.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageList ImageSource
        {
            get
            {
                //return value
                return this.ImageList;
            }

            set
            {
                //set value
                this.ImageList = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the elements of the control are aligned to support right-to-left fonts.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RightToLeft TextDirection
        {
            get
            {
                //return value
                return base.RightToLeft;
            }

            set
            {
                //set value
                base.RightToLeft = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mnemonic appears on this control instance.
        /// </summary>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MnemonicEnabled
        {
            get
            {
                //return value
                return this.UseMnemonic;
            }

            set
            {
                //set value
                this.UseMnemonic = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control uses the wait cursor
        /// </summary>
        [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WaitCursorShown
        {
            get
            {
                //return value
                return this.UseWaitCursor;
            }

            set
            {
                //set value
                this.UseWaitCursor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text is rendered with GDI+ instead of GDI.
        /// </summary>
        [Browsable(false),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CompatibleTextRendering
        {
            get
            {
                //return value
                return this.UseCompatibleTextRendering;
            }

            set
            {
                //set value
                this.UseCompatibleTextRendering = value;
            }
        }
        #endregion Non-Functional
        #endregion Control properties

        #region Destructor

        /// <summary>
        /// Dispose method, restore resources.
        /// </summary>
        /// <param name="disposing">whether components should dispose.</param>
        protected override void Dispose(bool disposing)
        {
            //destrctor controls are remove
            if (disposing && (components != null))
            {
                //remove
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Destructor

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            //instace the objects for the components
            this.components = new Container();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion Component Designer generated code
    }
}
