using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Interpolation;

namespace Allocation
{
    /// <summary>
    /// A curve through points (x, y) that ScenarioModel keeps per channel: Clear() forgets the points, AddPoint(x, y) adds one,
    /// PointCount() counts them, GetPoint(index, out x, out y) gives one back and ValueAt(x) is the curve's value at x, linear between
    /// the points and beyond them (MathNet.Numerics' linear spline), constant through a single point.
    /// </summary>
    public class CalculationEngine
    {
        private readonly List<double> xs = new List<double>();
        private readonly List<double> ys = new List<double>();

        public void Clear()
        {
            xs.Clear();
            ys.Clear();
        }

        public void AddPoint(double x, double y)
        {
            xs.Add(x);
            ys.Add(y);
        }

        public int PointCount() => xs.Count;

        public void GetPoint(int index, out double x, out double y)
        {
            x = xs[index];
            y = ys[index];
        }

        public double ValueAt(double x) => xs.Count == 1 ? ys[0] : LinearSpline.Interpolate(xs.ToArray(), ys.ToArray()).Interpolate(x);
    }
}
