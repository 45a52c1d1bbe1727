/*
 * Declares an untyped contract over named items and grid cells, where items are passed as object
 * and addressed by name, parent and index, or by sheet, row and column. It pairs boolean flag
 * getters with same-named setters and offers name registration and lookup. It also covers moving
 * from a parent to its children and reading and writing cells as text, numbers and colors, with
 * Flush and Reset acting on the whole buffer.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Configuration
{
    public interface IDataBuffer
    {
        bool IsEnabled();

        /// <summary>
        /// This shares its name with the getter above; the overload taking a bool has a setter's
        /// shape.
        /// </summary>
        void IsEnabled(bool value);

        bool IsVerbose();

        void IsVerbose(bool value);

        string GetName(object item);

        object GetValue(string name);

        object LookUp(string name);

        void Register(object item);

        void Unregister(object item);

        void SetName(object item, string name);

        void Assign(object item, string value);

        void Bind(object item, string value);

        IEnumerable<object> EnumerateChildren(object parent);

        object FindChild(object parent, string name);

        object GetItem(object parent, int index);

        /// <summary>
        /// Resolve is overloaded: this form takes a parent and a name, the next takes only the
        /// item.
        /// </summary>
        object Resolve(object parent, string name);

        object Resolve(object item);

        string GetTypeName(object item);

        void Delete(object item);

        void Rename(object item, string name);

        void Lock(object item);

        /// <summary>
        /// Follows the Try pattern, returning a bool and giving the row and column through out
        /// parameters.
        /// </summary>
        bool TryLocate(object container, object item, out int row, out int column);

        void CopyTo(object source, object target, object options);

        void Allocate(string name, int size);

        object Combine(object first, object second);

        void Measure(object item, string text, out int row, out int column);

        /// <summary>
        /// Unlike GetCellText, this form hands back the text through an out parameter.
        /// </summary>
        void ReadCell(object sheet, int row, int column, out string text);

        object GetCell(object sheet, int row, int column);

        void SetCell(object sheet, int row, int column, object value);

        string GetCellText(object sheet, int row, int column);

        void SetCellText(object sheet, int row, int column, string text);

        double GetCellNumber(object sheet, int row, int column);

        void SetCellNumber(object sheet, int row, int column, double value);

        Color GetCellColor2(object sheet, int row, int column);

        void SetCellColor2(object sheet, int row, int column, Color color);

        Color GetCellColor(object sheet, int row, int column);

        void SetCellColor(object sheet, int row, int column, Color color);

        void ClearCell(object sheet, int row, int column);

        void Flush();

        void Reset();
    }
}
