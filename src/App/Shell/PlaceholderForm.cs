using App.Editor;

namespace App.Shell
{
    public partial class PlaceholderForm : BaseForm
    {
        public PlaceholderForm()
        {
            // Creates the components container that Dispose later releases, and sets the title.
            InitializeComponent();
        }
    }
}
