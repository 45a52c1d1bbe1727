/*
 * Runs a settings window with a left menu, a header and one hosted page at a time. The constructor
 * gathers ten page buttons plus the about and options buttons into pageButtons and applies the
 * theme. OnLoad binds the ten page buttons to PageRegistry.Pages() through their Tag, and clicks
 * go through ShowPage, which swaps the hosted page and recolors the menu. The about button's Tag
 * holds an AboutDialog whose properties the Get/Set accessor methods read and write. The save link
 * runs setup and save on every registered page and closes with OK; any other close keeps the
 * Cancel set in the constructor.
 */
using App.Interop;
using App.Strings;
using App.Controls;
using App.Shell;
using App.Views;

namespace App.Editor
{
    public class MainForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Order matters: indices 0 to 9 are the page buttons and the last two are aboutButton and
        /// optionsButton, which OnLoad skips by stopping at Length - 2.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly System.Windows.Forms.Button[] pageButtons;

        private System.Windows.Forms.TableLayoutPanel layoutPanel;

        private System.Windows.Forms.Panel pageHost;

        private System.Windows.Forms.Panel menuPanel;

        private System.Windows.Forms.Button pageButton1;

        private System.Windows.Forms.Button pageButton10;

        private System.Windows.Forms.Button pageButton9;

        private System.Windows.Forms.Button pageButton8;

        private System.Windows.Forms.Button pageButton7;

        private System.Windows.Forms.Button pageButton6;

        private System.Windows.Forms.Button pageButton5;

        private System.Windows.Forms.Button pageButton4;

        private System.Windows.Forms.Button pageButton3;

        private System.Windows.Forms.Button pageButton2;

        private System.Windows.Forms.Button optionsButton;

        private System.Windows.Forms.Label titleLabel;

        private StyledLinkLabel saveLink;

        private System.Windows.Forms.Button aboutButton;

        private HoverPanel headerPanel;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal bool LogoutLinkVisible
        {
            // SettingsPage.OnRefresh drives this from its IsModified flag, so the save link only
            // shows while the owning page reports changes.
            get => saveLink.Visible;
            set
            {
                // Skips the assignment when nothing changes, so repeated refreshes do not touch
                // the control.
                if (saveLink.Visible == value) return;
                saveLink.Visible = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ExitButtonVisible
        {
            // The constructor first sets this from AppHost.IsSupported().
            get => optionsButton.Visible;
            set => optionsButton.Visible = value;
        }

        public System.Drawing.Image GetThumbnail()
        {
            // These accessors need aboutButton.Tag to hold the AboutDialog created in the
            // constructor; OnLoad never overwrites it because its loop stops before aboutButton.
            return ((AboutDialog)aboutButton.Tag).Logo;
        }

        public void SetThumbnail(System.Drawing.Image
            value)
        {
            ((AboutDialog)aboutButton.Tag).Logo = value;
        }

        public string GetCaption()
        {
            return ((AboutDialog)aboutButton.Tag).SupportNote;
        }

        public void SetThumbnail(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).SupportNote = value;
        }

        public string GetSubtitle()
        {
            return ((AboutDialog)aboutButton.Tag).WebsiteText;
        }

        public void SetSubtitle(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).WebsiteText = value;
        }

        public string GetFooter()
        {
            return ((AboutDialog)aboutButton.Tag).WebsiteUrl;
        }

        public void SetFooter(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).WebsiteUrl = value;
        }

        public string GetNote()
        {
            return ((AboutDialog)aboutButton.Tag).EmailText;
        }

        public void SetCaption(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).EmailText = value;
        }

        public string GetLabel()
        {
            return ((AboutDialog)aboutButton.Tag).MailAddress;
        }

        public void SetLabel(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).MailAddress = value;
        }

        public string GetCredit()
        {
            return ((AboutDialog)aboutButton.Tag).MailSubject;
        }

        public void SetCredit(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).MailSubject = value;
        }

        public string GetSource()
        {
            return ((AboutDialog)aboutButton.Tag).MailBody;
        }

        public void SetSource(string
            value)
        {
            ((AboutDialog)aboutButton.Tag).MailBody = value;
        }

        public PageControl GetActivePage()
        {
            // ShowPage clears pageHost before adding, so the page is the only child; returns null
            // while the host is empty.
            return (PageControl)(pageHost.Controls.Count != 0 ? pageHost.Controls[0] : null);
        }

        public void ShowPage(
            SettingsPage value)
        {
            // Reselecting the shown page is a no-op, so it is not closed and reactivated.
            if (value == GetActivePage()) return;
            // A page that refuses activation leaves the current page and button colors untouched.
            if (!value.CanActivate()) return;
            try
            {
                if (pageHost.Controls.Count != 0)
                {
                    var control = (PageControl)pageHost.Controls[0];
                    // The current page can veto the switch; returning here keeps it hosted and
                    // visible.
                    if (!control.CanClose())
                        return;
                    try
                    {
                        // Close failures are reported but do not stop the switch.
                        control.Close();
                    }
                    catch (System.Exception
                               exception)
                    {
                        ErrorReporter.Report(exception);
                    }

                    control.Visible = false;
                }

                pageHost.Controls.Clear();
                value.ActivatePage();
                value.Visible = true;
                value.Dock = System.Windows.Forms.DockStyle.Fill;
                // Owner lets the page's OnRefresh toggle this form's save link.
                value.Owner = this;
                pageHost.Controls.Clear();
                pageHost.Controls.Add(value);
                // The header shows the new page's title; a null PageTitle leaves the label empty.
                titleLabel.Text = value.PageTitle;
                // Compares each Tag with the new page, so exactly the button bound to it gets the
                // selected colors; this includes the about and options buttons, whose Tags are
                // pages too.
                foreach (var item in PageButtons())
                {
                    var flag = value == item.Tag;
                    item.BackColor = flag ? DialogTheme.Palette.SelectedBackColor() : DialogTheme.Palette.MenuBackColor();
                    item.ForeColor = flag ? DialogTheme.Palette.SelectedForeColor() : DialogTheme.Palette.MenuForeColor();
                }
            }
            catch (System.Exception
                       exception)
            {
                ErrorReporter.Report(exception);
            }
        }

        private System.ComponentModel.IContainer components = null;

        public MainForm2()
        {
            InitializeComponent();
            // Only OnSaveClick switches this to OK, so closing any other way reports Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Icon = AppHost.ApplicationIcon();
            Text = AppHost.AssemblyCustomText + StringTable.GetString396();
            Font = DialogTheme.AppFonts.DefaultFont();
            ForeColor = DialogTheme.Palette.ForeColor();
            BackColor = DialogTheme.Palette.BackColor();
            menuPanel.Font = DialogTheme.Palette.MenuFont();
            menuPanel.ForeColor = DialogTheme.Palette.MenuForeColor();
            menuPanel.BackColor = DialogTheme.Palette.MenuBackColor();
            // Built after InitializeComponent, because the fields are null until then.
            pageButtons = new System.Windows.Forms.Button[] { pageButton1, pageButton2, pageButton3, pageButton4, pageButton5, pageButton6, pageButton7, pageButton8, pageButton9, pageButton10, aboutButton, optionsButton };
            foreach (var button in PageButtons())
            {
                button.Font = DialogTheme.Palette.MenuFont();
                button.ForeColor = DialogTheme.Palette.MenuForeColor();
                button.BackColor = DialogTheme.Palette.MenuBackColor();
            }

            aboutButton.Text = StringTable.GetString397();
            // The about and options pages are created once here and reused for every visit, so
            // their state survives switching away.
            aboutButton.Tag = new AboutDialog();
            optionsButton.Text = StringTable.GetString398();
            optionsButton.Tag = new OptionsDialog();
            optionsButton.Visible = AppHost.IsSupported();
        }

        private System.Windows.Forms.Button[] PageButtons()
        {
            return pageButtons;
        }


        protected override void OnLoad(System.EventArgs
            e)
        {
            base.OnLoad(e);
            try
            {
                // With 12 buttons the loop covers indices 0 to 9; e.g. with 3 registered pages,
                // buttons 0 to 2 get pages and text while 3 to 9 get a null Tag and empty text and
                // are hidden.
                for (int counter = 0; counter < PageButtons().Length - 2; counter++)
                {
                    var button = PageButtons()[counter];
                    var section = counter > PageRegistry.Pages().Count - 1
                        ? null
                        : PageRegistry.Pages()[counter];

                    button.Tag = section;
                    button.Text = section?.TabText;
                    button.Visible = section != null;
                }

                // Opens the first registered page, or the about page when the registry is empty.
                if (PageButtons()[0].Tag != null) ShowPage((SettingsPage)PageButtons()[0].Tag);
                else ShowPage((SettingsPage)aboutButton.Tag);
                // Moves focus to saveLink, since every menu button has TabStop false.
                saveLink.Select();
            }
            catch (System.Exception
                       exception)
            {
                ErrorReporter.Report(exception);
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs
            e)
        {
            try
            {
                base.OnClosing(e);
                // The active page can cancel closing through CanClose, including the close from
                // OnSaveClick.
                if (GetActivePage() != null) e.Cancel = !GetActivePage().CanClose();
            }
            catch (System.Exception
                       exception)
            {
                ErrorReporter.Report(exception);
            }
        }

        protected override void OnClosed(System.EventArgs
            e)
        {
            try
            {
                base.OnClosed(e);
                // Closes the hosted page only after the form has closed; errors are reported.
                GetActivePage()?.Close();
            }
            catch (System.Exception
                       exception)
            {
                ErrorReporter.Report(exception);
            }
        }

        /// <summary>
        /// Pages are processed in registry order, with InvokeSetup before SaveSettings on each one;
        /// an exception stops the remaining pages and is reported. The finally block still sets OK
        /// and closes, and OnClosing can then keep the form open.
        /// </summary>
        private void OnSaveClick(object sender, System.EventArgs
            e)
        {
            try
            {
                try
                {
                    foreach (var section in PageRegistry.Pages())
                    {
                        section.InvokeSetup();
                        section.SaveSettings();
                    }
                }
                catch (System.Exception
                           exception)
                {
                    ErrorReporter.Report(exception);
                }
            }
            finally
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void OnPageButtonClick(object sender, System.EventArgs
            e)
        {
            try
            {
                // Hidden buttons never fire, so a click only comes from a button that OnLoad bound
                // to a page or from the about or options button.
                var page = (SettingsPage)((System.Windows.Forms.Button)sender).Tag;
                ShowPage(page);
            }
            catch (System.Exception
                       exception)
            {
                ErrorReporter.Report(exception);
            }
        }

        protected override void Dispose(bool
            disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Lays out a two-by-two table: menuPanel spans both rows of column 0, headerPanel holds
        /// the title and the hidden save link in row 0 of column 1, and pageHost fills row 1.
        /// pageButton1 sits at the top at y 24, with each following button 30 pixels lower; about
        /// and options dock to the bottom. The constructor later replaces these fonts and colors
        /// with the theme.
        /// </summary>
        private void InitializeComponent()
        {
            layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            pageHost = new System.Windows.Forms.Panel();
            menuPanel = new System.Windows.Forms.Panel();
            aboutButton = new System.Windows.Forms.Button();
            optionsButton = new System.Windows.Forms.Button();
            pageButton10 = new System.Windows.Forms.Button();
            pageButton9 = new System.Windows.Forms.Button();
            pageButton8 = new System.Windows.Forms.Button();
            pageButton7 = new System.Windows.Forms.Button();
            pageButton6 = new System.Windows.Forms.Button();
            pageButton5 = new System.Windows.Forms.Button();
            pageButton4 = new System.Windows.Forms.Button();
            pageButton3 = new System.Windows.Forms.Button();
            pageButton2 = new System.Windows.Forms.Button();
            pageButton1 = new System.Windows.Forms.Button();
            headerPanel = new HoverPanel();
            titleLabel = new System.Windows.Forms.Label();
            saveLink = new StyledLinkLabel();
            layoutPanel.SuspendLayout();
            menuPanel.SuspendLayout();
            headerPanel.SuspendLayout();
            SuspendLayout();
            //
            // layoutPanel
            //
            layoutPanel.ColumnCount = 2;
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,
                50F));
            layoutPanel.Controls.Add(pageHost, 1, 1);
            layoutPanel.Controls.Add(menuPanel, 0, 0);
            layoutPanel.Controls.Add(headerPanel, 1, 0);
            layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Name = StringTable.GetString329();
            layoutPanel.RowCount = 2;
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,
                50F));
            layoutPanel.Size = new System.Drawing.Size(784, 584);
            layoutPanel.TabIndex = 1;
            //
            // pageHost
            //
            pageHost.Dock = System.Windows.Forms.DockStyle.Fill;
            pageHost.Location = new System.Drawing.Point(208, 56);
            pageHost.Margin = new System.Windows.Forms.Padding(8);
            pageHost.Name = StringTable.GetString332();
            pageHost.Size = new System.Drawing.Size(568, 520);
            pageHost.TabIndex = 2;
            //
            // menuPanel
            //
            menuPanel.Controls.Add(aboutButton);
            menuPanel.Controls.Add(optionsButton);
            menuPanel.Controls.Add(pageButton10);
            menuPanel.Controls.Add(pageButton9);
            menuPanel.Controls.Add(pageButton8);
            menuPanel.Controls.Add(pageButton7);
            menuPanel.Controls.Add(pageButton6);
            menuPanel.Controls.Add(pageButton5);
            menuPanel.Controls.Add(pageButton4);
            menuPanel.Controls.Add(pageButton3);
            menuPanel.Controls.Add(pageButton2);
            menuPanel.Controls.Add(pageButton1);
            menuPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            menuPanel.Location = new System.Drawing.Point(0, 0);
            menuPanel.Margin = new System.Windows.Forms.Padding(0);
            menuPanel.Name = StringTable.GetString333();
            menuPanel.Padding = new System.Windows.Forms.Padding(16, 24, 1, 16);
            layoutPanel.SetRowSpan(menuPanel, 2);
            menuPanel.Size = new System.Drawing.Size(200, 584);
            menuPanel.TabIndex = 3;
            //
            // aboutButton
            //
            aboutButton.AutoSize = true;
            aboutButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            aboutButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            aboutButton.FlatAppearance.BorderSize = 0;
            aboutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            aboutButton.Location = new System.Drawing.Point(16, 508);
            aboutButton.Name = StringTable.GetString399();
            aboutButton.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            aboutButton.Size = new System.Drawing.Size(183, 30);
            aboutButton.TabIndex = 11;
            aboutButton.TabStop = false;
            aboutButton.Text = StringTable.GetString397();
            aboutButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            aboutButton.UseVisualStyleBackColor = false;
            aboutButton.Click += OnPageButtonClick;
            //
            // optionsButton
            //
            optionsButton.AutoSize = true;
            optionsButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            optionsButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            optionsButton.FlatAppearance.BorderSize = 0;
            optionsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            optionsButton.Location = new System.Drawing.Point(16, 538);
            optionsButton.Name = StringTable.GetString400();
            optionsButton.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            optionsButton.Size = new System.Drawing.Size(183, 30);
            optionsButton.TabIndex = 10;
            optionsButton.TabStop = false;
            optionsButton.Text = StringTable.GetString398();
            optionsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            optionsButton.UseVisualStyleBackColor = false;
            optionsButton.Click += OnPageButtonClick;
            //
            // pageButton10
            //
            pageButton10.AutoSize = true;
            pageButton10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton10.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton10.FlatAppearance.BorderSize = 0;
            pageButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton10.Location = new System.Drawing.Point(16, 294);
            pageButton10.Name = StringTable.GetString345();
            pageButton10.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton10.Size = new System.Drawing.Size(183, 30);
            pageButton10.TabIndex = 8;
            pageButton10.TabStop = false;
            pageButton10.Text = StringTable.GetString401();
            pageButton10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton10.UseVisualStyleBackColor = false;
            pageButton10.Click += OnPageButtonClick;
            //
            // pageButton9
            //
            pageButton9.AutoSize = true;
            pageButton9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton9.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton9.FlatAppearance.BorderSize = 0;
            pageButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton9.Location = new System.Drawing.Point(16, 264);
            pageButton9.Name = StringTable.GetString349();
            pageButton9.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton9.Size = new System.Drawing.Size(183, 30);
            pageButton9.TabIndex = 7;
            pageButton9.TabStop = false;
            pageButton9.Text = StringTable.GetString402();
            pageButton9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton9.UseVisualStyleBackColor = false;
            pageButton9.Click += OnPageButtonClick;
            //
            // pageButton8
            //
            pageButton8.AutoSize = true;
            pageButton8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton8.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton8.FlatAppearance.BorderSize = 0;
            pageButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton8.Location = new System.Drawing.Point(16, 234);
            pageButton8.Name = StringTable.GetString353();
            pageButton8.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton8.Size = new System.Drawing.Size(183, 30);
            pageButton8.TabIndex = 6;
            pageButton8.TabStop = false;
            pageButton8.Text = StringTable.GetString403();
            pageButton8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton8.UseVisualStyleBackColor = false;
            pageButton8.Click += OnPageButtonClick;
            //
            // pageButton7
            //
            pageButton7.AutoSize = true;
            pageButton7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton7.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton7.FlatAppearance.BorderSize = 0;
            pageButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton7.Location = new System.Drawing.Point(16, 204);
            pageButton7.Name = StringTable.GetString357();
            pageButton7.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton7.Size = new System.Drawing.Size(183, 30);
            pageButton7.TabIndex = 5;
            pageButton7.TabStop = false;
            pageButton7.Text = StringTable.GetString404();
            pageButton7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton7.UseVisualStyleBackColor = false;
            pageButton7.Click += OnPageButtonClick;
            //
            // pageButton6
            //
            pageButton6.AutoSize = true;
            pageButton6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton6.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton6.FlatAppearance.BorderSize = 0;
            pageButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton6.Location = new System.Drawing.Point(16, 174);
            pageButton6.Name = StringTable.GetString359();
            pageButton6.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton6.Size = new System.Drawing.Size(183, 30);
            pageButton6.TabIndex = 4;
            pageButton6.TabStop = false;
            pageButton6.Text = StringTable.GetString405();
            pageButton6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton6.UseVisualStyleBackColor = false;
            pageButton6.Click += OnPageButtonClick;
            //
            // pageButton5
            //
            pageButton5.AutoSize = true;
            pageButton5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton5.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton5.FlatAppearance.BorderSize = 0;
            pageButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton5.Location = new System.Drawing.Point(16, 144);
            pageButton5.Name = StringTable.GetString355();
            pageButton5.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton5.Size = new System.Drawing.Size(183, 30);
            pageButton5.TabIndex = 3;
            pageButton5.TabStop = false;
            pageButton5.Text = StringTable.GetString406();
            pageButton5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton5.UseVisualStyleBackColor = false;
            pageButton5.Click += OnPageButtonClick;
            //
            // pageButton4
            //
            pageButton4.AutoSize = true;
            pageButton4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton4.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton4.FlatAppearance.BorderSize = 0;
            pageButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton4.Location = new System.Drawing.Point(16, 114);
            pageButton4.Name = StringTable.GetString351();
            pageButton4.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton4.Size = new System.Drawing.Size(183, 30);
            pageButton4.TabIndex = 2;
            pageButton4.TabStop = false;
            pageButton4.Text = StringTable.GetString407();
            pageButton4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton4.UseVisualStyleBackColor = false;
            pageButton4.Click += OnPageButtonClick;
            //
            // pageButton3
            //
            pageButton3.AutoSize = true;
            pageButton3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton3.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton3.FlatAppearance.BorderSize = 0;
            pageButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton3.Location = new System.Drawing.Point(16, 84);
            pageButton3.Name = StringTable.GetString347();
            pageButton3.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton3.Size = new System.Drawing.Size(183, 30);
            pageButton3.TabIndex = 1;
            pageButton3.TabStop = false;
            pageButton3.Text = StringTable.GetString408();
            pageButton3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton3.UseVisualStyleBackColor = false;
            pageButton3.Click += OnPageButtonClick;
            //
            // pageButton2
            //
            pageButton2.AutoSize = true;
            pageButton2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton2.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton2.FlatAppearance.BorderSize = 0;
            pageButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton2.Location = new System.Drawing.Point(16, 54);
            pageButton2.Name = StringTable.GetString343();
            pageButton2.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton2.Size = new System.Drawing.Size(183, 30);
            pageButton2.TabIndex = 0;
            pageButton2.TabStop = false;
            pageButton2.Text = StringTable.GetString409();
            pageButton2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton2.UseVisualStyleBackColor = false;
            pageButton2.Click += OnPageButtonClick;
            //
            // pageButton1
            //
            pageButton1.AutoSize = true;
            pageButton1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pageButton1.Dock = System.Windows.Forms.DockStyle.Top;
            pageButton1.FlatAppearance.BorderSize = 0;
            pageButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            pageButton1.Location = new System.Drawing.Point(16, 24);
            pageButton1.Name = StringTable.GetString340();
            pageButton1.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            pageButton1.Size = new System.Drawing.Size(183, 30);
            pageButton1.TabIndex = 9;
            pageButton1.TabStop = false;
            pageButton1.Text = StringTable.GetString410();
            pageButton1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            pageButton1.UseVisualStyleBackColor = false;
            pageButton1.Click += OnPageButtonClick;
            //
            // headerPanel
            //
            headerPanel.Controls.Add(titleLabel);
            headerPanel.Controls.Add(saveLink);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            headerPanel.Location = new System.Drawing.Point(208, 0);
            headerPanel.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            headerPanel.Name = StringTable.GetString330();
            headerPanel.Size = new System.Drawing.Size(568, 48);
            headerPanel.TabIndex = 6;
            headerPanel.BorderKind = LayoutFlags.Bottom;
            //
            // titleLabel
            //
            titleLabel.AutoSize = true;
            titleLabel.Font = new System.Drawing.Font(StringTable.GetString294(), 14.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            titleLabel.ForeColor = System.Drawing.Color.SteelBlue;
            titleLabel.Location = new System.Drawing.Point(8, 11);
            titleLabel.Name = StringTable.GetString411();
            titleLabel.Size = new System.Drawing.Size(101, 25);
            titleLabel.TabIndex = 4;
            titleLabel.Text = StringTable.GetString362();
            //
            // saveLink
            //
            saveLink.Location = new System.Drawing.Point(448, 16);
            saveLink.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            saveLink.Name = StringTable.GetString412();
            saveLink.Size = new System.Drawing.Size(106, 20);
            saveLink.TabIndex = 5;
            saveLink.TabStop = true;
            saveLink.Text = StringTable.GetString413();
            saveLink.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            saveLink.Visible = false;
            saveLink.Click += OnSaveClick;
            //
            // MainForm2
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(784, 584);
            Controls.Add(layoutPanel);
            Font = new System.Drawing.Font(StringTable.GetString294(), 11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(800, 600);
            Name = StringTable.GetString414();
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringTable.GetString414();
            layoutPanel.ResumeLayout(false);
            menuPanel.ResumeLayout(false);
            menuPanel.PerformLayout();
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
