/*
 * Wraps one position on a late-bound sheet object and reads or writes its value, foreground colour
 * and background colour through C# runtime binder call sites instead of compiled member access.
 * Each instance holds the sheet object plus a zero-based row and column index. Every access
 * converts these to one-based indexer arguments, passing column + 1 first and row + 1 second.
 * Member names for the binders come from StringTable methods, so the shape of the sheet object is
 * fixed only at run time. Each call site is built on first use and cached in a static holder
 * shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using App.Strings;
using Microsoft.CSharp.RuntimeBinder;

namespace Configuration
{
    /// <summary>
    /// Instances never change their position; moving to another position always yields a new Cell
    /// that shares the same sheet object.
    /// </summary>
    public class Cell
    {
        #region //フィールド

        /// <summary>
        /// The late-bound sheet object that every binder call starts from; it is stored as passed
        /// and never checked for null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly object sheetObject;
        /// <summary>
        /// Zero-based column index; it is converted to a one-based indexer argument on every
        /// access.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int columnIndex;
        /// <summary>
        /// Zero-based row index, kept in the same base as the column index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int rowIndex;

        /// <summary>
        /// With no flags, the binder binds the argument by its run-time type, as for the dynamic
        /// receiver.
        /// </summary>
        private static readonly CSharpArgumentInfo PlainArgument =
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null);
        /// <summary>
        /// UseCompileTimeType makes the binder use the static type of the argument, such as int,
        /// string or Color, instead of its run-time type.
        /// </summary>
        private static readonly CSharpArgumentInfo TypedArgument =
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null);
        /// <summary>
        /// Marks the literal subtrahend 1 as a compile-time constant of its static type int.
        /// </summary>
        private static readonly CSharpArgumentInfo ConstantArgument =
            CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null);

        #endregion

        #region //コンストラクタ

        /// <summary>
        /// Keeps outside code from creating a Cell with no sheet; an instance made here would have
        /// a null sheet and indices 0, 0.
        /// </summary>
        private Cell()
        {
            //デフォルトコンストラクタ
        }

        //
        internal Cell(object Cells, int row, int column)
        {
            // Stores the indices as given, with no range check; a negative or out-of-range index
            // only fails later, when a binder call reaches the sheet object.
            sheetObject = Cells;
            rowIndex = row;
            columnIndex = column;
        }

        /// <summary>
        /// Resolves a string address on the sheet, reads the one-based row and column numbers of
        /// the result and stores each one minus 1. Because the sites are only created when null and
        /// without a lock, concurrent first calls may each build a site, and the later assignment
        /// wins; the two sites are built the same way.
        /// </summary>
        internal Cell(object Cells, string addr)
        {
            sheetObject = Cells;

            // The ResultIndexed flag tells the binder that the member's result is indexed straight
            // away, here by the address string.
            if (CtorBindingSites.GetSheetMember == null)
                CtorBindingSites.GetSheetMember = CreateMemberGetter(StringTable.mmv(), CSharpBinderFlags.ResultIndexed);
            if (CtorBindingSites.IndexByName == null)
                CtorBindingSites.IndexByName = CallSite<Func<CallSite, object, string, object>>.Create(
                    Binder.GetIndex(CSharpBinderFlags.None, typeof(Cell), new[] { PlainArgument, TypedArgument }));
            if (CtorBindingSites.GetRowMember == null)
                CtorBindingSites.GetRowMember = CreateMemberGetter(StringTable.mmw(), CSharpBinderFlags.None);
            if (CtorBindingSites.SubtractConstant == null)
                CtorBindingSites.SubtractConstant = CreateSubtractor();
            if (CtorBindingSites.ConvertToInt == null)
                CtorBindingSites.ConvertToInt = CreateConverter<int>();
            if (CtorBindingSites.GetColumnMember == null)
                CtorBindingSites.GetColumnMember = CreateMemberGetter(StringTable.mmx(), CSharpBinderFlags.None);
            if (CtorBindingSites.SubtractConstantTwo == null)
                CtorBindingSites.SubtractConstantTwo = CreateSubtractor();
            if (CtorBindingSites.ConvertToIndex == null)
                CtorBindingSites.ConvertToIndex = CreateConverter<int>();

            // The sheet member is read first, and the address is then applied to it as a single
            // string index.
            object ranges = CtorBindingSites.GetSheetMember.Target(CtorBindingSites.GetSheetMember, Sheet);
            object range = CtorBindingSites.IndexByName.Target(CtorBindingSites.IndexByName, ranges, addr);

            // The row number read from the resolved result goes through a late-bound subtract of 1
            // and an implicit int conversion; for example, a row number of 5 is stored as rowIndex
            // 4.
            object rowNumber = CtorBindingSites.GetRowMember.Target(CtorBindingSites.GetRowMember, range);
            rowIndex = CtorBindingSites.ConvertToInt.Target(CtorBindingSites.ConvertToInt,
                           CtorBindingSites.SubtractConstant.Target(CtorBindingSites.SubtractConstant, rowNumber, 1));

            // The column number gets the same subtract-and-convert steps through its own pair of
            // sites, so a column number of 3 becomes columnIndex 2.
            object columnNumber = CtorBindingSites.GetColumnMember.Target(CtorBindingSites.GetColumnMember, range);
            columnIndex = CtorBindingSites.ConvertToIndex.Target(CtorBindingSites.ConvertToIndex,
                              CtorBindingSites.SubtractConstantTwo.Target(CtorBindingSites.SubtractConstantTwo, columnNumber, 1));
        }

        #endregion

        #region //メソッド

        #region //セル add

        //
        public Cell Offset(int rowOffset, int columnOffset)
        {
            // Adds the offsets to the current indices; for example, row 3, column 2 with Offset(1,
            // -2) gives row 4, column 0. The result shares this cell's sheet object and is not
            // range-checked.
            return new Cell(Sheet,
                            GetRow() + rowOffset,
                            GetColumn() + columnOffset);
        }

        #endregion

        #region //プロパティ

        //
        internal object Sheet => sheetObject;

        //
        public int GetColumn() => columnIndex;

        //
        public int GetRow() => rowIndex;

        //
        public object GetValue()
        {
            // Delegates to the index-based reader with this cell's own position; the other
            // accessors below work the same way.
            return GetCellValue(GetRow(), GetColumn());
        }

        //
        public void SetValue(object value)
        {
            // Which write path is used depends on the run-time type of value; see SetCellValue.
            SetCellValue(GetRow(), GetColumn(), value);
        }

        //
        public Color GetForeColor()
        {
            // Both colour getters return a System.Drawing.Color produced by a late-bound implicit
            // conversion, so a sheet value that cannot convert makes the binder throw at run time.
            return GetForeColorAt(GetRow(), GetColumn());
        }

        //
        public void SetForeColor(Color value)
        {
            SetForeColorAt(GetRow(), GetColumn(), value);
        }

        //
        public Color GetBackColor()
        {
            return GetBackColorAt(GetRow(), GetColumn());
        }

        //
        public void SetBackColor(Color value)
        {
            SetBackColorAt(GetRow(), GetColumn(), value);
        }

        //
        public Cell Left() => Offset(-1, 0);
        /// <summary>
        /// Moves the column index by +1 and keeps the row; Down does exactly the same.
        /// </summary>
        public Cell Below() => Offset(0, 1);

        /// <summary>
        /// Moves the column index by -1 and keeps the row; on column 0 this gives -1, and nothing
        /// fails until that cell is accessed.
        /// </summary>
        public Cell Above() => Offset(0, -1);
        /// <summary>
        /// Gives the same result as Below.
        /// </summary>
        public Cell Down() => Offset(0, 1);
        #endregion

        //
        public object GetCellValue(int row, int column)
        {
            // Reading takes three steps: the sheet's indexable member, then the indexer with
            // column + 1 and row + 1, then a value member on the resulting cell object.
            if (ReadSites.GetSheetIndexer == null)
                ReadSites.GetSheetIndexer = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
            if (ReadSites.GetIndexAt == null)
                ReadSites.GetIndexAt = CreateIndexGetter();
            if (ReadSites.GetSheetAccess == null)
                ReadSites.GetSheetAccess = CreateMemberGetter(StringTable.GetString244(), CSharpBinderFlags.None);

            object cells = ReadSites.GetSheetIndexer.Target(ReadSites.GetSheetIndexer, Sheet);
            // The index order is column first, then row, both one-based; for example, row 0,
            // column 2 becomes the arguments (3, 1).
            object cell = ReadSites.GetIndexAt.Target(ReadSites.GetIndexAt, cells, column + 1, row + 1);

            return // 値の呼び出し
                ReadSites.GetSheetAccess.Target(ReadSites.GetSheetAccess, cell);
        }

        //
        public void SetCellValue(int row, int column, object value)
        {                                                      //Value ... 設定する値(型不明)

            // The string test must come before the IEnumerable test, because string implements
            // IEnumerable; if the order were swapped, text would be split into characters and
            // written over several positions.
            if (value is string) // 「値=セルに入る文字列」 なら
            {
                if (WriteSites.GetSheetRef == null)
                    WriteSites.GetSheetRef = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
                if (WriteSites.GetIndexWrite == null)
                    WriteSites.GetIndexWrite = CreateIndexGetter();
                if (WriteSites.SetTextValue == null)
                    WriteSites.SetTextValue = CreateMemberSetter<string>(StringTable.mmz());

                object cells = WriteSites.GetSheetRef.Target(WriteSites.GetSheetRef, Sheet);
                object cell = WriteSites.GetIndexWrite.Target(WriteSites.GetIndexWrite, cells, column + 1, row + 1);
                WriteSites.SetTextValue.Target(WriteSites.SetTextValue, cell, (string)value);
            }
            else if (value is IEnumerable) // 値が配列なら
            {
                // Copies the sequence once so it can be counted and then written as an object[]; a
                // sequence that can only be enumerated once is therefore read just once here.
                List<object> items = new List<object>();
                foreach (object item in (IEnumerable)value) items.Add(item);

                if (WriteSites.GetSheetTarget == null)
                    WriteSites.GetSheetTarget = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
                if (WriteSites.GetEnumerableIndex == null)
                    WriteSites.GetEnumerableIndex = CreateIndexGetter();
                if (WriteSites.GetEnumerableTarget == null)
                    WriteSites.GetEnumerableTarget = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
                if (WriteSites.GetEnumerableIndexTwo == null)
                    WriteSites.GetEnumerableIndexTwo = CreateIndexGetter();
                if (WriteSites.InvokeSheetMethod == null)
                    WriteSites.InvokeSheetMethod = CallSite<Func<CallSite, object, object, object, object>>.Create(
                        Binder.InvokeMember(CSharpBinderFlags.None, StringTable.mmv(), null, typeof(Cell),
                                            new[] { PlainArgument, PlainArgument, PlainArgument }));
                if (WriteSites.SetArrayValue == null)
                    WriteSites.SetArrayValue = CreateMemberSetter<object[]>(StringTable.mmz());

                // The first endpoint is this position; the sheet member and the indexer are
                // resolved through their own separate sites.
                object firstCell = WriteSites.GetEnumerableIndex.Target(WriteSites.GetEnumerableIndex,
                                       WriteSites.GetSheetTarget.Target(WriteSites.GetSheetTarget, Sheet),
                                       column + 1, row + 1);
                // The second endpoint keeps the first index argument and advances the second by
                // items.Count - 1. For example, row 2, column 0 with three items gives endpoints
                // (1, 3) and (1, 5). An empty sequence gives (1, 2), one below the first endpoint.
                object lastCell = WriteSites.GetEnumerableIndexTwo.Target(WriteSites.GetEnumerableIndexTwo,
                                      WriteSites.GetEnumerableTarget.Target(WriteSites.GetEnumerableTarget, Sheet),
                                      column + 1, row + 1 + items.Count - 1);
                // Invokes a member on the sheet with the two endpoint objects; the returned object
                // receives the array below.
                object range = WriteSites.InvokeSheetMethod.Target(WriteSites.InvokeSheetMethod, Sheet, firstCell, lastCell);
                // The whole array is assigned in one late-bound member set, with the static type
                // object[] taken for binding.
                WriteSites.SetArrayValue.Target(WriteSites.SetArrayValue, range, items.ToArray());
            }
            else // 値が文字列でもなく、配列でもない場合
            {
                // Every other value, including null and boxed numbers, goes to a single position
                // through a setter bound with the static type object.
                if (WriteSites.GetSheetCell == null)
                    WriteSites.GetSheetCell = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
                if (WriteSites.GetIndexRead == null)
                    WriteSites.GetIndexRead = CreateIndexGetter();
                if (WriteSites.SetObjectValue == null)
                    WriteSites.SetObjectValue = CreateMemberSetter<object>(StringTable.mmz());

                object cells = WriteSites.GetSheetCell.Target(WriteSites.GetSheetCell, Sheet);
                object cell = WriteSites.GetIndexRead.Target(WriteSites.GetIndexRead, cells, column + 1, row + 1);
                WriteSites.SetObjectValue.Target(WriteSites.SetObjectValue, cell, value);
            }
        }

        //
        public Color GetForeColorAt(int row, int column)
        {
            // The foreground read follows the chain sheet member, indexer, a style-holder member,
            // then its colour member, and finally a conversion to Color.
            if (ColorReadSites.GetColorTarget == null)
                ColorReadSites.GetColorTarget = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
            if (ColorReadSites.GetColorIndex == null)
                ColorReadSites.GetColorIndex = CreateIndexGetter();
            if (ColorReadSites.GetForeColorMember == null)
                ColorReadSites.GetForeColorMember = CreateMemberGetter(StringTable.mnb(), CSharpBinderFlags.None);
            if (ColorReadSites.GetForeColorHolder == null)
                ColorReadSites.GetForeColorHolder = CreateMemberGetter(StringTable.mna(), CSharpBinderFlags.None);
            if (ColorReadSites.ConvertToColor == null)
                ColorReadSites.ConvertToColor = CreateConverter<Color>();

            // The sites are used in the same order as they were built above, each receiving the
            // previous step's result.
            object cells = ColorReadSites.GetColorTarget.Target(ColorReadSites.GetColorTarget, Sheet);
            object cell = ColorReadSites.GetColorIndex.Target(ColorReadSites.GetColorIndex, cells, column + 1, row + 1);
            object holder = ColorReadSites.GetForeColorMember.Target(ColorReadSites.GetForeColorMember, cell);
            object color = ColorReadSites.GetForeColorHolder.Target(ColorReadSites.GetForeColorHolder, holder);

            // The conversion is implicit, not explicit, because the binder flags do not include
            // ConvertExplicit.
            return ColorReadSites.ConvertToColor.Target(ColorReadSites.ConvertToColor, color);
        }

        //
        public void SetForeColorAt(int row, int column, Color value)
        {
            // Writing follows the same chain as reading but stops at the holder object and assigns
            // the Color to its colour member, binding the value by its static type.
            if (ColorWriteSites.GetColorWriteTarget == null)
                ColorWriteSites.GetColorWriteTarget = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
            if (ColorWriteSites.GetColorWriteIndex == null)
                ColorWriteSites.GetColorWriteIndex = CreateIndexGetter();
            if (ColorWriteSites.GetForeColorWriteMember == null)
                ColorWriteSites.GetForeColorWriteMember = CreateMemberGetter(StringTable.mnb(), CSharpBinderFlags.None);
            if (ColorWriteSites.SetForeColorMember == null)
                ColorWriteSites.SetForeColorMember = CreateMemberSetter<Color>(StringTable.mna());

            object cells = ColorWriteSites.GetColorWriteTarget.Target(ColorWriteSites.GetColorWriteTarget, Sheet);
            object cell = ColorWriteSites.GetColorWriteIndex.Target(ColorWriteSites.GetColorWriteIndex, cells, column + 1, row + 1);
            object holder = ColorWriteSites.GetForeColorWriteMember.Target(ColorWriteSites.GetForeColorWriteMember, cell);

            ColorWriteSites.SetForeColorMember.Target(ColorWriteSites.SetForeColorMember, holder, value);
        }

        //
        public Color GetBackColorAt(int row, int column)
        {
            // This matches the foreground read except for the holder member, which comes from
            // mnc() instead of mnb(); the colour member name from mna() is the same.
            if (ColorReadAltSites.GetBackColorTarget == null)
                ColorReadAltSites.GetBackColorTarget = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
            if (ColorReadAltSites.GetBackColorIndex == null)
                ColorReadAltSites.GetBackColorIndex = CreateIndexGetter();
            if (ColorReadAltSites.GetBackColorMember == null)
                ColorReadAltSites.GetBackColorMember = CreateMemberGetter(StringTable.mnc(), CSharpBinderFlags.None);
            if (ColorReadAltSites.GetBackColorHolder == null)
                ColorReadAltSites.GetBackColorHolder = CreateMemberGetter(StringTable.mna(), CSharpBinderFlags.None);
            if (ColorReadAltSites.ConvertToBackColor == null)
                ColorReadAltSites.ConvertToBackColor = CreateConverter<Color>();

            object cells = ColorReadAltSites.GetBackColorTarget.Target(ColorReadAltSites.GetBackColorTarget, Sheet);
            object cell = ColorReadAltSites.GetBackColorIndex.Target(ColorReadAltSites.GetBackColorIndex, cells, column + 1, row + 1);
            object holder = ColorReadAltSites.GetBackColorMember.Target(ColorReadAltSites.GetBackColorMember, cell);
            object color = ColorReadAltSites.GetBackColorHolder.Target(ColorReadAltSites.GetBackColorHolder, holder);

            return ColorReadAltSites.ConvertToBackColor.Target(ColorReadAltSites.ConvertToBackColor, color);
        }

        //
        public void SetBackColorAt(int row, int column, Color value)
        {
            // This matches the foreground write but uses the background holder member; it uses its
            // own cached sites, so the two paths never share sites.
            if (ColorWriteAltSites.GetBackColorWriteTarget == null)
                ColorWriteAltSites.GetBackColorWriteTarget = CreateMemberGetter(StringTable.mmy(), CSharpBinderFlags.ResultIndexed);
            if (ColorWriteAltSites.GetBackColorWriteIndex == null)
                ColorWriteAltSites.GetBackColorWriteIndex = CreateIndexGetter();
            if (ColorWriteAltSites.GetBackColorWriteMember == null)
                ColorWriteAltSites.GetBackColorWriteMember = CreateMemberGetter(StringTable.mnc(), CSharpBinderFlags.None);
            if (ColorWriteAltSites.SetBackColorMember == null)
                ColorWriteAltSites.SetBackColorMember = CreateMemberSetter<Color>(StringTable.mna());

            object cells = ColorWriteAltSites.GetBackColorWriteTarget.Target(ColorWriteAltSites.GetBackColorWriteTarget, Sheet);
            object cell = ColorWriteAltSites.GetBackColorWriteIndex.Target(ColorWriteAltSites.GetBackColorWriteIndex, cells, column + 1, row + 1);
            object holder = ColorWriteAltSites.GetBackColorWriteMember.Target(ColorWriteAltSites.GetBackColorWriteMember, cell);

            ColorWriteAltSites.SetBackColorMember.Target(ColorWriteAltSites.SetBackColorMember, holder, value);
        }

        #endregion

        #region //遅延バインディング

        /// <summary>
        /// Builds a one-argument member read; the receiver is bound by its run-time type, and flags
        /// such as ResultIndexed are passed through unchanged.
        /// </summary>
        private static CallSite<Func<CallSite, object, object>> CreateMemberGetter(string name, CSharpBinderFlags flags)
        {
            return CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(flags, name, typeof(Cell), new[] { PlainArgument }));
        }

        /// <summary>
        /// Builds a two-index read whose int arguments are bound as int; every caller passes column
        /// + 1 first and row + 1 second.
        /// </summary>
        private static CallSite<Func<CallSite, object, int, int, object>> CreateIndexGetter()
        {
            return CallSite<Func<CallSite, object, int, int, object>>.Create(
                Binder.GetIndex(CSharpBinderFlags.None, typeof(Cell), new[] { PlainArgument, TypedArgument, TypedArgument }));
        }

        /// <summary>
        /// Builds a member assignment; T sets the static type the binder sees for the assigned
        /// value, such as string, object[], object or Color.
        /// </summary>
        private static CallSite<Func<CallSite, object, T, object>> CreateMemberSetter<T>(string name)
        {
            return CallSite<Func<CallSite, object, T, object>>.Create(
                Binder.SetMember(CSharpBinderFlags.None, name, typeof(Cell), new[] { PlainArgument, TypedArgument }));
        }

        /// <summary>
        /// Builds an implicit conversion from the late-bound result to T, used for int indices and
        /// Color values.
        /// </summary>
        private static CallSite<Func<CallSite, object, T>> CreateConverter<T>()
        {
            return CallSite<Func<CallSite, object, T>>.Create(
                Binder.Convert(CSharpBinderFlags.None, typeof(T), typeof(Cell)));
        }

        /// <summary>
        /// Builds a subtraction whose right operand is a constant int, so the operation is chosen
        /// by the left operand's run-time type; the constructor always passes 1.
        /// </summary>
        private static CallSite<Func<CallSite, object, int, object>> CreateSubtractor()
        {
            return CallSite<Func<CallSite, object, int, object>>.Create(
                Binder.BinaryOperation(CSharpBinderFlags.None, ExpressionType.Subtract, typeof(Cell),
                                       new[] { PlainArgument, ConstantArgument }));
        }

        /// <summary>
        /// Holds the sites used only by the address constructor; the row and column steps keep
        /// separate subtract and convert sites even though they are built alike.
        /// </summary>
        private static class CtorBindingSites
        {
            public static CallSite<Func<CallSite, object, object>> GetSheetMember;
            public static CallSite<Func<CallSite, object, string, object>> IndexByName;
            public static CallSite<Func<CallSite, object, object>> GetRowMember;
            public static CallSite<Func<CallSite, object, int, object>> SubtractConstant;
            public static CallSite<Func<CallSite, object, int>> ConvertToInt;
            public static CallSite<Func<CallSite, object, object>> GetColumnMember;
            public static CallSite<Func<CallSite, object, int, object>> SubtractConstantTwo;
            public static CallSite<Func<CallSite, object, int>> ConvertToIndex;
        }

        /// <summary>
        /// Holds the sites used by GetCellValue; they are shared by every Cell and created once.
        /// </summary>
        private static class ReadSites
        {
            public static CallSite<Func<CallSite, object, object>> GetSheetIndexer;
            public static CallSite<Func<CallSite, object, int, int, object>> GetIndexAt;
            public static CallSite<Func<CallSite, object, object>> GetSheetAccess;
        }

        /// <summary>
        /// Holds the sites for each SetCellValue branch; each branch builds its own sheet and
        /// indexer sites, and so do the two endpoints of the array branch.
        /// </summary>
        private static class WriteSites
        {
            public static CallSite<Func<CallSite, object, object>> GetSheetRef;
            public static CallSite<Func<CallSite, object, int, int, object>> GetIndexWrite;
            public static CallSite<Func<CallSite, object, string, object>> SetTextValue;
            public static CallSite<Func<CallSite, object, object>> GetSheetTarget;
            public static CallSite<Func<CallSite, object, int, int, object>> GetEnumerableIndex;
            public static CallSite<Func<CallSite, object, object>> GetEnumerableTarget;
            public static CallSite<Func<CallSite, object, int, int, object>> GetEnumerableIndexTwo;
            public static CallSite<Func<CallSite, object, object, object, object>> InvokeSheetMethod;
            public static CallSite<Func<CallSite, object, object[], object>> SetArrayValue;
            public static CallSite<Func<CallSite, object, object>> GetSheetCell;
            public static CallSite<Func<CallSite, object, int, int, object>> GetIndexRead;
            public static CallSite<Func<CallSite, object, object, object>> SetObjectValue;
        }

        /// <summary>
        /// Holds the sites for the foreground colour read, ending in the Color conversion.
        /// </summary>
        private static class ColorReadSites
        {
            public static CallSite<Func<CallSite, object, object>> GetColorTarget;
            public static CallSite<Func<CallSite, object, int, int, object>> GetColorIndex;
            public static CallSite<Func<CallSite, object, object>> GetForeColorMember;
            public static CallSite<Func<CallSite, object, object>> GetForeColorHolder;
            public static CallSite<Func<CallSite, object, Color>> ConvertToColor;
        }

        /// <summary>
        /// Holds the sites for the foreground colour write; the setter site returns the assignment
        /// result, which is discarded.
        /// </summary>
        private static class ColorWriteSites
        {
            public static CallSite<Func<CallSite, object, object>> GetColorWriteTarget;
            public static CallSite<Func<CallSite, object, int, int, object>> GetColorWriteIndex;
            public static CallSite<Func<CallSite, object, object>> GetForeColorWriteMember;
            public static CallSite<Func<CallSite, object, Color, object>> SetForeColorMember;
        }

        /// <summary>
        /// Holds the sites for the background colour read, laid out like the foreground read sites.
        /// </summary>
        private static class ColorReadAltSites
        {
            public static CallSite<Func<CallSite, object, object>> GetBackColorTarget;
            public static CallSite<Func<CallSite, object, int, int, object>> GetBackColorIndex;
            public static CallSite<Func<CallSite, object, object>> GetBackColorMember;
            public static CallSite<Func<CallSite, object, object>> GetBackColorHolder;
            public static CallSite<Func<CallSite, object, Color>> ConvertToBackColor;
        }

        /// <summary>
        /// Holds the sites for the background colour write, laid out like the foreground write
        /// sites.
        /// </summary>
        private static class ColorWriteAltSites
        {
            public static CallSite<Func<CallSite, object, object>> GetBackColorWriteTarget;
            public static CallSite<Func<CallSite, object, int, int, object>> GetBackColorWriteIndex;
            public static CallSite<Func<CallSite, object, object>> GetBackColorWriteMember;
            public static CallSite<Func<CallSite, object, Color, object>> SetBackColorMember;
        }

        #endregion
    } // End: 「Cell」
}
