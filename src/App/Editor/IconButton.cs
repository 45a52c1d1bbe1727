using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Interop;

namespace App.Editor
{
    /// <summary>A flat button that shows one glyph of the icon font and raises Click like a button.</summary>
    public class IconButton : UserControl
    {
        private StatusCode iconCode = StatusCode.None;
        private string glyph;
        private float iconSize = 9.75F;
        private FontStyle iconStyle = FontStyle.Regular;
        private ItemKind iconColor = ItemKind.Text;

        public IconButton()
        {
            SetStyle(ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The glyph shown.</summary>
        [Category("NORLETEC System properties"), DefaultValue(StatusCode.None)]
        public StatusCode IconCode
        {
            get { return iconCode; }
            set
            {
                iconCode = value;
                glyph = IconExtensions.ToCharacter(value);
                Invalidate();
            }
        }

        /// <summary>The glyph's size in points.</summary>
        [Category("NORLETEC System properties"), DefaultValue(9.75F)]
        public float IconSize
        {
            get { return iconSize; }
            set
            {
                iconSize = value;
                Invalidate();
            }
        }

        /// <summary>The glyph's font style.</summary>
        [Category("NORLETEC System properties"), DefaultValue(FontStyle.Regular)]
        public FontStyle IconStyle
        {
            get { return iconStyle; }
            set
            {
                iconStyle = value;
                Invalidate();
            }
        }

        /// <summary>The theme's colour of the glyph.</summary>
        [Category("NORLETEC System properties"), DefaultValue(ItemKind.Text)]
        public ItemKind IconColor
        {
            get { return iconColor; }
            set
            {
                iconColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                if (string.IsNullOrEmpty(glyph)) return;
                using (Font font = iconCode.ToFont(iconSize, iconStyle))
                using (var brush = new SolidBrush(ColorMapper.GetColor(iconColor)))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    e.Graphics.DrawString(glyph, font, brush, ClientRectangle, format);
            }
            catch (Exception ex)
            {
                ErrorReporter.Report(ex);
            }
        }
    }
}
