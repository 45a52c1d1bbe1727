using System;
using App.Interop;
using App.Shell;

namespace App.Views
{

    public partial class OptionsDialog : SettingsPage
    {
        public OptionsDialog()
        {
            InitializeComponent();
            IsModified = true;
        }

        protected override void LoadSettings(bool visible)
        {
            try
            {
                base.OnVisibilityChanged(visible);
                firstOptionCheckBox.Checked = ErrorReporter.ayv().bce();
                secondOptionCheckBox.Checked = ErrorReporter.ayv().bcf();
            }
            catch (Exception ex)
            {
                ErrorReporter.ays(ex);
            }
        }

        protected override void SaveSettings2()
        {
            try
            {
                base.OnDeactivate();
                ErrorReporter.ayv().bce(firstOptionCheckBox.Checked);
                ErrorReporter.ayv().bcf(secondOptionCheckBox.Checked);
            }
            catch (Exception ex)
            {
                ErrorReporter.ays(ex);
            }
        }

        protected override void OnSetup()
        {
            try
            {
                base.OnSetup();
            }
            catch (Exception ex)
            {
                ErrorReporter.ays(ex);
            }
        }

        protected override void LoadSettings(XmlSettingsStore settings, bool value, string name)
        {
            base.SyncSettings(settings, value, name);
        }
    }
}
