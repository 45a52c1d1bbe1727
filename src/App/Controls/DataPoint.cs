/*
 * Holds one row of five numbers that cannot change after construction, since every setter is
 * private and only the constructor calls them; ColumnSet builds these from its columns and reads
 * them back through the five getters.
 */
namespace App.Controls
{
    public class DataPoint
    {
        #region 公有属性
        /// <summary>x坐标</summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double x;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double y;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double z;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double weight;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double extra;

        /// <summary>x坐标</summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double X() => x;

        /// <summary>x坐标</summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void X(double value) => x = value;

        [System.Runtime.CompilerServices.SpecialName]
        public double Y() => y;

        [System.Runtime.CompilerServices.SpecialName]
        private void Y(double value) => y = value;

        [System.Runtime.CompilerServices.SpecialName]
        public double Z() => z;

        [System.Runtime.CompilerServices.SpecialName]
        private void Z(double value) => z = value;

        /// <summary>
        /// Weight is the fourth constructor value; ColumnSet stores it in its Lows column, not in
        /// Weights.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double Weight() => weight;

        [System.Runtime.CompilerServices.SpecialName]
        private void Weight(double value) => weight = value;

        [System.Runtime.CompilerServices.SpecialName]
        public double Extra() => extra;

        [System.Runtime.CompilerServices.SpecialName]
        private void Extra(double value) => extra = value;
        #endregion

        #region 构造函数
        /// <param name="px">x</param>
        public DataPoint(double px, double max, double conf, double level = 0.0, double correlation = 0.0)
        {
            // Arguments go in order to X, Y, Z, Weight and Extra; the last two default to 0, so a
            // three-argument call leaves Weight and Extra at zero.
            X(px);
            Y(max);
            Z(conf);
            Weight(level);
            Extra(correlation);
        }
        #endregion
    }
}
