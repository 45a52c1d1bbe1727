using System.Windows.Forms;
using App.Strings;

namespace App.Shell
{

    partial class PlaceholderForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(800, 450);
            Text = StringTable.ndo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
