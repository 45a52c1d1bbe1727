using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Interpolation;

namespace Allocation
{
    /// <summary>
    /// A curve through points (x, y) that ScenarioModel keeps per channel: bdy() forgets the points, bdy(x, y) adds one,
    /// bdz() counts them, bdy(index, out x, out y) gives one back and bdy(x) is the curve's value at x, linear between
    /// the points and beyond them (MathNet.Numerics' linear spline), constant through a single point.
    /// </summary>
    public class CalculationEngine
    {
        private readonly List<double> xs = new List<double>();
        private readonly List<double> ys = new List<double>();

        public void bdy()
        {
            xs.Clear();
            ys.Clear();
        }

        public void bdy(double x, double y)
        {
            xs.Add(x);
            ys.Add(y);
        }

        public int bdz() => xs.Count;

        public void bdy(int index, out double x, out double y)
        {
            x = xs[index];
            y = ys[index];
        }

        public double bdy(double x) => xs.Count == 1 ? ys[0] : LinearSpline.Interpolate(xs.ToArray(), ys.ToArray()).Interpolate(x);
    }
}
