using System.Windows.Forms;
using App.Interop;

namespace App.Editor
{
    public partial class SplashForm : Form
    {

        public SplashForm()
        {
            InitializeComponent();
            Text = AppHost.AssemblyCustomText;
            Icon = AppHost.ApplicationIcon();
            Font = DialogTheme.AppFonts.DefaultFont();
            ForeColor = ColorMapper.GetColor(ItemKind.Foreground);
            BackColor = ColorMapper.GetColor(ItemKind.Background);
            titleLabel.Font = DialogTheme.LabelPalette.CaptionFont();
            titleLabel.ForeColor = DialogTheme.LabelPalette.CaptionForeColor();
            titleLabel.BackColor = DialogTheme.LabelPalette.CaptionBackColor();
        }
    }
}
