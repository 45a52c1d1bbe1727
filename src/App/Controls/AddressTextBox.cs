using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Editor;
using App.Interop;

namespace App.Controls
{
    /// <summary>A borderless text box inside a panel that draws the theme's border on the sides its LayoutOptions name.</summary>
    public class AddressTextBox : UserControl
    {
        private readonly TextBox textBox = new TextBox();
        private ProcessStep fontSize = ProcessStep.Normal;
        private ItemKind foreColorScheme = ItemKind.Text;
        private ItemKind? alternateKind;
        private ItemKind borderColorScheme = ItemKind.Border;
        private LayoutFlags layoutOptions = LayoutFlags.None;

        public AddressTextBox()
        {
            textBox.BorderStyle = BorderStyle.None;
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
            BackColor = ColorMapper.GetColor(ItemKind.Background);
            FontSize = ProcessStep.Normal;
            ForeColorScheme = ItemKind.Text;
        }

        protected override Padding DefaultPadding => new Padding(3);

        /// <summary>The text of the inner text box.</summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        /// <summary>Whether the user can edit the text.</summary>
        [Category("NORLETEC System properties"), DefaultValue(false)]
        public bool IsReadOnly
        {
            get { return textBox.ReadOnly; }
            set
            {
                textBox.ReadOnly = value;
                ApplyForeColor();
            }
        }

        /// <summary>The theme's font size of the text.</summary>
        [Category("NORLETEC System properties"), DefaultValue(ProcessStep.Normal)]
        public ProcessStep FontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                Font = FontFactory.GetFont(value);
                Refresh();
            }
        }

        /// <summary>The theme's colour of the text.</summary>
        [Category("NORLETEC System properties"), DefaultValue(ItemKind.Text)]
        public ItemKind ForeColorScheme
        {
            get { return foreColorScheme; }
            set
            {
                foreColorScheme = value;
                ApplyForeColor();
            }
        }

        /// <summary>The theme's colour of the text while the box is read-only (ForeColorScheme until set).</summary>
        [Category("NORLETEC System properties")]
        public ItemKind AlternateKind
        {
            get { return alternateKind ?? foreColorScheme; }
            set
            {
                alternateKind = value;
                ApplyForeColor();
            }
        }

        /// <summary>The theme's colour of the border.</summary>
        [Category("NORLETEC System properties"), DefaultValue(ItemKind.Border)]
        public ItemKind BorderColorScheme
        {
            get { return borderColorScheme; }
            set
            {
                borderColorScheme = value;
                Invalidate();
            }
        }

        /// <summary>The sides that get a border.</summary>
        [Category("NORLETEC System properties"), DefaultValue(LayoutFlags.None)]
        public LayoutFlags LayoutOptions
        {
            get { return layoutOptions; }
            set
            {
                layoutOptions = value;
                Invalidate();
            }
        }

        /// <summary>Calls the handler when the text changes.</summary>
        public void AddTextChangedHandler(EventHandler handler)
        {
            textBox.TextChanged += handler;
        }

        /// <summary>Calls the handler when a key is pressed in the text box.</summary>
        public void AttachHandler(KeyPressEventHandler handler)
        {
            textBox.KeyPress += handler;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            try
            {
                base.OnBackColorChanged(e);
                textBox.BackColor = BackColor;
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            try
            {
                base.OnForeColorChanged(e);
                textBox.ForeColor = ForeColor;
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);
                BorderPainter.DrawBorder(e.Graphics, ClientRectangle, ColorMapper.GetColor(borderColorScheme), layoutOptions);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            try
            {
                base.OnResize(e);
                Invalidate();
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }

        private void ApplyForeColor()
        {
            ForeColor = ColorMapper.GetColor(IsReadOnly ? AlternateKind : foreColorScheme);
        }
    }
}
