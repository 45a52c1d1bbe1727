/*
 * Builds a fixed, centred dialog with an icon, title, message, note and a row of up to four
 * buttons. Each button's Tag holds the DialogResult it returns. The constructor runs
 * InitializeComponent first and then overwrites the caption, icon, fonts, colours and button texts
 * set there, so that order must be kept. Only the OK and abort buttons end up visible; the other
 * two are hidden with a None result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using App.Strings;
using App.Interop;
using App.Editor;
namespace Configuration
{
    internal class InfoDialog : Form
    {
        private TableLayoutPanel mainLayout;
        private PictureBox iconPictureBox;
        private Label titleLabel;
        private Label messageLabel;
        private Label noteLabel;
        private TableLayoutPanel buttonLayout;
        private Button thirdButton;
        private Panel separatorPanel;
        private Button okButton;
        private Button secondButton;
        private Button abortButton;
        private System.ComponentModel.IContainer components = null;
        public InfoDialog()
        {
            InitializeComponent();
            Text = AppHost.AssemblyCustomText;
            Icon = AppHost.ApplicationIcon();
            Font = Fonts.DefaultFonts.GetDefaultFont();
            ForeColor = Fonts.DefaultFonts.GetForeColor();
            BackColor = Fonts.DefaultFonts.GetBackColor();
            // The array order differs from the grid: abort sits in column 0 on the left, while OK
            // sits in column 4 on the right.
            Button[] buttons = new Button[] { okButton, secondButton, thirdButton, abortButton };
            buttons[0].Text = StringTable.GetString452();
            buttons[0].Tag = DialogResult.OK;
            buttons[0].Visible = true;
            buttons[1].Text = null;
            buttons[1].Tag = DialogResult.None;
            buttons[1].Visible = false;
            buttons[2].Text = null;
            buttons[2].Tag = DialogResult.None;
            buttons[2].Visible = false;
            buttons[3].Text = StringTable.GetString430();
            buttons[3].Tag = DialogResult.Abort;
            buttons[3].Visible = true;
        }
        private void OnButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The clicked button's Tag becomes the result. If the Tag is not a DialogResult,
                // the cast throws and the error is reported, but finally still closes the form.
                DialogResult = (DialogResult)((Button)sender).Tag;
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
            finally
            {
                Close();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            mainLayout = new TableLayoutPanel();
            buttonLayout = new TableLayoutPanel();
            thirdButton = new Button();
            separatorPanel = new Panel();
            okButton = new Button();
            secondButton = new Button();
            abortButton = new Button();
            titleLabel = new Label();
            messageLabel = new Label();
            iconPictureBox = new PictureBox();
            noteLabel = new Label();
            mainLayout.SuspendLayout();
            buttonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iconPictureBox).BeginInit();
            SuspendLayout();
            mainLayout.AutoSize = true;
            mainLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainLayout.ColumnCount = 2;
            mainLayout.ColumnStyles.Add(new ColumnStyle());
            mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            mainLayout.Controls.Add(buttonLayout, 0, 3);
            mainLayout.Controls.Add(titleLabel, 1, 0);
            mainLayout.Controls.Add(messageLabel, 1, 1);
            mainLayout.Controls.Add(iconPictureBox, 0, 0);
            mainLayout.Controls.Add(noteLabel, 0, 2);
            mainLayout.Dock = DockStyle.Top;
            mainLayout.Location = new Point(0, 0);
            mainLayout.MaximumSize = new Size(484, 600);
            mainLayout.Name = StringTable.GetString329();
            mainLayout.Padding = new Padding(8);
            mainLayout.RowCount = 4;
            mainLayout.RowStyles.Add(new RowStyle());
            mainLayout.RowStyles.Add(new RowStyle());
            mainLayout.RowStyles.Add(new RowStyle());
            mainLayout.RowStyles.Add(new RowStyle());
            mainLayout.Size = new Size(484, 238);
            mainLayout.TabIndex = 4;
            buttonLayout.AutoSize = true;
            buttonLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonLayout.ColumnCount = 5;
            mainLayout.SetColumnSpan(buttonLayout, 2);
            buttonLayout.ColumnStyles.Add(new ColumnStyle());
            buttonLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            buttonLayout.ColumnStyles.Add(new ColumnStyle());
            buttonLayout.ColumnStyles.Add(new ColumnStyle());
            buttonLayout.ColumnStyles.Add(new ColumnStyle());
            buttonLayout.Controls.Add(thirdButton, 2, 1);
            buttonLayout.Controls.Add(separatorPanel, 0, 0);
            buttonLayout.Controls.Add(okButton, 4, 1);
            buttonLayout.Controls.Add(secondButton, 3, 1);
            buttonLayout.Controls.Add(abortButton, 0, 1);
            buttonLayout.Dock = DockStyle.Top;
            buttonLayout.Location = new Point(8, 175);
            buttonLayout.Margin = new Padding(0);
            buttonLayout.Name = StringTable.GetString438();
            buttonLayout.RowCount = 2;
            buttonLayout.RowStyles.Add(new RowStyle());
            buttonLayout.RowStyles.Add(new RowStyle());
            buttonLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            buttonLayout.Size = new Size(468, 55);
            buttonLayout.TabIndex = 5;
            thirdButton.AutoSize = true;
            thirdButton.Dock = DockStyle.Top;
            thirdButton.Font = new Font(StringTable.GetString294(), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            thirdButton.Location = new Point(143, 16);
            thirdButton.Margin = new Padding(5, 7, 5, 7);
            thirdButton.MinimumSize = new Size(100, 32);
            thirdButton.Name = StringTable.GetString347();
            thirdButton.Size = new Size(100, 32);
            thirdButton.TabIndex = 0;
            thirdButton.Text = StringTable.GetString439();
            thirdButton.UseVisualStyleBackColor = true;
            thirdButton.Click += OnButtonClick;
            separatorPanel.BackColor = Color.LightGray;
            buttonLayout.SetColumnSpan(separatorPanel, 5);
            separatorPanel.Dock = DockStyle.Top;
            separatorPanel.Location = new Point(3, 4);
            separatorPanel.Margin = new Padding(3, 4, 3, 4);
            separatorPanel.Name = StringTable.GetString440();
            separatorPanel.Size = new Size(462, 1);
            separatorPanel.TabIndex = 1;
            okButton.AutoSize = true;
            okButton.Dock = DockStyle.Top;
            okButton.Font = new Font(StringTable.GetString294(), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            okButton.Location = new Point(363, 16);
            okButton.Margin = new Padding(5, 7, 5, 7);
            okButton.MinimumSize = new Size(100, 32);
            okButton.Name = StringTable.GetString340();
            okButton.Size = new Size(100, 32);
            okButton.TabIndex = 0;
            okButton.Text = StringTable.GetString441();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OnButtonClick;
            secondButton.AutoSize = true;
            secondButton.Dock = DockStyle.Top;
            secondButton.Font = new Font(StringTable.GetString294(), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            secondButton.Location = new Point(253, 16);
            secondButton.Margin = new Padding(5, 7, 5, 7);
            secondButton.MinimumSize = new Size(100, 32);
            secondButton.Name = StringTable.GetString343();
            secondButton.Size = new Size(100, 32);
            secondButton.TabIndex = 0;
            secondButton.Text = StringTable.GetString442();
            secondButton.UseVisualStyleBackColor = true;
            secondButton.Click += OnButtonClick;
            abortButton.AutoSize = true;
            abortButton.Dock = DockStyle.Top;
            abortButton.Font = new Font(StringTable.GetString294(), 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            abortButton.Location = new Point(5, 16);
            abortButton.Margin = new Padding(5, 7, 5, 7);
            abortButton.MinimumSize = new Size(100, 32);
            abortButton.Name = StringTable.GetString351();
            abortButton.Size = new Size(100, 32);
            abortButton.TabIndex = 0;
            abortButton.Text = StringTable.GetString443();
            abortButton.UseVisualStyleBackColor = true;
            abortButton.Click += OnButtonClick;
            titleLabel.AutoSize = true;
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.Font = new Font(StringTable.GetString294(), 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            titleLabel.ForeColor = Color.SteelBlue;
            titleLabel.Location = new Point(78, 12);
            titleLabel.Margin = new Padding(2, 4, 2, 0);
            titleLabel.Name = StringTable.GetString361();
            titleLabel.Padding = new Padding(0, 8, 0, 16);
            titleLabel.Size = new Size(396, 49);
            titleLabel.TabIndex = 2;
            titleLabel.Text = StringTable.GetTitleText();
            messageLabel.AutoSize = true;
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.Font = new Font(StringTable.GetString294(), 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            messageLabel.Location = new Point(78, 71);
            messageLabel.Margin = new Padding(2, 10, 2, 24);
            messageLabel.Name = StringTable.GetString448();
            messageLabel.Size = new Size(396, 42);
            messageLabel.TabIndex = 3;
            messageLabel.Text = StringTable.GetMessageText();
            iconPictureBox.Image = (Image)ImageResources.GetBitmap06();
            iconPictureBox.Location = new Point(16, 16);
            iconPictureBox.Margin = new Padding(8, 8, 12, 0);
            iconPictureBox.Name = StringTable.GetString322();
            mainLayout.SetRowSpan(iconPictureBox, 2);
            iconPictureBox.Size = new Size(48, 48);
            iconPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            iconPictureBox.TabIndex = 1;
            iconPictureBox.TabStop = false;
            noteLabel.AutoSize = true;
            mainLayout.SetColumnSpan(noteLabel, 2);
            noteLabel.Dock = DockStyle.Fill;
            noteLabel.Font = new Font(StringTable.GetString294(), 10F);
            noteLabel.ForeColor = Color.Maroon;
            noteLabel.Location = new Point(11, 137);
            noteLabel.Name = StringTable.GetString445();
            noteLabel.Size = new Size(462, 38);
            noteLabel.TabIndex = 3;
            noteLabel.Text = StringTable.GetNoteText();
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            ClientSize = new Size(484, 261);
            ControlBox = false;
            Controls.Add(mainLayout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MaximumSize = new Size(500, 1200);
            MinimizeBox = false;
            MinimumSize = new Size(500, 100);
            Name = StringTable.GetDialogName();
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.GetDialogName();
            mainLayout.ResumeLayout(false);
            mainLayout.PerformLayout();
            buttonLayout.ResumeLayout(false);
            buttonLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iconPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
