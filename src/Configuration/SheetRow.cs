using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Reflection;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Configuration
{
    [DefaultMember("Item")]
    public class SheetRow
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IDataBuffer _buffer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object _handle;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetCell Cell(int row, int column) => new SheetCell(Storage(), Handle(), row, column);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public SheetCell Cell(string tag) => new SheetCell(Storage(), Handle(), tag);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public IDataBuffer Storage() => _buffer;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public object GetValue() => Storage().Resolve(Handle());
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public object Handle() => _handle;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetText() => Storage().GetTypeName(Handle());








        private SheetRow()
        {
        }
        public SheetRow(IDataBuffer buffer, object handle)
        {
            _buffer = buffer;
            this._handle = handle;
        }
        public void Clear()
        {
            Storage().Lock(Handle());
        }

		public void SetText(string value)
		{
			// String == compares ordinally and case-sensitively, so a change in case alone still
			// renames. An identical name skips Rename entirely.
			if (GetText() == value) return;
			Storage().Rename(Handle(), value);
		}

        public SheetCell FindCell(object tag)
        {
            var row = 0; var column = 0;
			// Returns null when TryLocate fails, so callers must check before using the cell.
			if (!Storage().TryLocate(Handle(), tag, out row, out column)) return null; else return Cell(row, column);
		}
		public void SetValue(object tag, object value)
		{
			Storage().CopyTo(Handle(), tag, value);
		}

        public SheetRow GetNext()
        {
            // The next row combines this row's handle with its own resolved value and shares the
            // same buffer.
            var source = Storage().Combine(Handle(), GetValue());
            return new SheetRow(Storage(), source);
        }
        public void Delete()
        {
            Storage().Delete(Handle());
        }

        public SheetRow Import(Workbook sourceCollection)
        {
            // A null sourceCollection throws NullReferenceException before Combine is reached.
            var source = Storage().Combine(Handle(), sourceCollection.Handle());
            return new SheetRow(Storage(), source);
        }
    }
}
