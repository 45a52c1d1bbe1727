/*
 * A modal text-entry dialog that keeps its OK button and text color in step with a regex check
 * while it is open. The constructor gives each of the four buttons its DialogResult in Tag and
 * subscribes to Application.Idle, and on every idle pass UpdateState reruns the check and
 * refreshes the length label. A button click copies that Tag into DialogResult and closes the
 * form. A typed delimiter key closes with OK only when the input matches. Dispose removes the Idle
 * handler.
 */
namespace App.Editor
{
	public class InputDialog : System.Windows.Forms.Form
	{
		System.Windows.Forms.TableLayoutPanel layoutTable;
		System.Windows.Forms.PictureBox iconBox;
		System.Windows.Forms.Label messageLabel;
		System.Windows.Forms.Label hintLabel;
		System.Windows.Forms.TableLayoutPanel buttonTable;
		System.Windows.Forms.Button thirdButton;
		System.Windows.Forms.Panel separatorPanel;
		System.Windows.Forms.Button okButton;
		System.Windows.Forms.Button secondButton;
		System.Windows.Forms.Button cancelButton;
		App.Controls.HoverPanel inputPanel;
		System.Windows.Forms.TextBox inputTextBox;
		System.Windows.Forms.Label lengthLabel;
		bool isWide = false;
		System.ComponentModel.IContainer components = null;

		public InputDialog(bool abortInsteadOfCancel = false, bool wide = false)
		{
			InitializeComponent();
			Text = App.Interop.AppHost.AssemblyCustomText;
			Icon = App.Interop.AppHost.ApplicationIcon();
			Font = Fonts.DefaultFonts.GetDefaultFont();
			ForeColor = ColorMapper.GetColor(ItemKind.Foreground);
			BackColor = ColorMapper.GetColor(ItemKind.Background);

			Message = string.Empty;
			Hint = string.Empty;
			isWide = wide;
			// The array order fixes each slot's role: index 0 is OK, 1 and 2 start hidden with
			// DialogResult.None, and 3 is Cancel or Abort.
			System.Windows.Forms.Button[] buttons = { okButton, secondButton, thirdButton, cancelButton };
			buttons[0].Text = App.Strings.StringTable.GetString428();
			buttons[0].Tag = System.Windows.Forms.DialogResult.OK;
			buttons[0].Visible = true;
			buttons[1].Text = null;
			buttons[1].Tag = System.Windows.Forms.DialogResult.None;
			buttons[1].Visible = false;
			buttons[2].Text = null;
			buttons[2].Tag = System.Windows.Forms.DialogResult.None;
			buttons[2].Visible = false;
			buttons[3].Text = abortInsteadOfCancel ? App.Strings.StringTable.GetString430() : App.Strings.StringTable.GetString429();
			buttons[3].Tag = abortInsteadOfCancel ? System.Windows.Forms.DialogResult.Abort : System.Windows.Forms.DialogResult.Cancel;
			buttons[3].Visible = true;


			// Application.Idle is a static event, so it keeps this form referenced until Dispose
			// removes the handler.
			System.Windows.Forms.Application.Idle += OnApplicationIdle;
			// Wide mode turns autosizing off and forces the width to 1000, raising MaximumSize
			// first because the designer caps it at 500.
			if (wide) { AutoSize = false; MaximumSize = new System.Drawing.Size(1000, MaximumSize.Height); Size = new System.Drawing.Size(1000, Height); layoutTable.AutoSize = false; inputPanel.PerformLayout(); }
		}
		void UpdateState()
		{
			// Runs on every idle pass, so the regex is evaluated repeatedly and not only when the
			// text changes.
			try { bool valid = IsInputValid(); okButton.Enabled = valid; inputTextBox.ForeColor = valid ? System.Drawing.Color.Black : System.Drawing.Color.Red; lengthLabel.Text = string.Format(App.Strings.StringTable.GetString461(), inputTextBox.TextLength); }
			catch (System.Exception e) { App.Interop.ErrorReporter.Report(e); }
		}
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			try { inputTextBox.Select(); inputTextBox.SelectionStart = inputTextBox.Text.Length; }
			catch (System.Exception ex) { App.Interop.ErrorReporter.Report(ex); }
		}
		void OnButtonClick(object sender, System.EventArgs e)
		{
			// Close sits in finally, so the dialog still closes if the sender or its Tag cannot be
			// cast.
			try { try { DialogResult = (System.Windows.Forms.DialogResult)((System.Windows.Forms.Button)sender).Tag; } catch (System.Exception ex) { App.Interop.ErrorReporter.Report(ex); } }
			finally { Close(); }
		}
		void OnInputKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Delimiter keys are always swallowed, so Tab or Enter never reach the multiline box;
			// with invalid input the dialog just stays open.
			try { if (IsDelimiter(e.KeyChar)) { e.Handled = true; if (IsInputValid()) { DialogResult = System.Windows.Forms.DialogResult.OK; Close(); } } }
			catch (System.Exception ex) { App.Interop.ErrorReporter.Report(ex); }
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing) { System.Windows.Forms.Application.Idle -= OnApplicationIdle; }
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}
		void InitializeComponent()
		{
			layoutTable = new System.Windows.Forms.TableLayoutPanel();
			inputPanel = new App.Controls.HoverPanel();
			inputTextBox = new System.Windows.Forms.TextBox();
			buttonTable = new System.Windows.Forms.TableLayoutPanel();
			thirdButton = new System.Windows.Forms.Button();
			separatorPanel = new System.Windows.Forms.Panel();
			okButton = new System.Windows.Forms.Button();
			secondButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			messageLabel = new System.Windows.Forms.Label();
			iconBox = new System.Windows.Forms.PictureBox();
			hintLabel = new System.Windows.Forms.Label();
			lengthLabel = new System.Windows.Forms.Label();
			layoutTable.SuspendLayout();
			inputPanel.SuspendLayout();
			buttonTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)iconBox).BeginInit();
			SuspendLayout();

			layoutTable.AutoSize = true;
			layoutTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			layoutTable.ColumnCount = 2;
			layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			layoutTable.Controls.Add(inputPanel, 1, 1);
			layoutTable.Controls.Add(buttonTable, 0, 4);
			layoutTable.Controls.Add(messageLabel, 1, 0);
			layoutTable.Controls.Add(iconBox, 0, 0);
			layoutTable.Controls.Add(hintLabel, 0, 3);
			layoutTable.Controls.Add(lengthLabel, 1, 2);
			layoutTable.Dock = System.Windows.Forms.DockStyle.Top;
			layoutTable.Location = new System.Drawing.Point(8, 8);
			layoutTable.Name = App.Strings.StringTable.GetString329();
			layoutTable.RowCount = 5;
			layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			layoutTable.Size = new System.Drawing.Size(468, 207);
			layoutTable.TabIndex = 4;

			inputPanel.AutoSize = true;
			inputPanel.Controls.Add(inputTextBox);
			inputPanel.Dock = System.Windows.Forms.DockStyle.Top;
			inputPanel.Location = new System.Drawing.Point(76, 56);
			inputPanel.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			inputPanel.Name = App.Strings.StringTable.GetString431();
			inputPanel.Size = new System.Drawing.Size(384, 44);
			inputPanel.TabIndex = 6;
			inputPanel.BaseColor = ItemKind.InputBorder;

			inputTextBox.AcceptsReturn = true;
			inputTextBox.AcceptsTab = true;
			inputTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			inputTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			inputTextBox.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			inputTextBox.Location = new System.Drawing.Point(8, 8);
			inputTextBox.Margin = new System.Windows.Forms.Padding(2);
			inputTextBox.Multiline = true;
			inputTextBox.Name = App.Strings.StringTable.GetString462();
			inputTextBox.Size = new System.Drawing.Size(368, 28);
			inputTextBox.TabIndex = 0;
			inputTextBox.Text = App.Strings.StringTable.GetString463();
			inputTextBox.KeyPress += OnInputKeyPress;

			buttonTable.AutoSize = true;
			buttonTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			buttonTable.ColumnCount = 5;
			layoutTable.SetColumnSpan(buttonTable, 2);
			buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			buttonTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			buttonTable.Controls.Add(thirdButton, 2, 1);
			buttonTable.Controls.Add(separatorPanel, 0, 0);
			buttonTable.Controls.Add(okButton, 4, 1);
			buttonTable.Controls.Add(secondButton, 3, 1);
			buttonTable.Controls.Add(cancelButton, 0, 1);
			buttonTable.Dock = System.Windows.Forms.DockStyle.Top;
			buttonTable.Location = new System.Drawing.Point(0, 152);
			buttonTable.Margin = new System.Windows.Forms.Padding(0);
			buttonTable.Name = App.Strings.StringTable.GetString438();
			buttonTable.RowCount = 2;
			buttonTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			buttonTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			buttonTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			buttonTable.Size = new System.Drawing.Size(468, 55);
			buttonTable.TabIndex = 5;

			thirdButton.AutoSize = true;
			thirdButton.Dock = System.Windows.Forms.DockStyle.Top;
			thirdButton.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			thirdButton.Location = new System.Drawing.Point(143, 16);
			thirdButton.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
			thirdButton.MinimumSize = new System.Drawing.Size(100, 32);
			thirdButton.Name = App.Strings.StringTable.GetString347();
			thirdButton.Size = new System.Drawing.Size(100, 32);
			thirdButton.TabIndex = 0;
			thirdButton.Text = App.Strings.StringTable.GetString439();
			thirdButton.UseVisualStyleBackColor = true;
			thirdButton.Click += OnButtonClick;

			separatorPanel.BackColor = System.Drawing.Color.LightGray;
			buttonTable.SetColumnSpan(separatorPanel, 5);
			separatorPanel.Dock = System.Windows.Forms.DockStyle.Top;
			separatorPanel.Location = new System.Drawing.Point(3, 4);
			separatorPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			separatorPanel.Name = App.Strings.StringTable.GetString440();
			separatorPanel.Size = new System.Drawing.Size(462, 1);
			separatorPanel.TabIndex = 1;

			okButton.AutoSize = true;
			okButton.Dock = System.Windows.Forms.DockStyle.Top;
			okButton.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			okButton.Location = new System.Drawing.Point(363, 16);
			okButton.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
			okButton.MinimumSize = new System.Drawing.Size(100, 32);
			okButton.Name = App.Strings.StringTable.GetString340();
			okButton.Size = new System.Drawing.Size(100, 32);
			okButton.TabIndex = 0;
			okButton.Text = App.Strings.StringTable.GetString441();
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += OnButtonClick;

			secondButton.AutoSize = true;
			secondButton.Dock = System.Windows.Forms.DockStyle.Top;
			secondButton.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			secondButton.Location = new System.Drawing.Point(253, 16);
			secondButton.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
			secondButton.MinimumSize = new System.Drawing.Size(100, 32);
			secondButton.Name = App.Strings.StringTable.GetString343();
			secondButton.Size = new System.Drawing.Size(100, 32);
			secondButton.TabIndex = 0;
			secondButton.Text = App.Strings.StringTable.GetString442();
			secondButton.UseVisualStyleBackColor = true;
			secondButton.Click += OnButtonClick;

			cancelButton.AutoSize = true;
			cancelButton.Dock = System.Windows.Forms.DockStyle.Top;
			cancelButton.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cancelButton.Location = new System.Drawing.Point(5, 16);
			cancelButton.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
			cancelButton.MinimumSize = new System.Drawing.Size(100, 32);
			cancelButton.Name = App.Strings.StringTable.GetString351();
			cancelButton.Size = new System.Drawing.Size(100, 32);
			cancelButton.TabIndex = 0;
			cancelButton.Text = App.Strings.StringTable.GetString443();
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += OnButtonClick;

			messageLabel.AutoSize = true;
			messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			messageLabel.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			messageLabel.ForeColor = System.Drawing.Color.SteelBlue;
			messageLabel.Location = new System.Drawing.Point(70, 4);
			messageLabel.Margin = new System.Windows.Forms.Padding(2, 4, 2, 0);
			messageLabel.Name = App.Strings.StringTable.GetString361();
			messageLabel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 16);
			messageLabel.Size = new System.Drawing.Size(396, 49);
			messageLabel.TabIndex = 2;
			messageLabel.Text = App.Strings.StringTable.GetString444();

			iconBox.Image = Configuration.ImageResources.GetBitmap06();
			iconBox.Location = new System.Drawing.Point(8, 8);
			iconBox.Margin = new System.Windows.Forms.Padding(8, 8, 12, 0);
			iconBox.Name = App.Strings.StringTable.GetString322();
			layoutTable.SetRowSpan(iconBox, 2);
			iconBox.Size = new System.Drawing.Size(48, 48);
			iconBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			iconBox.TabIndex = 1;
			iconBox.TabStop = false;

			hintLabel.AutoSize = true;
			layoutTable.SetColumnSpan(hintLabel, 2);
			hintLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			hintLabel.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 10F);
			hintLabel.ForeColor = System.Drawing.Color.Gray;
			hintLabel.Location = new System.Drawing.Point(3, 133);
			hintLabel.Name = App.Strings.StringTable.GetString445();
			hintLabel.Size = new System.Drawing.Size(462, 19);
			hintLabel.TabIndex = 3;
			hintLabel.Text = App.Strings.StringTable.GetString446();

			lengthLabel.AutoSize = true;
			lengthLabel.Dock = System.Windows.Forms.DockStyle.Top;
			lengthLabel.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lengthLabel.ForeColor = System.Drawing.Color.Gray;
			lengthLabel.Location = new System.Drawing.Point(76, 106);
			lengthLabel.Margin = new System.Windows.Forms.Padding(8, 3, 8, 12);
			lengthLabel.Name = App.Strings.StringTable.GetString464();
			lengthLabel.Size = new System.Drawing.Size(384, 15);
			lengthLabel.TabIndex = 7;
			lengthLabel.Text = App.Strings.StringTable.GetString465();
			lengthLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;

			AutoSize = false;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			BackColor = System.Drawing.Color.WhiteSmoke;
			ClientSize = new System.Drawing.Size(484, 261);
			ControlBox = false;
			Controls.Add(layoutTable);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MaximumSize = new System.Drawing.Size(500, 1200);
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(500, 100);
			Name = App.Strings.StringTable.GetString466();
			Padding = new System.Windows.Forms.Padding(8);
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = App.Strings.StringTable.GetString466();
			layoutTable.ResumeLayout(false);
			layoutTable.PerformLayout();
			inputPanel.ResumeLayout(false);
			inputPanel.PerformLayout();
			buttonTable.ResumeLayout(false);
			buttonTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)iconBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public string Message
		{
			get { return messageLabel.Text; }
			set { messageLabel.Text = value; }
		}

		public string Input
		{
			get { return inputTextBox.Text; }
			set { inputTextBox.Text = value; }
		}

		public string Hint
		{
			get { return hintLabel.Text; }
			set { hintLabel.Text = value; }
		}

		string validationPattern = string.Empty;
		public string ValidationPattern { get { return validationPattern; } set { validationPattern = value; } }
		bool IsInputValid()
		{
			// A null or empty pattern accepts any input, including an empty string.
			if (string.IsNullOrEmpty(ValidationPattern)) { return true; }
			return System.Text.RegularExpressions.Regex.IsMatch(Input, ValidationPattern);
		}

		char[] delimiters = { '\t', '\r' };
		public char[] Delimiters { get { return delimiters; } set { delimiters = value; } }
		bool IsDelimiter(char keyChar)
		{
			// A null delimiter set turns off closing by key press.
			if (Delimiters == null) { return false; }
			foreach (char delimiter in Delimiters) { if (delimiter == keyChar) { return true; } }
			return false;
		}
		void OnApplicationIdle(object sender, System.EventArgs e) { UpdateState(); }
	}
}
