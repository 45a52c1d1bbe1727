/*
 * Keeps an ordered list of MeasurementGroup rows with enumeration, adding, removing and lookups by
 * Name or by Group. Distinct lists, filtered copies and name lookup run under lock(this), the same
 * lock MergingRowCollection.Add2 takes; Count, Add2, Remove2, Clear2, GetAt and AllValid take no
 * lock. Subclasses reach the list through the protected GetRows.
 */
using System.Linq;

namespace Configuration
{
    /// <summary>
    /// Contains a collection of measurement groups.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerDisplay("{Count} rows")]
    public class RowCollection : System.Collections.Generic.IEnumerable<Allocation.MeasurementGroup>
    {

        #region " properties (private)"

        /// <summary>
        /// Returns the live list, not a copy, so changes through it show in the collection.
        /// </summary>
        protected System.Collections.Generic.List<Allocation.MeasurementGroup> GetRows() => rows;

        #endregion

        #region " properties (public)"

        /// <summary>Supplies the count of non-distinct items.</summary>
        public int Count() => GetRows().Count;

        /// <summary>Supplies all distinct group members.</summary>
        public System.Collections.Specialized.StringCollection GetDistinctNames()
        {
            // Collects Group values in the order they first appear, skipping any already
            // collected.
            lock (this)
            {
                var names = new System.Collections.Specialized.StringCollection();
                foreach (Allocation.MeasurementGroup row in GetRows())
                {
                    if (names.Contains(row.Group)) continue;
                    names.Add(row.Group);
                }
                return names;
            }
        }

        /// <summary>
        /// An empty collection gives true; the scan stops at the first row whose AllValid is false.
        /// </summary>
        public bool AllValid()
        {
            foreach (Allocation.MeasurementGroup row in GetRows())
            {
                if (false == row.AllValid) return false;
            }
            return true;
        }

        /// <summary>Supplies all distinct Names members.</summary>
        public System.Collections.Specialized.StringCollection GetDistinctCodes()
        {
            // Collects Name values, first appearance kept, skipping repeats.
            lock (this)
            {
                var codes = new System.Collections.Specialized.StringCollection();
                foreach (Allocation.MeasurementGroup row in GetRows())
                {
                    if (codes.Contains(row.Name)) continue;
                    codes.Add(row.Name);
                }
                return codes;
            }
        }

        #endregion

        #region " Member types"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private readonly System.Collections.Generic.List<Allocation.MeasurementGroup> rows = new System.Collections.Generic.List<Allocation.MeasurementGroup>();

        #endregion

        #region " IEnumerator/Collection"

        public RowCollection() { }

        public RowCollection(System.Collections.Generic.IEnumerable<Allocation.MeasurementGroup> items)
        {
            // The items are enumerated once, here; a null sequence makes AddRange throw
            // ArgumentNullException.
            GetRows().AddRange(items);
        }

        public System.Collections.Generic.IEnumerator<Allocation.MeasurementGroup> GetEnumerator()
        {
            // Enumerates the live list, so adding or removing rows during a foreach throws
            // InvalidOperationException.
            return GetRows().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetRows().GetEnumerator();
        }

        public void Clear2()
        {
            GetRows().Clear();
        }

        /// <summary>
        /// Virtual so that MergingRowCollection can replace a matching row instead of appending.
        /// </summary>
        public virtual void Add2(Allocation.MeasurementGroup item)
        {
            GetRows().Add(item);
        }

        /// <param name="item">Only the first is removed.</param>
        public bool Remove2(Allocation.MeasurementGroup item)
        {
            return GetRows().Remove(item);
        }

        public bool RemoveByName(string name)
        {
            var matches = from row in this
                          where row.Name == name
                          select row;
            // Gives false when no row has the name; otherwise Remove2 removes the first row equal
            // to the first match.
            return matches.Any() && Remove2(matches.First());
        }

        #endregion

        #region " methods (public)"

        /// <summary>Returns a copy, limited to the given group when one is supplied.</summary>
        public RowCollection FilterByCode(string code = null)
        {
            lock (this)
            {
                // With no code, the whole collection is copied; the copy is always a plain
                // RowCollection, even when called on a MergingRowCollection.
                if (code == null) return new RowCollection(this);

                // Group must match exactly; the query runs when the constructor's AddRange
                // enumerates it, which is still inside the lock.
                System.Collections.Generic.IEnumerable<Allocation.MeasurementGroup> matches = from row in this
                                                                                            where row.Group == code
                                                                                            select row;
                return new RowCollection(matches);
            }
        }

        #endregion

        #region " index properties"

        /// <summary>Forwards to the row at the index.</summary>
        public Allocation.MeasurementGroup GetAt(int index)
        {
            // Throws ArgumentOutOfRangeException unless index is from 0 to Count() - 1.
            return GetRows()[index];
        }

        /// <summary>Returns the first row with the given name, or the default when there is none.</summary>
        public Allocation.MeasurementGroup FindByName(string name)
        {
            lock (this)
            {
                var matches = from row in this
                              where row.Name == name
                              select row;
                return matches.FirstOrDefault();
            }
        }

        #endregion

    }
}
