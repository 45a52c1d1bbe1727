using System;
using System.Diagnostics;
using System.Windows.Forms;
using App.Controls;
using App.Editor;
using App.Interop;
using App.Shell;
using App.Strings;
using Configuration;

namespace App.Views
{
    public partial class AboutDialog : SettingsPage
    {
        public AboutDialog()
        {
            InitializeComponent();
            titleLabel.Text = AppHost.AssemblyTitle;
            productLabel.Text = AppHost.AssemblyProduct;
            versionLabel.Text = AppHost.AssemblyVersion;
            string datePart = DateFormatter.FormatDate(AppHost.ExecutableWriteTime()).Replace(StringTable.moq(), StringTable.GetString135());
            string timePart = DateFormatter.FormatTime(AppHost.ExecutableWriteTime()).Replace(StringTable.mop(), StringTable.okz());
            dateLabel.Text = datePart + StringTable.ola() + timePart;
            fileLabel.Text = AppHost.ExecutableFileName();
            directoryLabel.Text = AppHost.ExecutableDirectory();
        }

        private void OnWebsiteLinkClick(object sender, EventArgs e)
        {
            try
            {
                string url = WebsiteUrl;
                Process.Start(url);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnEmailLinkClick(object sender, EventArgs e)
        {
            try
            {
                string url = StringTable.olb() + MailAddress + StringTable.olc() + MailSubject + StringTable.old() + MailBody;
                Process.Start(url);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnPathDoubleClick(object sender, EventArgs e)
        {
            try
            {
                string path = AppHost.ExecutablePath;
                string arguments = StringTable.ole() + path + StringTable.GetString68();
                Process.Start(StringTable.GetString182(), arguments);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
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

    partial class AboutDialog
    {
        private System.Windows.Forms.PictureBox logoPictureBox;
        private StyledLabel2 websiteCaptionLabel;
        private StyledLabel2 emailCaptionLabel;
        private StyledLabel2 supportNoteLabel;
        private StyledLinkLabel emailLinkLabel;
        private StyledLinkLabel websiteLinkLabel;
        private StyledLabel2 titleLabel;
        private StyledLabel2 productCaptionLabel;
        private StyledLabel2 productLabel;
        private StyledLabel2 versionCaptionLabel;
        private StyledLabel2 versionLabel;
        private StyledLabel2 dateCaptionLabel;
        private StyledLabel2 dateLabel;
        private StyledLabel2 directoryCaptionLabel;
        private StyledLabel2 directoryLabel;
        private StyledLabel2 fileCaptionLabel;
        private StyledLabel2 fileLabel;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            websiteCaptionLabel = new StyledLabel2();
            emailCaptionLabel = new StyledLabel2();
            supportNoteLabel = new StyledLabel2();
            emailLinkLabel = new StyledLinkLabel();
            websiteLinkLabel = new StyledLinkLabel();
            logoPictureBox = new System.Windows.Forms.PictureBox();
            titleLabel = new StyledLabel2();
            productCaptionLabel = new StyledLabel2();
            productLabel = new StyledLabel2();
            versionCaptionLabel = new StyledLabel2();
            versionLabel = new StyledLabel2();
            dateCaptionLabel = new StyledLabel2();
            dateLabel = new StyledLabel2();
            directoryCaptionLabel = new StyledLabel2();
            directoryLabel = new StyledLabel2();
            fileCaptionLabel = new StyledLabel2();
            fileLabel = new StyledLabel2();

            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).BeginInit();
            SuspendLayout();

            websiteCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            websiteCaptionLabel.Location = new System.Drawing.Point(16, 400);
            websiteCaptionLabel.Name = StringTable.olf();
            websiteCaptionLabel.Size = new System.Drawing.Size(60, 24);
            websiteCaptionLabel.TabIndex = 2;
            websiteCaptionLabel.Text = StringTable.GetString341();
            websiteCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            websiteCaptionLabel.FontSize = ProcessStep.Normal;

            emailCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            emailCaptionLabel.Location = new System.Drawing.Point(16, 424);
            emailCaptionLabel.Name = StringTable.olg();
            emailCaptionLabel.Size = new System.Drawing.Size(60, 24);
            emailCaptionLabel.TabIndex = 2;
            emailCaptionLabel.Text = StringTable.olh();
            emailCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            emailCaptionLabel.FontSize = ProcessStep.Normal;

            supportNoteLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            supportNoteLabel.Location = new System.Drawing.Point(336, 352);
            supportNoteLabel.Name = StringTable.oli();
            supportNoteLabel.Size = new System.Drawing.Size(207, 80);
            supportNoteLabel.TabIndex = 4;
            supportNoteLabel.Text = StringTable.olj();
            supportNoteLabel.FontSize = ProcessStep.Normal;
            supportNoteLabel.ForeColorScheme = ItemKind.Value;

            emailLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            emailLinkLabel.AutoSize = true;
            emailLinkLabel.Location = new System.Drawing.Point(88, 426);
            emailLinkLabel.Name = StringTable.olk();
            emailLinkLabel.Size = new System.Drawing.Size(144, 20);
            emailLinkLabel.TabIndex = 5;
            emailLinkLabel.TabStop = true;
            emailLinkLabel.Text = StringTable.okw();
            emailLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            emailLinkLabel.FontSize = ProcessStep.Normal;
            emailLinkLabel.Click += OnEmailLinkClick;

            websiteLinkLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            websiteLinkLabel.AutoSize = true;
            websiteLinkLabel.Location = new System.Drawing.Point(88, 402);
            websiteLinkLabel.Name = StringTable.oll();
            websiteLinkLabel.Size = new System.Drawing.Size(140, 20);
            websiteLinkLabel.TabIndex = 6;
            websiteLinkLabel.TabStop = true;
            websiteLinkLabel.Text = StringTable.olm();
            websiteLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            websiteLinkLabel.FontSize = ProcessStep.Normal;
            websiteLinkLabel.Click += OnWebsiteLinkClick;

            logoPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            logoPictureBox.Image = ImageResources.LogoImage();
            logoPictureBox.Location = new System.Drawing.Point(16, 352);
            logoPictureBox.Margin = new Padding(2, 3, 2, 3);
            logoPictureBox.Name = StringTable.GetString363();
            logoPictureBox.Size = new System.Drawing.Size(224, 32);
            logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            logoPictureBox.TabIndex = 1;
            logoPictureBox.TabStop = false;

            titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            titleLabel.Location = new System.Drawing.Point(24, 24);
            titleLabel.Name = StringTable.oln();
            titleLabel.Size = new System.Drawing.Size(512, 25);
            titleLabel.TabIndex = 8;
            titleLabel.Text = StringTable.olo();
            titleLabel.FontSize = ProcessStep.Large;
            titleLabel.ForeColorScheme = ItemKind.Heading;

            productCaptionLabel.AutoSize = true;
            productCaptionLabel.Location = new System.Drawing.Point(24, 72);
            productCaptionLabel.Name = StringTable.olp();
            productCaptionLabel.Size = new System.Drawing.Size(60, 20);
            productCaptionLabel.TabIndex = 2;
            productCaptionLabel.Text = StringTable.olq();
            productCaptionLabel.FontSize = ProcessStep.Normal;

            productLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            productLabel.Location = new System.Drawing.Point(96, 72);
            productLabel.Name = StringTable.olr();
            productLabel.Size = new System.Drawing.Size(440, 20);
            productLabel.TabIndex = 8;
            productLabel.Text = StringTable.ols();
            productLabel.FontSize = ProcessStep.Normal;
            productLabel.ForeColorScheme = ItemKind.Value;

            versionCaptionLabel.AutoSize = true;
            versionCaptionLabel.Location = new System.Drawing.Point(24, 104);
            versionCaptionLabel.Name = StringTable.olt();
            versionCaptionLabel.Size = new System.Drawing.Size(57, 20);
            versionCaptionLabel.TabIndex = 2;
            versionCaptionLabel.Text = StringTable.olu();
            versionCaptionLabel.FontSize = ProcessStep.Normal;

            versionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            versionLabel.Location = new System.Drawing.Point(96, 104);
            versionLabel.Name = StringTable.olv();
            versionLabel.Size = new System.Drawing.Size(440, 20);
            versionLabel.TabIndex = 8;
            versionLabel.Text = StringTable.olw();
            versionLabel.FontSize = ProcessStep.Normal;
            versionLabel.ForeColorScheme = ItemKind.Value;

            dateCaptionLabel.AutoSize = true;
            dateCaptionLabel.Location = new System.Drawing.Point(24, 136);
            dateCaptionLabel.Name = StringTable.olx();
            dateCaptionLabel.Size = new System.Drawing.Size(41, 20);
            dateCaptionLabel.TabIndex = 2;
            dateCaptionLabel.Text = StringTable.oly();
            dateCaptionLabel.FontSize = ProcessStep.Normal;

            dateLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateLabel.Location = new System.Drawing.Point(96, 136);
            dateLabel.Name = StringTable.olz();
            dateLabel.Size = new System.Drawing.Size(440, 20);
            dateLabel.TabIndex = 8;
            dateLabel.Text = StringTable.oma();
            dateLabel.FontSize = ProcessStep.Normal;
            dateLabel.ForeColorScheme = ItemKind.Value;

            directoryCaptionLabel.AutoSize = true;
            directoryCaptionLabel.Location = new System.Drawing.Point(24, 216);
            directoryCaptionLabel.Name = StringTable.omb();
            directoryCaptionLabel.Size = new System.Drawing.Size(51, 20);
            directoryCaptionLabel.TabIndex = 2;
            directoryCaptionLabel.Text = StringTable.omc();
            directoryCaptionLabel.FontSize = ProcessStep.Normal;

            directoryLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            directoryLabel.AutoEllipsis = true;
            directoryLabel.Location = new System.Drawing.Point(96, 216);
            directoryLabel.Name = StringTable.omd();
            directoryLabel.Size = new System.Drawing.Size(440, 80);
            directoryLabel.TabIndex = 8;
            directoryLabel.Text = StringTable.nzj();
            directoryLabel.FontSize = ProcessStep.Normal;
            directoryLabel.ForeColorScheme = ItemKind.Value;
            directoryLabel.DoubleClick += OnPathDoubleClick;

            fileCaptionLabel.AutoSize = true;
            fileCaptionLabel.Location = new System.Drawing.Point(24, 192);
            fileCaptionLabel.Name = StringTable.ome();
            fileCaptionLabel.Size = new System.Drawing.Size(66, 20);
            fileCaptionLabel.TabIndex = 2;
            fileCaptionLabel.Text = StringTable.GetString240();
            fileCaptionLabel.FontSize = ProcessStep.Normal;

            fileLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            fileLabel.AutoEllipsis = true;
            fileLabel.Location = new System.Drawing.Point(96, 192);
            fileLabel.MinimumSize = new System.Drawing.Size(300, 0);
            fileLabel.Name = StringTable.omf();
            fileLabel.Size = new System.Drawing.Size(440, 20);
            fileLabel.TabIndex = 8;
            fileLabel.Text = StringTable.omg();
            fileLabel.FontSize = ProcessStep.Normal;
            fileLabel.ForeColorScheme = ItemKind.Value;
            fileLabel.DoubleClick += OnPathDoubleClick;

            Controls.Add(supportNoteLabel);
            Controls.Add(websiteLinkLabel);
            Controls.Add(fileLabel);
            Controls.Add(directoryLabel);
            Controls.Add(dateLabel);
            Controls.Add(logoPictureBox);
            Controls.Add(emailLinkLabel);
            Controls.Add(versionLabel);
            Controls.Add(websiteCaptionLabel);
            Controls.Add(productLabel);
            Controls.Add(emailCaptionLabel);
            Controls.Add(fileCaptionLabel);
            Controls.Add(titleLabel);
            Controls.Add(directoryCaptionLabel);
            Controls.Add(dateCaptionLabel);
            Controls.Add(versionCaptionLabel);
            Controls.Add(productCaptionLabel);
            Name = StringTable.omh();
            PageTitle = StringTable.GetString397();
            TabText = StringTable.GetString397();

            ((System.ComponentModel.ISupportInitialize)(logoPictureBox)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
