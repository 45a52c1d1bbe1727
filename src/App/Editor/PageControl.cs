using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using App.Controls;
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

        /// <summary>Shows a message in the status line of the window that holds the page, and logs it.</summary>
        public void ShowInfo(string text) => ShowMessage(text, ItemKind.Info);

        public void ShowError(string text) => ShowMessage(text, ItemKind.Error);

        public void ShowWarning(string text) => ShowMessage(text, ItemKind.Warning);

        /// <summary>The main window that shows the page.</summary>
        public MainForm OwnerForm => (MainForm)FindForm();

        private void ShowMessage(string text, ItemKind kind)
        {
            ErrorReporter.Log(text);
            (FindForm() as MainForm)?.ShowStatus(text, ColorMapper.GetColor(kind));
        }

        /// <summary>The page's commands, which the main window's side panel shows.</summary>
        protected internal virtual void OnItemsUpdated(Collection<ToolbarItem> items) { }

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

    /// <summary>A command of a page: its text and what a click on it does.</summary>
    public class ToolbarItem
    {
        public string Text { get; private set; }

        public EventHandler<EventArgs> Click { get; private set; }

        public void SetText(string text) => Text = text;

        public void SetClickHandler(EventHandler<EventArgs> handler) => Click = handler;
    }

    /// <summary>
    /// A dialog window of the program: an optional header band, a status footer (ShowStatus, ShowError), its state
    /// kept in the state file (SaveState, read when it opens and written when it closes), OnStartup when it has
    /// opened, and UpdateState four times a second.
    /// </summary>
    public class BaseForm : Form
    {
        private readonly Label header = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(12, 0, 0, 0), TextAlign = System.Drawing.ContentAlignment.MiddleLeft, Visible = false };
        private readonly Label footer = new Label { Dock = DockStyle.Bottom, Height = 24, Padding = new Padding(8, 0, 0, 0), TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly Timer stateTimer = new Timer { Interval = 250 };
        private readonly Button noButton = new Button { Text = "No", Dock = DockStyle.Right, Visible = false, DialogResult = DialogResult.No };

        public BaseForm()
        {
            Icon = AppHost.ApplicationIcon();
            Font = DialogTheme.AppFonts.DefaultFont();
            header.Font = FontFactory.GetFont(ProcessStep.Large);
            header.BackColor = ColorMapper.GetColor(ItemKind.PanelBackground);
            header.ForeColor = ColorMapper.GetColor(ItemKind.Heading);
            Controls.Add(header);
            footer.Controls.Add(noButton);
            Controls.Add(footer);
            stateTimer.Tick += (sender, e) => UpdateState();
            HelpRequested += (sender, e) => ShowStatus(HelpText);
        }

        public bool ShowHeader { get; set; }

        public string HeaderText { get => header.Text; set => header.Text = value; }

        public bool ShowFooter { get; set; } = true;

        /// <summary>The help line that the caption's help button shows in the footer.</summary>
        public string HelpText { get; set; }

        public bool UseHelpButton
        {
            get => HelpButton;
            set => HelpButton = value;
        }

        /// <summary>Whether the footer has a No button, which closes the window with DialogResult.No.</summary>
        public bool UseNoButton
        {
            get => noButton.Visible;
            set => noButton.Visible = value;
        }

        public string StatusText => footer.Text;

        public void ShowStatus(string text) => SetFooter(text, ColorMapper.GetColor(ItemKind.Text));

        public void ShowError(string text) => SetFooter(text, ColorMapper.GetColor(ItemKind.Error));

        private void SetFooter(string text, System.Drawing.Color color)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(() => SetFooter(text, color)));
                return;
            }
            footer.Text = text;
            footer.ForeColor = color;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            header.Visible = ShowHeader;
            footer.Visible = ShowFooter;
            base.OnLoad(e);
            SaveState(AppHost.PrimaryStateStore, false, GetType().Name);
            stateTimer.Start();
            OnStartup();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            stateTimer.Stop();
            SaveState(AppHost.PrimaryStateStore, true, GetType().Name);
            base.OnFormClosed(e);
        }

        protected virtual void OnStartup() { }

        protected virtual void SaveState(XmlSettingsStore store, bool saving, string section) { }

        protected virtual void UpdateState() { }
    }
}
