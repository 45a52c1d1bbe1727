using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace App.Views
{
    /// <summary>
    /// The logger's chart: six series of values over time, drawn with GDI+ (Mono has no DataVisualization). The first
    /// series is drawn bold; the second and third only while they are enabled.
    /// </summary>
    public class ChartPanel : Control
    {
        private const int MaxPoints = 3600;
        private static readonly Color[] SeriesColors = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Gray, Color.Firebrick, Color.MediumPurple };
        private readonly List<KeyValuePair<DateTime, double[]>> points = new List<KeyValuePair<DateTime, double[]>>();
        private readonly bool[] visible = { true, true, true, true, true, true };

        public ChartPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public void AddPoint(DateTime time, double first, double second, double third, double fourth, double fifth, double sixth)
        {
            points.Add(new KeyValuePair<DateTime, double[]>(time, new[] { first, second, third, fourth, fifth, sixth }));
            if (points.Count > MaxPoints) points.RemoveAt(0);
            Invalidate();
        }

        public void ClearPoints()
        {
            points.Clear();
            Invalidate();
        }

        public void SetSecondSeriesEnabled(bool enabled)
        {
            visible[1] = enabled;
            Invalidate();
        }

        public void SetThirdSeriesEnabled(bool enabled)
        {
            visible[2] = enabled;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var plot = new Rectangle(64, 10, Width - 76, Height - 40);
            if (plot.Width < 10 || plot.Height < 10) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawRectangle(Pens.Gray, plot);
            var shown = Enumerable.Range(0, visible.Length).Where(i => visible[i]).ToList();
            if (points.Count == 0 || shown.Count == 0) return;

            double min = points.Min(p => shown.Min(i => p.Value[i])), max = points.Max(p => shown.Max(i => p.Value[i]));
            if (max - min < 1e-9)
            {
                min -= 1;
                max += 1;
            }
            DateTime start = points[0].Key, end = points[points.Count - 1].Key;
            double seconds = Math.Max((end - start).TotalSeconds, 1);
            for (int k = 0; k <= 4; k++)
            {
                float y = plot.Bottom - plot.Height * k / 4f;
                g.DrawLine(Pens.Gainsboro, plot.Left + 1, y, plot.Right - 1, y);
                g.DrawString((min + (max - min) * k / 4).ToString("G4", CultureInfo.InvariantCulture), Font, Brushes.Black, 2, y - Font.Height / 2);
            }
            string last = end.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            g.DrawString(start.ToString("HH:mm:ss", CultureInfo.InvariantCulture), Font, Brushes.Black, plot.Left, plot.Bottom + 4);
            g.DrawString(last, Font, Brushes.Black, plot.Right - g.MeasureString(last, Font).Width, plot.Bottom + 4);

            foreach (int i in shown)
            {
                PointF[] line = points.Select(p => new PointF(plot.Left + (float)((p.Key - start).TotalSeconds / seconds * plot.Width),
                    plot.Bottom - (float)((p.Value[i] - min) / (max - min) * plot.Height))).ToArray();
                using (var pen = new Pen(SeriesColors[i], i == 0 ? 2f : 1f))
                {
                    if (line.Length > 1) g.DrawLines(pen, line);
                    else g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                }
            }
        }
    }
}
