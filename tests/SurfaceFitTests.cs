using System;
using System.Collections.Generic;
using System.Linq;
using App.Controls;
using App.Shell;
using Xunit;

namespace Tests
{
    public class SurfaceFitTests
    {
        private static double Surface(double x, double y) => 2 + 0.03 * x + 0.01 * y + 0.2 * Math.Sin(x / 10) * Math.Cos(y / 20);

        private static ColumnSet Points(double[] xs, double[] ys, Func<double, double> placeX)
        {
            return new ColumnSet(xs.SelectMany(x => ys.Select(y => new DataPoint(placeX(x), y, Surface(x, y)))).ToList());
        }

        [Fact]
        public void BuildModelChoosesAGridAndLambdaByCrossValidationAndInterpolatesTheSurface()
        {
            var data = Points(new[] { 2.0, 13, 24, 35, 46 }, new[] { 4.0, 22, 40, 58, 76, 94 }, x => x);
            var model = GridSmoother.BuildModel(data, 2);

            Assert.InRange(model.Rows(), 2, 11);
            Assert.InRange(model.Columns(), 2, 11);
            Assert.InRange(model.Lambda(), 1e-8, 1e-3);
            Assert.InRange(model.RSquared(), 0.95, 1.0);
            Assert.InRange(model.StandardError(), 0.0, 0.1);
            var xs = new List<double> { 5, 30, 50, 20 };
            var ys = new List<double> { 10, 50, 90, 30 };
            var values = model.Interpolate(xs, ys);
            for (int i = 0; i < xs.Count; i++)
                Assert.InRange(values[i], Surface(xs[i], ys[i]) - 0.1, Surface(xs[i], ys[i]) + 0.1);
        }

        [Fact]
        public void TheFitOfMirroredPointsIsTheMirroredSurface()
        {
            // the smoothing stencil is symmetric: points mirrored at x = 26.5 give the mirrored fit; points on the grid's
            // edges (x = 0 and 53, y = 100) take its last nodes
            double[] xs = { 0, 2, 9, 16, 24, 31, 38, 45, 51 }, ys = { 3, 15, 28, 41, 55, 68, 80, 92, 100 };
            var fit = new GridSmoother();
            fit.Fit(Points(xs, ys, x => x), 5, 5, 1e-3);
            var mirrored = new GridSmoother();
            mirrored.Fit(Points(xs, ys, x => 53 - x), 5, 5, 1e-3);

            var at = new List<double> { 5, 30, 50, 40, 53 };
            var heights = new List<double> { 10, 50, 90, 70, 100 };
            var values = fit.Interpolate(at, heights);
            var mirroredValues = mirrored.Interpolate(at.Select(x => 53 - x).ToList(), heights);
            for (int i = 0; i < at.Count; i++)
                Assert.Equal(values[i], mirroredValues[i], 9);
        }
    }
}
