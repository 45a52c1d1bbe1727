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
            Font = fx.AppFonts.dfb();
            ForeColor = ColorMapper.GetColor(ItemKind.Foreground);
            BackColor = ColorMapper.GetColor(ItemKind.Background);
            titleLabel.Font = fx.LabelPalette.dgd();
            titleLabel.ForeColor = fx.LabelPalette.dgf();
            titleLabel.BackColor = fx.LabelPalette.dgh();
        }
    }
}
