using System.Collections.Generic;
using Newtonsoft.Json;
using System.Reflection;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Configuration
{
    /// <summary>
    /// Represents the rows currently stored in a Workbook instance.
    /// </summary>
    [DefaultMember("Item")]
    public class SheetRowCollection : IEnumerable<SheetRow>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IDataBuffer _buffer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object _handle;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal IDataBuffer Storage() => _buffer;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal object Handle() => _handle;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal List<SheetRow> ToRowList()
        {
            var dataCollection = Storage().EnumerateChildren(Handle());
            var rows = new List<SheetRow>();
            foreach (var item in dataCollection)
                rows.Add(new SheetRow(Storage(), item));

            return rows;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int Count() => ToRowList().Count;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetRow Row(string name)
        {
            var value = Storage().FindChild(Handle(), name);
            if (value == null)
                return null;
            return new SheetRow(Storage(), value);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetRow Row(int index)
        {
            var value = Storage().GetItem(Handle(), index);
            if (value == null)
                return null;
            return new SheetRow(Storage(), value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool HasRow(string name)
        {
            var value = Storage().FindChild(Handle(), name);
            return value != null;
        }

        internal SheetRowCollection(IDataBuffer buffer, object handle)
        {
            _buffer = buffer;
            this._handle = handle;
        }

        #region IEnumerable<Element> Members

        public IEnumerator<SheetRow> GetEnumerator()
        {
            return ToRowList().GetEnumerator();
        }
        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ToRowList().GetEnumerator();
        }
        #endregion


		public void RemoveRow(string name)
		{
			Storage().Resolve(Handle(), name);
		}
    }
}
