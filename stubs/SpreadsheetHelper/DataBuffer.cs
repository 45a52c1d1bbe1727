// STAND-IN for the spreadsheet plug-in that Configuration.Workbook loads by reflection (WorkbookHelperPath beside
// DeviceControl.exe, type WorkbookHelperType): the original plug-in is not in the sources. It implements the program's
// IDataBuffer over .xlsx files and hands the work to ClosedXML. Handles: a workbook is a Book, a sheet an IXLWorksheet;
// rows and columns are counted from 0, a row of a string collection is written across the columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Configuration;

namespace SpreadsheetHelper
{
    public class DataBuffer : IDataBuffer
    {
        private class Book
        {
            public XLWorkbook Workbook;
            public string Path;
        }

        private Book current;
        private bool visible;
        private bool readOnly;

        public bool IsEnabled() => visible;

        public void IsEnabled(bool value) => visible = value;

        public bool IsVerbose() => readOnly;

        public void IsVerbose(bool value) => readOnly = value;

        /// <summary>Creates a workbook with one empty sheet at a path.</summary>
        public object GetValue(string name)
        {
            var workbook = new XLWorkbook();
            workbook.AddWorksheet();
            workbook.SaveAs(name);
            return current = new Book { Workbook = workbook, Path = name };
        }

        /// <summary>Opens the workbook of a file.</summary>
        public object LookUp(string name) => current = new Book { Workbook = new XLWorkbook(name), Path = name };

        public string GetName(object item) => ((Book)item)?.Path;

        /// <summary>Closes a workbook.</summary>
        public void Register(object item) => ((Book)item)?.Workbook.Dispose();

        /// <summary>Writes a workbook to its file.</summary>
        public void Unregister(object item) => ((Book)item).Workbook.SaveAs(((Book)item).Path);

        /// <summary>Sets the file that a workbook is written to.</summary>
        public void SetName(object item, string name) => ((Book)item).Path = name;

        /// <summary>Saves a workbook as another file, which it is written to from then on.</summary>
        public void Assign(object item, string value)
        {
            ((Book)item).Workbook.SaveAs(value);
            ((Book)item).Path = value;
        }

        /// <summary>Saves a copy of a workbook.</summary>
        public void Bind(object item, string value) => ((Book)item).Workbook.SaveAs(value);

        public IEnumerable<object> EnumerateChildren(object parent) => ((Book)parent).Workbook.Worksheets.Cast<object>().ToList();

        public object FindChild(object parent, string name) =>
            ((Book)parent).Workbook.TryGetWorksheet(name, out IXLWorksheet sheet) ? sheet : null;

        public object GetItem(object parent, int index)
        {
            var sheets = ((Book)parent).Workbook.Worksheets;
            return index >= 0 && index < sheets.Count ? sheets.Worksheet(index + 1) : null;
        }

        /// <summary>Deletes the sheet of a name.</summary>
        public object Resolve(object parent, string name)
        {
            ((Book)parent).Workbook.Worksheets.Delete(name);
            return null;
        }

        /// <summary>The workbook of a sheet.</summary>
        public object Resolve(object item)
        {
            var workbook = ((IXLWorksheet)item).Workbook;
            return current != null && current.Workbook == workbook ? current : new Book { Workbook = (XLWorkbook)workbook };
        }

        public string GetTypeName(object item) => ((IXLWorksheet)item).Name;

        public void Delete(object item) => ((IXLWorksheet)item).Delete();

        public void Rename(object item, string name) => ((IXLWorksheet)item).Name = name;

        /// <summary>Empties a sheet.</summary>
        public void Lock(object item) => ((IXLWorksheet)item).Clear();

        /// <summary>The first cell, row by row, whose text is the item's.</summary>
        public bool TryLocate(object container, object item, out int row, out int column)
        {
            var found = Matches((IXLWorksheet)container, item).FirstOrDefault();
            row = found == null ? -1 : found.Address.RowNumber - 1;
            column = found == null ? -1 : found.Address.ColumnNumber - 1;
            return found != null;
        }

        /// <summary>Writes a value into every cell whose text is the tag's.</summary>
        public void CopyTo(object source, object target, object options)
        {
            foreach (var cell in Matches((IXLWorksheet)source, target).ToList())
                Put(cell, options);
        }

        public void Allocate(string name, int size) => throw new NotSupportedException();

        /// <summary>Copies a sheet into a workbook (its own, as the next sheet) and returns the copy.</summary>
        public object Combine(object first, object second)
        {
            var sheet = (IXLWorksheet)first;
            var workbook = ((Book)second).Workbook;
            var name = sheet.Name;
            for (int number = 2; workbook.Worksheets.Contains(name); number++)
                name = sheet.Name.Substring(0, Math.Min(sheet.Name.Length, 27)) + " (" + number + ")";
            return sheet.CopyTo(workbook, name);
        }

        /// <summary>The row and column of an address such as "B3".</summary>
        public void Measure(object item, string text, out int row, out int column)
        {
            var address = ((IXLWorksheet)item).Cell(text).Address;
            row = address.RowNumber - 1;
            column = address.ColumnNumber - 1;
        }

        public void ReadCell(object sheet, int row, int column, out string text) => text = Cell(sheet, row, column).FormulaA1;

        /// <summary>A number as a double, a text as a string, a flag as a bool; an empty cell is null.</summary>
        public object GetCell(object sheet, int row, int column)
        {
            XLCellValue value = Cell(sheet, row, column).Value;
            switch (value.Type)
            {
                case XLDataType.Number: return value.GetNumber();
                case XLDataType.Boolean: return value.GetBoolean();
                case XLDataType.DateTime: return value.GetDateTime().ToOADate();
                case XLDataType.TimeSpan: return value.GetTimeSpan().TotalDays;
                case XLDataType.Text: return value.GetText().Length == 0 ? null : value.GetText();
                case XLDataType.Error: return value.GetError().ToString();
                default: return null;
            }
        }

        public void SetCell(object sheet, int row, int column, object value) => Put(Cell(sheet, row, column), value);

        public string GetCellText(object sheet, int row, int column) => Cell(sheet, row, column).GetFormattedString();

        public void SetCellText(object sheet, int row, int column, string text) => Put(Cell(sheet, row, column), text);

        public double GetCellNumber(object sheet, int row, int column) =>
            Cell(sheet, row, column).TryGetValue(out double number) ? number : 0d;

        public void SetCellNumber(object sheet, int row, int column, double value) => Cell(sheet, row, column).Value = value;

        public Color GetCellColor2(object sheet, int row, int column) => ToColor(Cell(sheet, row, column).Style.Fill.BackgroundColor);

        public void SetCellColor2(object sheet, int row, int column, Color color) =>
            Cell(sheet, row, column).Style.Fill.BackgroundColor = XLColor.FromColor(color);

        public Color GetCellColor(object sheet, int row, int column) => ToColor(Cell(sheet, row, column).Style.Font.FontColor);

        public void SetCellColor(object sheet, int row, int column, Color color) =>
            Cell(sheet, row, column).Style.Font.FontColor = XLColor.FromColor(color);

        public void ClearCell(object sheet, int row, int column) => Cell(sheet, row, column).Clear(XLClearOptions.Contents);

        /// <summary>Writes the last opened workbook to its file.</summary>
        public void Flush() => Unregister(current);

        /// <summary>Reads the last opened workbook again from its file.</summary>
        public void Reset()
        {
            current.Workbook.Dispose();
            current.Workbook = new XLWorkbook(current.Path);
        }

        private static IXLCell Cell(object sheet, int row, int column) => ((IXLWorksheet)sheet).Cell(row + 1, column + 1);

        private static IEnumerable<IXLCell> Matches(IXLWorksheet sheet, object item)
        {
            string text = Convert.ToString(item, CultureInfo.InvariantCulture);
            return sheet.CellsUsed().Where(cell => cell.Value.IsText && cell.Value.GetText() == text);
        }

        /// <summary>Writes a value as a spreadsheet does with what is typed in: a text that reads as a number becomes
        /// the number, one that begins with an apostrophe stays text without it; a collection (not a text) goes into
        /// the cells to the right, one item a cell.</summary>
        private static void Put(IXLCell cell, object value)
        {
            switch (value)
            {
                case null:
                    cell.Clear(XLClearOptions.Contents);
                    break;
                case string text when text.StartsWith("'"):
                    cell.Value = text.Substring(1);
                    break;
                case string text:
                    if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double number))
                        cell.Value = number;
                    else
                        cell.Value = text;
                    break;
                case bool flag:
                    cell.Value = flag;
                    break;
                case IEnumerable items:
                    foreach (object item in items)
                    {
                        Put(cell, item);
                        cell = cell.CellRight();
                    }
                    break;
                default:
                    cell.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    break;
            }
        }

        private static Color ToColor(XLColor color) => color.ColorType == XLColorType.Color ? color.Color : Color.Empty;
    }
}
