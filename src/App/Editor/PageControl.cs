using System.Windows.Forms;
using App.Interop;

namespace App.Editor
{
    /// <summary>
    /// A page of the main window or of the settings dialog. The window that shows it drives its life:
    /// ActivatePage when it is shown, CanClose and Close when another page takes its place or the window closes,
    /// Unload when the program ends. A page keeps its settings in the state file under its own section.
    /// </summary>
    public class PageControl : UserControl
    {
        public string TabText { get; set; }

        protected string SettingsSection => GetType().Name;

        public virtual bool CanActivate() => true;

        public bool CanClose() => CanCloseCore();

        public void ActivatePage()
        {
            SyncSettings(AppHost.PrimaryStateStore, false, SettingsSection);
            OnVisibilityChanged(true);
        }

        public void Close()
        {
            OnDeactivate();
            SaveSettings();
        }

        public void Unload() => OnUnload();

        public void SaveSettings() => SyncSettings(AppHost.PrimaryStateStore, true, SettingsSection);

        public void RefreshLayout() => OnRefresh();

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null) OnRefresh();
        }

        protected virtual bool CanCloseCore() => true;

        protected virtual void OnVisibilityChanged(bool visible) { }

        protected virtual void OnDeactivate() { }

        protected virtual void OnRefresh() { }

        protected virtual void OnUnload() { }

        protected virtual void SyncSettings(XmlSettingsStore store, bool write, string section) { }
    }

    /// <summary>A window of the program with its icon and font.</summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            Icon = AppHost.ApplicationIcon();
            Font = fx.AppFonts.dfb();
        }
    }
}
