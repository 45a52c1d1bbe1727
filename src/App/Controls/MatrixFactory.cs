/*
 * Builds sparse MathNet matrices over a regular grid whose nodes are numbered row by row, node
 * (row r, column c) at index r * columns + c. One matrix maps scattered points to bilinear weights
 * on the four surrounding nodes; the other couples each node with its eight neighbours using fixed
 * coefficients.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LinearAlgebra = MathNet.Numerics.LinearAlgebra;
using Matrix = MathNet.Numerics.LinearAlgebra.Matrix<double>;

namespace App.Controls
{
    public class MatrixFactory
    {
        #region "公用函数"

        [System.Runtime.CompilerServices.SpecialName]
        protected static LinearAlgebra.MatrixBuilder<double> MatrixBuilder()
        {
            return Matrix.Build;
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected static LinearAlgebra.VectorBuilder<double> VectorBuilder()
        {
            return LinearAlgebra.Vector<double>.Build;
        }

        /// <param name="xx">The x positions.</param>
        /// <param name="xy">The y positions.</param>
        /// <param name="xxn">The xxn.</param>
        /// <param name="xyn">The xyn.</param>
        public static Matrix BuildInterpolationMatrix(List<double> xx, List<double> xy, int xxn, int xyn)
        {
            // The grid spans 0 to 53 with xxn nodes along the first coordinate and 0 to 100 with
            // xyn nodes along the second, so both counts must be at least 2 and xy must be as long
            // as xx.
            double dxy = 100.0 / (xyn - 1);
            double dxx = 53.0 / (xxn - 1);
            var pos_xx_vec = VectorBuilder().DenseOfEnumerable(xx);
            var pos_xy_vec = VectorBuilder().DenseOfEnumerable(xy);
            var op_xx_vec = VectorBuilder().Dense(xyn, k => dxy * k);
            var op_xy_vec = VectorBuilder().Dense(xxn, k => dxx * k);

            var pos_index_vec = pos_xx_vec.Divide(dxx).PointwiseFloor();
            var op_index_vec = pos_xy_vec.Divide(dxy).PointwiseFloor();

            Tuple<int, int, double>[] affineParas = new Tuple<int, int, double>[4 * pos_xx_vec.Count];
            int n = 0;
            for (int i = 0; i < pos_xx_vec.Count; i++)
                for (int j = 1; j <= 2; j++)
                {
                    // Per point, j=1 and j=2 pick the cell's left then right node column, and the
                    // paired entries take the upper then lower row for j=1 and the lower then
                    // upper row for j=2, so all four corners appear once. Clamping to xxn-2 and
                    // xyn-2 keeps a point on the far edge inside the last cell.
                    var bind_pos123 = Math.Min((int)pos_index_vec[i], xxn - 2) + j - 1;
                    var bind_op123 = Math.Min((int)op_index_vec[i], xyn - 2) + 1 - j + 1;
                    // Weights fall linearly from 1 at a node to 0 one spacing away: with xxn=54
                    // and xyn=101 (spacing 1), point (2.25, 3.5) gets 0.75/0.25 across columns 2
                    // and 3 and 0.5/0.5 across rows 3 and 4, four products summing to 1.
                    var z_x_pos = -1.0 / dxx * Math.Abs(pos_xx_vec[i] - op_xy_vec[bind_pos123]) + 1;
                    var z_y_op = -1.0 / dxy * Math.Abs(pos_xy_vec[i] - op_xx_vec[bind_op123]) + 1;
                    var z_xy = z_x_pos * z_y_op;
                    affineParas[n] = Tuple.Create(i, bind_op123 * xxn + bind_pos123, z_xy);

                    bind_op123 = Math.Min((int)op_index_vec[i], xyn - 2) + j - 1;
                    z_y_op = -1.0 / dxy * Math.Abs(pos_xy_vec[i] - op_xx_vec[bind_op123]) + 1;
                    affineParas[n + 1] = Tuple.Create(i, bind_op123 * xxn + bind_pos123, z_x_pos * z_y_op);
                    n = n + 2;

                }
            Matrix paraM = MatrixBuilder().SparseOfIndexed(pos_xx_vec.Count, xxn * xyn, affineParas);
            return paraM;
        }

        /// <param name="width">Grid width.</param>
        /// <param name="height">Grid height.</param>
        public static Matrix BuildStencilMatrix(int width, int height)
        {
            // Node index is i * width + j with i the row; every off-diagonal value is written at
            // both (a,b) and (b,a), so the result is symmetric.
            Matrix paraS = MatrixBuilder().Sparse(height * width, width * height);
            for (int j = 0; j < width; j++)
                for (int i = 0; i < height; i++)
                {
                    // An interior row sums to 1.3333 + 2*0.3333 - 2*0.6667 - 4*0.1667 = -0.0003;
                    // boundary rows keep this diagonal but have fewer neighbours.
                    paraS[i * width + j, i * width + j] = 1.3333;
                    if (i < height - 1)
                    {
                        paraS[i * width + j, (i + 1) * width + j] = 0.3333;
                        paraS[(i + 1) * width + j, i * width + j] = 0.3333;
                        if (j > 0)
                        {
                            paraS[(i + 1) * width + j - 1, i * width + j] = -0.1667;
                            paraS[(i + 1) * width + j, i * width + j - 1] = -0.1667;
                        }
                        if (j < width - 1)
                        {
                            paraS[i * width + j, (i + 1) * width + j + 1] = -0.1667;
                            paraS[i * width + j + 1, (i + 1) * width + j] = -0.1667;
                        }
                    }
                    if (j < width - 1)
                    {
                        paraS[i * width + j, i * width + j + 1] = -0.6667;
                        paraS[i * width + j + 1, i * width + j] = -0.6667;
                    }
                }
            return paraS;
        }
        #endregion
    }
}
