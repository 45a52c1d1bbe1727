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

        protected override void OnVisibilityChanged(bool visible)
        {
            try
            {
                base.OnVisibilityChanged(visible);
                firstOptionCheckBox.Checked = ErrorReporter.Flags().IsEnabled();
                secondOptionCheckBox.Checked = ErrorReporter.Flags().IsVerbose();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        protected override void OnDeactivate()
        {
            try
            {
                base.OnDeactivate();
                ErrorReporter.Flags().IsEnabled(firstOptionCheckBox.Checked);
                ErrorReporter.Flags().IsVerbose(secondOptionCheckBox.Checked);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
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
                ErrorReporter.Report(ex);
            }
        }

        protected override void SyncSettings(XmlSettingsStore settings, bool value, string name)
        {
            base.SyncSettings(settings, value, name);
        }
    }
}
