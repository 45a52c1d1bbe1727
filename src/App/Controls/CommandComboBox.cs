using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Interop;

namespace App.Controls
{
    /// <summary>A HoverPanel hosting a combo box of commands or files that draws its own items.</summary>
    public class CommandComboBox : HoverPanel
    {
        private readonly ComboBox combo = new ComboBox();

        public CommandComboBox()
        {
            combo.Dock = DockStyle.Fill;
            combo.MeasureItem += OnMeasureItem;
            combo.DrawItem += OnDrawItem;
            Controls.Add(combo);
        }

        /// <summary>The combo box's list; null clears it.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] Items
        {
            get { return combo.Items.Cast<object>().Select(item => Convert.ToString(item)).ToArray(); }
            set
            {
                combo.Items.Clear();
                if (value != null) combo.Items.AddRange(value);
            }
        }

        /// <summary>The combo box's text.</summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return combo.Text; }
            set { combo.Text = value; }
        }

        public ComboBoxStyle DropDownStyle
        {
            get { return combo.DropDownStyle; }
            set { combo.DropDownStyle = value; }
        }

        public DrawMode ItemDrawMode
        {
            get { return combo.DrawMode; }
            set { combo.DrawMode = value; }
        }

        public int DropDownHeight
        {
            get { return combo.DropDownHeight; }
            set { combo.DropDownHeight = value; }
        }

        public int DropDownWidth
        {
            get { return combo.DropDownWidth; }
            set { combo.DropDownWidth = value; }
        }

        public string DisplayMember
        {
            get { return combo.DisplayMember; }
            set { combo.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return combo.ValueMember; }
            set { combo.ValueMember = value; }
        }

        /// <summary>Calls the handler when a key is pressed in the combo box.</summary>
        public void AddKeyPressHandler(KeyPressEventHandler handler)
        {
            combo.KeyPress += handler;
        }

        /// <summary>Selecting the panel focuses its combo box.</summary>
        protected override void Select(bool directed, bool forward)
        {
            combo.Select();
        }

        private void OnMeasureItem(object sender, MeasureItemEventArgs e)
        {
            try
            {
                e.ItemHeight = combo.Font.Height + 4;
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();
                if (e.Index >= 0)
                    TextRenderer.DrawText(e.Graphics, combo.GetItemText(combo.Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                e.DrawFocusRectangle();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }
    }
}
