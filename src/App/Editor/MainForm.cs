using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using App.Interop;

namespace App.Editor
{
    /// <summary>
    /// The program's main window: the page bar on top, the active page below it, a status line, and a side panel
    /// (the bar's right-hand button) with the active page's commands and the settings dialog.
    /// </summary>
    public class MainForm : Form
    {
        private readonly ItemSelectorBar bar = new ItemSelectorBar();
        private readonly Panel pageHost = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel sidePanel = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 200, Visible = false, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
        private readonly List<PageControl> pages = new List<PageControl>();
        private readonly Button settingsButton = new Button { Text = "Settings...", AutoSize = true, FlatStyle = FlatStyle.Flat };
        private readonly Label statusLabel = new Label { Dock = DockStyle.Bottom, Height = 24, Padding = new Padding(8, 0, 0, 0), TextAlign = ContentAlignment.MiddleLeft };

        public MainForm()
        {
            Text = AppHost.AssemblyCustomText;
            Icon = AppHost.ApplicationIcon();
            Font = DialogTheme.AppFonts.DefaultFont();
            ClientSize = new Size(1100, 700);
            StartPosition = FormStartPosition.CenterScreen;
            bar.Dock = DockStyle.Top;
            bar.Height = 41;
            bar.Controller = this;
            bar.Caption = AppHost.AssemblyProduct;
            settingsButton.Click += (sender, e) => ShowSettings();
            sidePanel.Controls.Add(settingsButton);
            Controls.Add(pageHost);
            Controls.Add(statusLabel);
            Controls.Add(sidePanel);
            Controls.Add(bar);
            AddPage(new App.Views.ConsoleForm());
            AddPage(new App.Views.ItemEditorForm());
            AddPage(new App.Views.ScriptEditorForm());
            AddPage(new App.Views.LoggerForm());
            AddPage(new App.Views.SamplingForm());
            AddPage(new App.Views.DocumentEditorForm());
            AddPage(new App.Views.SpecEditorForm());
        }

        public PageControl ActivePage => pageHost.Controls.Count != 0 ? (PageControl)pageHost.Controls[0] : null;

        public bool SidePanelVisible => sidePanel.Visible;

        public string StatusText => statusLabel.Text;

        public void ShowStatus(string text, Color color)
        {
            statusLabel.Text = text;
            statusLabel.ForeColor = color;
        }

        /// <summary>The side panel: the commands of the active page, then the settings dialog.</summary>
        private void ShowCommands(PageControl page)
        {
            sidePanel.Controls.Clear();
            var items = new System.Collections.ObjectModel.Collection<ToolbarItem>();
            page.OnItemsUpdated(items);
            foreach (var item in items)
            {
                var link = new LinkLabel { Text = item.Text, AutoSize = true };
                link.Click += (sender, e) => item.Click?.Invoke(sender, e);
                sidePanel.Controls.Add(link);
            }
            sidePanel.Controls.Add(settingsButton);
        }

        public void AddPage(PageControl page)
        {
            pages.Add(page);
            bar.AddItem(page);
        }

        public void ShowPage(PageControl page)
        {
            if (page == ActivePage || !page.CanActivate()) return;
            if (ActivePage != null)
            {
                if (!ActivePage.CanClose()) return;
                ActivePage.Close();
            }
            pageHost.Controls.Clear();
            page.Dock = DockStyle.Fill;
            pageHost.Controls.Add(page);
            page.ActivatePage();
            ShowCommands(page);
            bar.SelectItem(page);
        }

        /// <summary>Brings the window to the user's attention: restored and in front.</summary>
        public void RequestAttention()
        {
            EnsureVisible();
            Activate();
        }

        public void EnsureVisible()
        {
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            BringToFront();
        }

        public void ToggleSidePanel()
        {
            sidePanel.Visible = !sidePanel.Visible;
        }

        public DialogResult ShowSettings()
        {
            using (var dialog = new MainForm2())
                return dialog.ShowDialog(this);
        }

        /// <summary>Started with a script (script=PATH), the window opens on the script page, which runs it.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (ConfigStore.Default().Entry(App.Strings.StringTable.ScriptPathKey()).Values().Count != 0)
                ShowPage(pages.Find(page => page is App.Views.ScriptEditorForm));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (ActivePage != null && !ActivePage.CanClose()) e.Cancel = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ActivePage?.Close();
            foreach (var page in pages)
                page.Unload();
            base.OnFormClosed(e);
        }
    }
}
