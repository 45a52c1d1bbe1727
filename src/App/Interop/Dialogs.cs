using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Controls;
using App.Editor;

namespace App.Interop
{
    /// <summary>
    /// The base of the script dialogs: a title band, a label, a message and the dialog's own content, with its
    /// buttons at the bottom; made with abort, it also has an Abort button that stops the script.
    /// </summary>
    public class PromptDialog : Form
    {
        private readonly Label titleLabel = new Label { Dock = DockStyle.Top, Height = 36, Padding = new Padding(12, 0, 0, 0), TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label captionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24, Padding = new Padding(12, 4, 12, 0) };
        private readonly Label messageLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 60, Padding = new Padding(12, 4, 12, 0) };
        private readonly Label detailsLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40, Padding = new Padding(12, 0, 12, 0), Visible = false };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };

        protected PromptDialog(bool withAbort)
        {
            Text = AppHost.AssemblyTitle;
            Icon = AppHost.ApplicationIcon();
            Font = Fonts.DefaultFonts.GetDefaultFont();
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 220);
            titleLabel.Font = FontFactory.GetFont(ProcessStep.Large);
            titleLabel.ForeColor = ColorMapper.GetColor(ItemKind.Heading);
            Content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(12, 0, 12, 0) };
            Controls.Add(Content);
            Controls.Add(buttons);
            Controls.Add(detailsLabel);
            Controls.Add(messageLabel);
            Controls.Add(captionLabel);
            Controls.Add(titleLabel);
            if (withAbort) AddButton("Abort", DialogResult.Abort);
        }

        protected Panel Content { get; }

        protected Button AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, AutoSize = true };
            buttons.Controls.Add(button);
            return button;
        }

        public string Title
        {
            get => titleLabel.Text;
            set => titleLabel.Text = value ?? AppHost.AssemblyTitle;
        }

        public string Label { get => captionLabel.Text; set => captionLabel.Text = value; }

        public string Message { get => messageLabel.Text; set => messageLabel.Text = value; }

        public string Details
        {
            get => detailsLabel.Text;
            set
            {
                detailsLabel.Text = value;
                detailsLabel.Visible = !string.IsNullOrEmpty(value);
            }
        }

        public void SetHintBackColor(Color color)
        {
            titleLabel.BackColor = color;
            titleLabel.ForeColor = Color.White;
        }
    }

    /// <summary>A message with OK (and Abort).</summary>
    public class ConfirmDialog2 : PromptDialog
    {
        public ConfirmDialog2(bool withAbort) : base(withAbort) => AcceptButton = AddButton("OK", DialogResult.OK);
    }

    /// <summary>A question with Yes and No (and Abort).</summary>
    public class ConfirmDialog : PromptDialog
    {
        public ConfirmDialog(bool withAbort) : base(withAbort)
        {
            CancelButton = AddButton("No", DialogResult.No);
            AcceptButton = AddButton("Yes", DialogResult.Yes);
        }
    }

    /// <summary>A number with its unit, OK (and Abort).</summary>
    public class NumberDialog : PromptDialog
    {
        private readonly NumericUpDown number = new NumericUpDown { Maximum = uint.MaxValue, Width = 160, Location = new Point(12, 4) };
        private readonly Label unit = new Label { AutoSize = true, Location = new Point(180, 8) };

        public NumberDialog(bool withAbort) : base(withAbort)
        {
            Content.Controls.Add(number);
            Content.Controls.Add(unit);
            AcceptButton = AddButton("OK", DialogResult.OK);
        }

        public uint Value { get => (uint)number.Value; set => number.Value = value; }

        public string Unit { get => unit.Text; set => unit.Text = value; }
    }

    /// <summary>A choice from a list, OK (and Abort).</summary>
    public class ListDialog : PromptDialog
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        public ListDialog(bool withAbort) : base(withAbort)
        {
            ClientSize = new Size(420, 360);
            Content.Controls.Add(list);
            AcceptButton = AddButton("OK", DialogResult.OK);
            list.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; Close(); };
        }

        public List<object> Items
        {
            get => list.Items.Cast<object>().ToList();
            set
            {
                list.Items.Clear();
                list.Items.AddRange(value.ToArray());
                if (list.Items.Count != 0) list.SelectedIndex = 0;
            }
        }

        public int SelectedIndex { get => list.SelectedIndex; set => list.SelectedIndex = value; }
    }

    /// <summary>The recent scripts: OK takes the chosen one, Browse (Retry) asks for a file instead.</summary>
    public class RecentFilesForm : PromptDialog
    {
        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill };

        public RecentFilesForm() : base(false)
        {
            ClientSize = new Size(520, 360);
            Title = "Recent scripts";
            Content.Controls.Add(list);
            CancelButton = AddButton("Cancel", DialogResult.Cancel);
            AddButton("Browse...", DialogResult.Retry);
            AcceptButton = AddButton("OK", DialogResult.OK);
            list.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; Close(); };
        }

        public void Files(BoundedStringSet files)
        {
            list.Items.Clear();
            list.Items.AddRange(files.toArray());
            if (list.Items.Count != 0) list.SelectedIndex = 0;
        }

        public string SelectedFile() => (string)list.SelectedItem;
    }
}
