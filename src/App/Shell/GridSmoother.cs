namespace App.Shell
{
    using App.Strings;
    using App.Controls;
    using MathNet.Numerics.LinearAlgebra;
    using MathNet.Numerics.Optimization;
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
                RowScale = 53.0 / ((double) (nodeCountV - 1)),
                ColumnScale = 100.0 / ((double) (nodeCountU - 1))
            };
            Vector<double> vector = MatrixFactory.VectorBuilder().Dense(nodeCountV, new Func<int, double>(scales.RowCoordinate));
            Vector<double> vector2 = MatrixFactory.VectorBuilder().Dense(nodeCountU, new Func<int, double>(scales.ColumnCoordinate));
            this.rowNodes = vector;
            this.columnNodes = vector2;
            Vector<double> B = MatrixFactory.VectorBuilder().DenseOfEnumerable(A.Weights());
            Matrix<double> X = MatrixFactory.BuildInterpolationMatrix(A.Xs(), A.Ys(), nodeCountV, nodeCountU);
            Matrix<double> M = MatrixFactory.BuildStencilMatrix(nodeCountV, nodeCountU);
            Matrix<double> left = MatrixFactory.MatrixBuilder().Sparse(nodeCountV * nodeCountU, B.Count);
            Vector<double> right = MatrixFactory.VectorBuilder().Dense(nodeCountV * nodeCountU);
            left = X.TransposeThisAndMultiply(X);
            right = X.TransposeThisAndMultiply(B);
            Vector<double> vector4 = M.Multiply(p).Add(left).Solve(right);
            this.Lambda(p);
            this.Rows(nodeCountV);
            this.Columns(nodeCountU);
            this.coefficients = vector4;
        }

        private static ColumnSet Shuffle(ColumnSet AData)
        {
            double[][] data = AData.ToJagged();
            Random random = new Random(0);
            for (int i = 0; i < data.Length; i++)
            {
                int num2 = random.Next(i, data.Length);
                double[] numArray = data[num2];
                data[num2] = data[i];
                data[i] = numArray;
            }
            return new ColumnSet(data);
        }

        private static ColumnSet TrainingFold(ColumnSet AData, int[][] Boundaries, int fold)
        {
            double[][] array = AData.ToJagged();
            int length = array.Length - (((Boundaries[fold][1] - Boundaries[fold][0]) + 1));
            double[][] ADataTraining = new double[length][];
            int num3 = 0;
            int index = 0;
            while (num3 < ADataTraining.Length)
            {
                if ((index < Boundaries[fold][0]) || (index > Boundaries[fold][1]))
                {
                    ADataTraining[num3] = array[index];
                    num3++;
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
            int num2 = Boundaries[fold][0];
            for (int i = 0; i < ADataValidation.Length; i++)
            {
                ADataValidation[i] = array[num2];
                num2++;
            }
            return new ColumnSet(ADataValidation);
        }

        private static int[][] FoldBoundaries(int K, int kruns)
        {
            int num = K / kruns;
            int[][] numArray = new int[kruns][];
            for (int i = 0; i < numArray.Length; i++)
            {
                numArray[i] = new int[] { 0, 0 };
            }
            for (int j = 0; j < kruns; j++)
            {
                int num3 = j * num;
                int num4 = (((j + 1)) * num) - 1;
                numArray[j][0] = num3;
                numArray[j][1] = num4;
            }
            numArray[kruns - 1][1] = numArray[kruns - 1][1] + (K % kruns);
            return numArray;
        }

        public static double CrossValidationError(ColumnSet AData, int[][] Boundaries, int kRuns, int k, double pk)
        {
            List<double> list = new List<double>();
            for (int i = 0; i < Boundaries.GetLength(0); i++)
            {
                ColumnSet validation = ValidationFold(AData, Boundaries, i);
                ColumnSet training = TrainingFold(AData, Boundaries, i);
                GridSmoother smoother = new GridSmoother();
                smoother.Fit(training, kRuns, k, pk);
                Matrix<double> X = MatrixFactory.BuildInterpolationMatrix(validation.Xs(), validation.Ys(), kRuns, k);
                Vector<double> B = MatrixFactory.VectorBuilder().DenseOfEnumerable(validation.Weights());
                Vector<double> vector = X.Multiply(smoother.coefficients) - B;
                list.Add(vector.PointwisePower(2.0).Sum());
            }
            return list.Average();
        }

        public static Tuple<double, double> FindOptimalLambda(ColumnSet AData, int[][] Boundaries, int kRuns, int k)
        {
            List<double> list = new List<double>();
            double num = 8.0;
            List<double> list2 = new List<double>();
            for (int i = 0; i < 11; i++)
            {
                list.Add(Math.Pow(10.0, -1.0 * num));
                num -= 0.5;
                list2.Add(CrossValidationError(AData, Boundaries, kRuns, k, list[i]));
            }
            double num3 = list2.Min();
            double item = list[list2.IndexOf(num3)];
            return new Tuple<double, double>(item, num3);
        }

        public static GridSmoother BuildModel(ColumnSet AData, int K)
        {
            int kRuns = 2;
            int k = 2;
            double[,] numArray = new double[10, 10];
            double[,] array = new double[10, 10];
            ColumnSet shuffled = Shuffle(AData);
            int[][] Boundaries = FoldBoundaries(shuffled.Count(), K);
            GoldenSectionMinimizer minimizer = new GoldenSectionMinimizer(1E-05, 1000, 10, 2.0, 2.0);
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    Tuple<double, double> tuple = FindOptimalLambda(shuffled, Boundaries, kRuns, k);
                    numArray[i, j] = tuple.Item1;
                    array[i, j] = tuple.Item2;
                    k++;
                }
                kRuns++;
                k = 2;
            }
            Tuple<int, int, double> tuple2 = FindMinimum(array);
            int nodeCountU = tuple2.Item1 + 2;
            int nodeCountV = tuple2.Item2 + 2;
            double val = tuple2.Item3 * Boundaries.Length;
            double p = numArray[tuple2.Item1, tuple2.Item2];
            GridSmoother smoother = new GridSmoother();
            smoother.Fit(AData, nodeCountU, nodeCountV, p);
            Vector<double> vector = MatrixFactory.VectorBuilder().DenseOfEnumerable(AData.Weights());
            double num9 = vector.Subtract(vector.Average()).PointwisePower(2.0).Sum();
            smoother.RSquared(1.0 - (val / num9));
            smoother.StandardError(Math.Sqrt(val / (AData.Count() - smoother.coefficients.Count - 1)));
            return smoother;
        }

        public static Tuple<int, int, double> FindMinimum(double[,] estimates)
        {
            double num = double.PositiveInfinity;
            int item = -1;
            int num3 = -1;
            for (int i = estimates.GetLength(0) - 1; i >= 0; i--)
            {
                for (int j = estimates.GetLength(1) - 1; j >= 0; j--)
                {
                    double num6 = estimates[i, j];
                    if (num6 <= num)
                    {
                        item = i;
                        num3 = j;
                        num = num6;
                    }
                }
            }
            return new Tuple<int, int, double>(item, num3, num);
        }

        public List<double> Interpolate(List<double> dusX_valTest, List<double> dusY_valTest)
        {
            Matrix<double> X = MatrixFactory.BuildInterpolationMatrix(dusX_valTest, dusY_valTest, this.Rows(), this.Columns());
            Vector<double> vector = X.Multiply(this.coefficients);
            return vector.AsEnumerable<double>().ToList<double>();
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
