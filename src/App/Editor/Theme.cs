using System;
using System.Drawing;
using App.Controls;

namespace App.Editor
{
    /// <summary>Colour roles of the program's theme.</summary>
    public enum ItemKind
    {
        Normal, Text, Foreground, Background, Border, Caption, Heading, Value, Highlight, Accent, Emphasis,
        Secondary, Status, Hint, Note, Info, Success, Warning, Error, Danger, Neutral, Plain, Standard, Gray,
        DarkText, Identifier, Editor, Panel, PanelBackground, ListBackground, InputBorder, WindowFrame,
        SelectedBackground, SelectedForeground, SelectedText, BLACK, WHITE, CYAN, GRASS2,
        eyg = Border, eyp = Background, ezf = Accent, ezn = Text,
    }

    /// <summary>Font sizes of the program's theme.</summary>
    public enum ProcessStep
    {
        Normal, Regular, Medium, Emphasis, Large, Display, MODERN_POSTER,
        eyg = Normal,
    }

    /// <summary>Glyphs of the icon font (see IconExtensions); the numbers index its glyph table.</summary>
    public enum StatusCode
    {
        None = 0, ChevronDown = 156, DropDown = ChevronDown, Reset = 772, Warning = 1034,
    }

    /// <summary>Maps the theme's colour roles to colours.</summary>
    public static class ColorMapper
    {
        public static Color GetColor(ItemKind kind)
        {
            switch (kind)
            {
                case ItemKind.Background: case ItemKind.Panel: case ItemKind.Editor: case ItemKind.WHITE:
                    return Color.White;
                case ItemKind.PanelBackground: case ItemKind.ListBackground: case ItemKind.WindowFrame:
                    return Color.WhiteSmoke;
                case ItemKind.Border: case ItemKind.InputBorder: case ItemKind.Gray: case ItemKind.Neutral:
                    return Color.Silver;
                case ItemKind.Caption: case ItemKind.Secondary: case ItemKind.Hint: case ItemKind.Note: case ItemKind.Status:
                    return Color.Gray;
                case ItemKind.Heading: case ItemKind.Accent: case ItemKind.Info: case ItemKind.Identifier:
                    return Color.SteelBlue;
                case ItemKind.Highlight: case ItemKind.Emphasis: case ItemKind.CYAN:
                    return Color.DodgerBlue;
                case ItemKind.SelectedBackground:
                    return Color.SteelBlue;
                case ItemKind.SelectedForeground: case ItemKind.SelectedText:
                    return Color.White;
                case ItemKind.Success: case ItemKind.GRASS2:
                    return Color.SeaGreen;
                case ItemKind.Warning:
                    return Color.DarkOrange;
                case ItemKind.Error: case ItemKind.Danger:
                    return Color.Firebrick;
                default:
                    return Color.FromArgb(48, 48, 48);
            }
        }

        public static SolidBrush GetBrush(ItemKind kind)
        {
            return new SolidBrush(GetColor(kind));
        }
    }

    /// <summary>Colours of the main window's page bar.</summary>
    public static class Theme
    {
        public static Color BarBackColor() => Color.FromArgb(45, 55, 72);
    }

    /// <summary>Colours and fonts of the labels and buttons on a dark bar.</summary>
    public static class LabelPalette
    {
        public static Color BackgroundColor() => Theme.BarBackColor();
        public static Color TextColor() => Color.Gainsboro;
        public static Color SelectedBackColor() => Color.SteelBlue;
        public static Color SelectedTextColor() => Color.White;
        public static Font DefaultFont() => FontFactory.GetFont(ProcessStep.Medium);
        public static Font CaptionFont() => FontFactory.GetFont(ProcessStep.Large);
    }

    /// <summary>Colours of the settings dialog and the splash window.</summary>
    public static class DialogTheme
    {
        public static class AppFonts
        {
            public static Font DefaultFont() => FontFactory.GetFont(ProcessStep.Normal);
        }

        public static class Palette
        {
            public static Color BackColor() => ColorMapper.GetColor(ItemKind.PanelBackground);
            public static Color ForeColor() => ColorMapper.GetColor(ItemKind.Text);
            public static Font MenuFont() => FontFactory.GetFont(ProcessStep.Medium);
            public static Color MenuBackColor() => Editor.LabelPalette.BackgroundColor();
            public static Color MenuForeColor() => Editor.LabelPalette.TextColor();
            public static Color SelectedForeColor() => Editor.LabelPalette.SelectedTextColor();
            public static Color SelectedBackColor() => Editor.LabelPalette.SelectedBackColor();
        }

        public static class LabelPalette
        {
            public static Font CaptionFont() => Editor.LabelPalette.CaptionFont();
            public static Color CaptionForeColor() => Editor.LabelPalette.TextColor();
            public static Color CaptionBackColor() => Editor.LabelPalette.BackgroundColor();
        }
    }

    /// <summary>The theme's menu and dialog fonts and colours, and its progress bar colour.</summary>
    public static class Fonts
    {
        public static class DefaultFonts
        {
            public static Font GetMenuFont() => FontFactory.GetFont(ProcessStep.Normal);

            public static Font GetDefaultFont() => FontFactory.GetFont(ProcessStep.Normal);

            public static Color GetForeColor() => ColorMapper.GetColor(ItemKind.Text);

            public static Color GetBackColor() => ColorMapper.GetColor(ItemKind.PanelBackground);
        }

        public static class ThemeColors
        {
            public static Color ProgressColor() => ColorMapper.GetColor(ItemKind.Highlight);
        }
    }

    /// <summary>System-like colours used by links and text boxes.</summary>
    public static class PaletteDefaults
    {
        public static Color InactiveCaption() => Color.Gray;

        public static Color Text() => ColorMapper.GetColor(ItemKind.Text);

        public static Color MenuHighlight() => Color.SteelBlue;
    }

    /// <summary>Lightens or darkens colours.</summary>
    public static class ColorMath
    {
        public static Color AdjustBrightness(Color color, int percent)
        {
            int Scale(int c) => Math.Max(0, Math.Min(255, c + c * percent / 100));
            return Color.FromArgb(color.A, Scale(color.R), Scale(color.G), Scale(color.B));
        }
    }

    /// <summary>The program's images: blank placeholders, the originals are not in the sources.</summary>
    public static class Icons
    {
        public static Image LogoIcon() => Placeholder(66, 24);
        public static Image SidePanelIcon() => Placeholder(24, 24);

        public static Bitmap Placeholder(int width, int height)
        {
            var image = new Bitmap(width, height);
            using (var g = Graphics.FromImage(image))
                g.Clear(Color.LightGray);
            return image;
        }
    }
}

namespace App.Controls
{
    using App.Editor;

    /// <summary>Which sides of a control get a border.</summary>
    [Flags]
    public enum LayoutFlags
    {
        None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, All = Left | Top | Right | Bottom, CENTER = 16,
        ezc = None,
    }

    /// <summary>The theme's fonts by size.</summary>
    public static class FontFactory
    {
        public static Font GetFont(ProcessStep size)
        {
            switch (size)
            {
                case ProcessStep.Medium: case ProcessStep.Emphasis: return new Font(FontFamily.GenericSansSerif, 11.25f);
                case ProcessStep.Large: return new Font(FontFamily.GenericSansSerif, 14.25f);
                case ProcessStep.Display: case ProcessStep.MODERN_POSTER: return new Font(FontFamily.GenericSansSerif, 20.25f);
                default: return new Font(FontFamily.GenericSansSerif, 9.75f);
            }
        }
    }

    /// <summary>Draws a control's border on the sides its flags name.</summary>
    public static class BorderPainter
    {
        public static void DrawBorder(Graphics g, Rectangle r, Color color, LayoutFlags sides)
        {
            using (var pen = new Pen(color))
            {
                if ((sides & LayoutFlags.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                if ((sides & LayoutFlags.Top) != 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
                if ((sides & LayoutFlags.Right) != 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                if ((sides & LayoutFlags.Bottom) != 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }
    }
}
