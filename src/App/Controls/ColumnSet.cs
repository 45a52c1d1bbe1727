/*
 * Stores a table of numbers as five parallel column lists and converts it to and from DataPoint
 * rows and five-wide jagged arrays. Count is the length of Weights alone, so every conversion and
 * filter assumes all five lists are equally long. The two filters turn columns into rows with
 * ToRecords, narrow them with LINQ and build a new set from the survivors, leaving this one
 * unchanged. NormalizeWeights instead swaps the Weights list in place through its private setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Controls
{
    public class ColumnSet
    {
        #region "数据"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<double> xs = new List<double>();

        [System.Runtime.CompilerServices.SpecialName]
        public List<double> Xs()
        {
            // Returns the live list, so callers that add to it change this set directly.
            return xs;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void Xs(List<double> value)
        {
            xs = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<double> ys = new List<double>();

        [System.Runtime.CompilerServices.SpecialName]
        public List<double> Ys()
        {
            return ys;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void Ys(List<double> value)
        {
            ys = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<double> weights = new List<double>();

        [System.Runtime.CompilerServices.SpecialName]
        public List<double> Weights()
        {
            return weights;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void Weights(List<double> value)
        {
            weights = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<double> lows = new List<double>();

        [System.Runtime.CompilerServices.SpecialName]
        public List<double> Lows()
        {
            return lows;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void Lows(List<double> value)
        {
            lows = value;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<double> highs = new List<double>();

        [System.Runtime.CompilerServices.SpecialName]
        public List<double> Highs()
        {
            return highs;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void Highs(List<double> value)
        {
            highs = value;
        }

        /// <summary>数据量</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Count()
        {
            return Weights().Count;
        }
        #endregion

        #region "构造函数"

        public ColumnSet()
        {
        }

        /// <summary>
        /// Maps X, Y, Z, Weight and Extra into Xs, Ys, Weights, Lows and Highs, so Weights holds
        /// each point's Z; ToRecords applies the reverse mapping, making the round trip exact.
        /// </summary>
        public ColumnSet(List<DataPoint> vecs)
        {
            foreach (var vec in vecs)
            {
                Xs().Add(vec.X());
                Ys().Add(vec.Y());
                Weights().Add(vec.Z());
                Lows().Add(vec.Weight());
                Highs().Add(vec.Extra());
            }
        }

        /// <summary>数据转换</summary>
        /// <remarks>点列数据复制，列转行</remarks>
        public List<DataPoint> ToRecords()
        {
            List<DataPoint> result = new List<DataPoint>();
            for (int k = 0; k < Count(); k++)
            {
                result.Add(new DataPoint(
                    Xs()[k],
                    Ys()[k],
                    Weights()[k],
                    Lows()[k],
                    Highs()[k]
                ));
            }
            return result;
        }

        #region "匹配类型"

        /// <summary>匹配类型</summary>
        public enum Stage
        {
            First = 0,
            Second,
            Third,
            Fourth,
            Fifth,
        }
        #endregion

        /// <summary>Initializes a new instance of the <see cref="ColumnSet"></see> class from the specified numbers.</summary>
        public ColumnSet(List<double> xs = null, List<double> ys = null, List<double> weights = null, List<double> lows = null, List<double> highs = null)
        {
            // A column passed as null stays null, so later calls touching it, such as Count or
            // AppendAll, throw NullReferenceException.
            this.Xs(xs);
            this.Ys(ys);
            this.Weights(weights);
            this.Lows(lows);
            this.Highs(highs);
        }

        public ColumnSet(double[][] data)
        {
            // Each inner array needs at least five values, read as X, Y, Weights, Lows, Highs;
            // extras are ignored and shorter arrays throw.
            for (int k = 0; k < data.Length; k++)
            {
                Xs().Add(data[k][0]);
                Ys().Add(data[k][1]);
                Weights().Add(data[k][2]);
                Lows().Add(data[k][3]);
                Highs().Add(data[k][4]);
            }
        }
        #endregion

        #region "方法"

        /// <summary>Adds the data.</summary>
        /// <param name="data">The data.</param>
        public void AppendAll(ColumnSet data)
        {
            // Null is ignored; otherwise each column is appended to its counterpart, so both sets
            // must already be aligned for rows to stay together.
            if (data != null)
            {
                Xs().AddRange(data.Xs());
                Ys().AddRange(data.Ys());
                Weights().AddRange(data.Weights());
                Lows().AddRange(data.Lows());
                Highs().AddRange(data.Highs());
            }
        }

        /// <summary>数据转换</summary>
        public double[][] ToJagged()
        {
            double[][] data = new double[Count()][];
            for (int k = 0; k < Count(); k++)
            {
                // Column order matches the double[][] constructor, so the two undo each other.
                data[k] = new double[5];
                data[k][0] = Xs().ElementAt(k);
                data[k][1] = Ys().ElementAt(k);
                data[k][2] = Weights().ElementAt(k);
                data[k][3] = Lows().ElementAt(k);
                data[k][4] = Highs().ElementAt(k);
            }
            return data;
        }

        public void NormalizeWeights()
        {
            List<double> newScale = new List<double>();
            // First() throws InvalidOperationException when no row passes IsValidItem.
            var selPt = Weights().Where(IsValidItem);
            double selPtStart = selPt.First();
            foreach (var point in Weights())
            {
                // Every weight, valid or not, is divided by the first valid one: weights 4, 2, 8
                // with 4 first valid become 1, 0.5, 2; a zero divisor gives infinities or NaN.
                newScale.Add(point / selPtStart);
            }
            Weights(newScale);
        }

        /// <returns>Choose<c>ColumnSet</c></returns>
        public ColumnSet FilterPrimary()
        {
            List<DataPoint> vecs = ToRecords();
            var chk = vecs.Where(point => point.X() >= 0);//x坐标值检验
            // Y/Extra must be at least 0.7, e.g. Y=8, Extra=10 gives 0.8 and passes; with Extra 0
            // the ratio is infinite or NaN, and NaN fails.
            chk = chk.Where(point => (point.Y() / point.Extra()) >= 0.7);
            // The Z bound of 1.3 applies only when the largest weight is below 3; Max() covers all
            // rows before filtering and throws on an empty set.
            if (Weights().Max() < 3)
            {
                chk = chk.Where(point => point.Z() <= 1.3);
            }
            ColumnSet newData = new ColumnSet(chk.ToList());
            return newData;
        }

        /// <summary>Determines whether [is valid data] [the specified item].</summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if [is valid data] [the specified item]; otherwise, <c>false</c>.</returns>
        private bool IsValidItem(double item)
        {
            // IndexOf finds the row, so with duplicate weights the first match decides. A row
            // passes when X mod 20 is below 4 and Y is exactly 0: X=43 gives 3 and passes, and
            // since C# % keeps the sign of X, every negative X passes the X test.
            return Xs()[Weights().IndexOf(item)] % 20 < 4 &&
                Ys()[Weights().IndexOf(item)] == 0;
        }

        /// <returns>Choose<c>ColumnSet</c></returns>
        public ColumnSet FilterSecondary()
        {
            List<DataPoint> vecs = ToRecords();
            // A row survives only if all four tests hold: X ≥ 10 or Y ≥ 15, Y ≤ 60, X ≤ 35 or Y ≤
            // 40, and X ≤ 40 or Y ≤ 37; (38, 39) is kept, while (42, 38) fails the last test.
            var chk = vecs.Where(point => point.X() >= 10 || point.Y() >= 15);
            chk = chk.Where(point => point.Y() <= 60);
            chk = chk.Where(point => point.X() <= 35 || point.Y() <= 40);
            chk = chk.Where(point => point.X() <= 40 || point.Y() <= 37);
            ColumnSet newData = new ColumnSet(chk.ToList());
            return newData;
        }
        #endregion
    }
}
