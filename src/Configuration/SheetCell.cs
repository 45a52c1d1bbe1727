using System.Diagnostics;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Design;
using App.Strings;

namespace Configuration
{
    [DebuggerDisplay("DebuggerDisplayString")]
    public class SheetCell
    {
        private SheetCell()
        {
        }

        #region Private members

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IDataBuffer _buffer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object _handle;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _row;
        public string Describe() { return string.Format(StringTable.CellDisplayFormat(), Row(), Column()); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _column;
        #endregion

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public IDataBuffer Store() => _buffer;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal object ReadSource() => Store().Resolve(Source());
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal object Source() => _handle;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetFormula()
        {
            string atext = StringTable.GetString67();
            // ReadCell must assign its out argument, so the initial value of atext is always
            // replaced. The result is whatever ReadCell writes.
            Store().ReadCell(Source(), Row(), Column(), out atext);
            return atext;
        }
        /// <summary>
        /// Copies the buffer and handle references, so both cells address the same stored cell. A
        /// null sp throws NullReferenceException.
        /// </summary>
        public SheetCell(SheetCell sp)
        {
            _buffer = sp.Store();
            _handle = sp.Source();
            _row = sp.Row();
            _column = sp.Column();
        }

        internal SheetCell(IDataBuffer buffer, object handle, int row, int column)
        {
            _buffer = buffer;
            this._handle = handle;
            _row = row;
            _column = column;
        }

        /// <summary>
        /// _buffer must be assigned before Store() is called below, because Store() only returns
        /// that field. Measure turns the address into the row and column this cell keeps.
        /// </summary>
        internal SheetCell(IDataBuffer buffer, object handle, string address)
        {
            _buffer = buffer;
            this._handle = handle;
            int row, column;
            Store().Measure(handle, address, out row, out column);
            _row = row;
            _column = column;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int Row() => _row;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int Column() => _column;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public object GetValue()
        {
            return Store().GetCell(Source(), Row(), Column());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetValue(object value)
        {
            Store().SetCell(Source(), Row(), Column(), value);
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetText()
        {
            return Store().GetCellText(Source(), Row(), Column());
        }

        /// <summary>
        /// The overload is chosen by static type. A string typed as object goes to SetValue(object)
        /// and SetCell, not to SetCellText.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetValue(string value)
        {
            Store().SetCellText(Source(), Row(), Column(), value);
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetNumber()
        {
            return Store().GetCellNumber(Source(), Row(), Column());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetValue(double value)
        {
            Store().SetCellNumber(Source(), Row(), Column(), value);
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Color GetColor()
        {
            // Background colour reads through GetCellColor2, while GetFontColor uses GetCellColor.
            // Each getter and setter pair uses the same call name.
            return Store().GetCellColor2(Source(), Row(), Column());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetColor(Color value)
        {
            Store().SetCellColor2(Source(), Row(), Column(), value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public Color GetFontColor()
        {
            return Store().GetCellColor(Source(), Row(), Column());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetFontColor(Color value)
        {
            Store().SetCellColor(Source(), Row(), Column(), value);
        }

        /// <summary>
        /// There is no range check, so the offsets are added as given and the result may be
        /// negative. Example: a cell at row 5, column 3 with Offset(2, -1) gives row 7, column 2.
        /// The new cell shares this cell's buffer and handle.
        /// </summary>
        public SheetCell Offset(int row, int column) => new SheetCell(Store(), Source(), Row() + row, Column() + column);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetCell Up() => Offset(0, -1);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetCell Down() => Offset(0, 1);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetCell Left() => Offset(-1, 0);
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetCell Right() => Offset(1, 0);
        public void Clear() => Store().ClearCell(Source(), Row(), Column());
    }
}
