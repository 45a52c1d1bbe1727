namespace App.Shell
{
    using App.Strings;
    using App.Controls;
    using MathNet.Numerics.LinearAlgebra;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    public class GridSmoother : MatrixFactory
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int rows;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int columns;
        private Vector<double> rowNodes;
        private Vector<double> columnNodes;
        private Vector<double> coefficients;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double lambda;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double rSquared;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double standardError;

        public override string ToString()
        {
            string str = string.Empty;
            string newLine = Environment.NewLine;
            str = str + string.Format(StringTable.nfm(), this.coefficients, newLine);
            str = str + string.Format(StringTable.nfn(), this.Rows(), newLine);
            str = str + string.Format(StringTable.nfo(), this.Columns(), newLine);
            str = str + string.Format(StringTable.nfp(), this.Lambda(), newLine);
            str = str + string.Format(StringTable.nfq(), this.RSquared(), newLine);
            return (str + string.Format(StringTable.nfr(), this.StandardError(), newLine));
        }

        public void Fit(ColumnSet A, int nodeCountV, int nodeCountU, double p)
        {
            ScaleFactors scales = new ScaleFactors
            {
                RowScale = 53.0 / (nodeCountV - 1),
                ColumnScale = 100.0 / (nodeCountU - 1)
            };
            Vector<double> rowCoordinates = MatrixFactory.VectorBuilder().Dense(nodeCountV, new Func<int, double>(scales.RowCoordinate));
            Vector<double> columnCoordinates = MatrixFactory.VectorBuilder().Dense(nodeCountU, new Func<int, double>(scales.ColumnCoordinate));
            this.rowNodes = rowCoordinates;
            this.columnNodes = columnCoordinates;
            Vector<double> B = MatrixFactory.VectorBuilder().DenseOfEnumerable(A.Weights());
            Matrix<double> X = MatrixFactory.BuildInterpolationMatrix(A.Xs(), A.Ys(), nodeCountV, nodeCountU);
            Matrix<double> M = MatrixFactory.BuildStencilMatrix(nodeCountV, nodeCountU);
            Matrix<double> left = X.TransposeThisAndMultiply(X);
            Vector<double> right = X.TransposeThisAndMultiply(B);
            Vector<double> solution = M.Multiply(p).Add(left).Solve(right);
            this.Lambda(p);
            this.Rows(nodeCountV);
            this.Columns(nodeCountU);
            this.coefficients = solution;
        }

        private static ColumnSet Shuffle(ColumnSet AData)
        {
            double[][] data = AData.ToJagged();
            Random random = new Random(0);
            for (int i = 0; i < data.Length; i++)
            {
                int swapIndex = random.Next(i, data.Length);
                double[] row = data[swapIndex];
                data[swapIndex] = data[i];
                data[i] = row;
            }
            return new ColumnSet(data);
        }

        private static ColumnSet TrainingFold(ColumnSet AData, int[][] Boundaries, int fold)
        {
            double[][] array = AData.ToJagged();
            int length = array.Length - (((Boundaries[fold][1] - Boundaries[fold][0]) + 1));
            double[][] ADataTraining = new double[length][];
            int count = 0;
            int index = 0;
            while (count < ADataTraining.Length)
            {
                if ((index < Boundaries[fold][0]) || (index > Boundaries[fold][1]))
                {
                    ADataTraining[count] = array[index];
                    count++;
                }
                index++;
            }
            return new ColumnSet(ADataTraining);
        }

        private static ColumnSet ValidationFold(ColumnSet AData, int[][] Boundaries, int fold)
        {
            double[][] array = AData.ToJagged();
            int length = ((Boundaries[fold][1] - Boundaries[fold][0]) + 1);
            double[][] ADataValidation = new double[length][];
            int index = Boundaries[fold][0];
            for (int i = 0; i < ADataValidation.Length; i++)
            {
                ADataValidation[i] = array[index];
                index++;
            }
            return new ColumnSet(ADataValidation);
        }

        private static int[][] FoldBoundaries(int count, int folds)
        {
            int foldSize = count / folds;
            int[][] boundaries = new int[folds][];
            for (int i = 0; i < boundaries.Length; i++)
            {
                boundaries[i] = new int[] { 0, 0 };
            }
            for (int j = 0; j < folds; j++)
            {
                int first = j * foldSize;
                int last = (((j + 1)) * foldSize) - 1;
                boundaries[j][0] = first;
                boundaries[j][1] = last;
            }
            boundaries[folds - 1][1] = boundaries[folds - 1][1] + (count % folds);
            return boundaries;
        }

        public static double CrossValidationError(ColumnSet AData, int[][] Boundaries, int kRuns, int k, double pk)
        {
            List<double> foldErrors = new List<double>();
            for (int i = 0; i < Boundaries.GetLength(0); i++)
            {
                ColumnSet validation = ValidationFold(AData, Boundaries, i);
                ColumnSet training = TrainingFold(AData, Boundaries, i);
                GridSmoother smoother = new GridSmoother();
                smoother.Fit(training, kRuns, k, pk);
                Matrix<double> X = MatrixFactory.BuildInterpolationMatrix(validation.Xs(), validation.Ys(), kRuns, k);
                Vector<double> B = MatrixFactory.VectorBuilder().DenseOfEnumerable(validation.Weights());
                Vector<double> residuals = X.Multiply(smoother.coefficients) - B;
                foldErrors.Add(residuals.PointwisePower(2.0).Sum());
            }
            return foldErrors.Average();
        }

        public static Tuple<double, double> FindOptimalLambda(ColumnSet AData, int[][] Boundaries, int kRuns, int k)
        {
            List<double> lambdas = new List<double>();
            double exponent = 8.0;
            List<double> errors = new List<double>();
            for (int i = 0; i < 11; i++)
            {
                lambdas.Add(Math.Pow(10.0, -1.0 * exponent));
                exponent -= 0.5;
                errors.Add(CrossValidationError(AData, Boundaries, kRuns, k, lambdas[i]));
            }
            double minError = errors.Min();
            double bestLambda = lambdas[errors.IndexOf(minError)];
            return new Tuple<double, double>(bestLambda, minError);
        }

        public static GridSmoother BuildModel(ColumnSet AData, int K)
        {
            int kRuns = 2;
            int k = 2;
            double[,] lambdas = new double[10, 10];
            double[,] errors = new double[10, 10];
            ColumnSet shuffled = Shuffle(AData);
            int[][] Boundaries = FoldBoundaries(shuffled.Count(), K);
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    Tuple<double, double> optimum = FindOptimalLambda(shuffled, Boundaries, kRuns, k);
                    lambdas[i, j] = optimum.Item1;
                    errors[i, j] = optimum.Item2;
                    k++;
                }
                kRuns++;
                k = 2;
            }
            Tuple<int, int, double> minimum = FindMinimum(errors);
            int nodeCountU = minimum.Item1 + 2;
            int nodeCountV = minimum.Item2 + 2;
            double sumOfSquaredErrors = minimum.Item3 * Boundaries.Length;
            double p = lambdas[minimum.Item1, minimum.Item2];
            GridSmoother smoother = new GridSmoother();
            smoother.Fit(AData, nodeCountU, nodeCountV, p);
            Vector<double> weights = MatrixFactory.VectorBuilder().DenseOfEnumerable(AData.Weights());
            double totalSumOfSquares = weights.Subtract(weights.Average()).PointwisePower(2.0).Sum();
            smoother.RSquared(1.0 - (sumOfSquaredErrors / totalSumOfSquares));
            smoother.StandardError(Math.Sqrt(sumOfSquaredErrors / (AData.Count() - smoother.coefficients.Count - 1)));
            return smoother;
        }

        public static Tuple<int, int, double> FindMinimum(double[,] estimates)
        {
            double min = double.PositiveInfinity;
            int row = -1;
            int column = -1;
            for (int i = estimates.GetLength(0) - 1; i >= 0; i--)
            {
                for (int j = estimates.GetLength(1) - 1; j >= 0; j--)
                {
                    double estimate = estimates[i, j];
                    if (estimate <= min)
                    {
                        row = i;
                        column = j;
                        min = estimate;
                    }
                }
            }
            return new Tuple<int, int, double>(row, column, min);
        }

        public List<double> Interpolate(List<double> xs, List<double> ys)
        {
            Matrix<double> X = MatrixFactory.BuildInterpolationMatrix(xs, ys, this.Rows(), this.Columns());
            Vector<double> vector = X.Multiply(this.coefficients);
            return vector.ToList();
        }

        public int Rows() => 
            this.rows;

        public void Rows(int value)
        {
            this.rows = value;
        }

        public int Columns() => 
            this.columns;

        public void Columns(int value)
        {
            this.columns = value;
        }

        public double Lambda() => 
            this.lambda;

        public void Lambda(double value)
        {
            this.lambda = value;
        }

        public double RSquared() => 
            this.rSquared;

        public void RSquared(double value)
        {
            this.rSquared = value;
        }

        public double StandardError() => 
            this.standardError;

        public void StandardError(double value)
        {
            this.standardError = value;
        }

        private sealed class ScaleFactors
        {
            public double RowScale;
            public double ColumnScale;

            internal double RowCoordinate(int i) => 
                (this.RowScale * i);

            internal double ColumnCoordinate(int j) => 
                (this.ColumnScale * j);
        }
    }
}
