/*
 * A resizable dialog with a title strip above a borderless rich text box that fills the rest of
 * the form; it only builds these controls.
 */
namespace App.Editor
{
	public class TextViewDialog : System.Windows.Forms.Form
	{
		App.Controls.HoverPanel headerPanel;
		System.Windows.Forms.Label titleLabel;
		App.Controls.HoverPanel contentPanel;
		System.Windows.Forms.RichTextBox contentTextBox;
		System.ComponentModel.IContainer components = null;

		public TextViewDialog()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}
		void InitializeComponent()
		{
			headerPanel = new App.Controls.HoverPanel();
			titleLabel = new System.Windows.Forms.Label();
			contentPanel = new App.Controls.HoverPanel();
			contentTextBox = new System.Windows.Forms.RichTextBox();
			headerPanel.SuspendLayout();
			contentPanel.SuspendLayout();
			SuspendLayout();

			headerPanel.AutoSize = true;
			headerPanel.Controls.Add(titleLabel);
			headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			headerPanel.BorderKind = App.Controls.LayoutFlags.Bottom;
			headerPanel.Location = new System.Drawing.Point(0, 0);
			headerPanel.Name = App.Strings.StringTable.GetString330();
			headerPanel.Size = new System.Drawing.Size(784, 53);
			headerPanel.TabIndex = 0;

			titleLabel.AutoSize = true;
			titleLabel.Dock = System.Windows.Forms.DockStyle.Top;
			titleLabel.Font = new System.Drawing.Font(App.Strings.StringTable.GetString294(), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			titleLabel.ForeColor = System.Drawing.Color.SteelBlue;
			titleLabel.Location = new System.Drawing.Point(8, 8);
			titleLabel.Name = App.Strings.StringTable.GetString361();
			titleLabel.Padding = new System.Windows.Forms.Padding(8);
			titleLabel.Size = new System.Drawing.Size(65, 37);
			titleLabel.TabIndex = 0;
			titleLabel.Text = App.Strings.StringTable.GetString467();

			contentPanel.Controls.Add(contentTextBox);
			contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			contentPanel.Location = new System.Drawing.Point(0, 53);
			contentPanel.Name = App.Strings.StringTable.GetString468();
			contentPanel.Size = new System.Drawing.Size(784, 508);
			contentPanel.TabIndex = 1;

			contentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			contentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			contentTextBox.Location = new System.Drawing.Point(8, 8);
			contentTextBox.Name = App.Strings.StringTable.GetString462();
			contentTextBox.Size = new System.Drawing.Size(768, 492);
			contentTextBox.TabIndex = 0;
			contentTextBox.Text = App.Strings.StringTable.GetString67();

			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(784, 561);
			Controls.Add(contentPanel);
			Controls.Add(headerPanel);
			MinimumSize = new System.Drawing.Size(800, 600);
			Name = App.Strings.StringTable.GetString469();
			Text = App.Strings.StringTable.GetString469();
			headerPanel.ResumeLayout(false);
			headerPanel.PerformLayout();
			contentPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
