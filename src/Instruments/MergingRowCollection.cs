/*
 * Makes adding merge: a row whose Name and Group both match an existing row replaces that row in
 * place, and any other row is appended. In both cases a new MeasurementGroup constructed from the
 * item is stored, and the scan runs under lock(this).
 */
namespace Instruments
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Diagnostics.DebuggerDisplay("{Count} rows")]
    public class MergingRowCollection : Configuration.RowCollection
    {

        #region " *method overrides"

        public override void Add2(Allocation.MeasurementGroup item)
        {
            lock (this)
            {
                // With rows (A, g1) and (B, g1), adding (A, g1) replaces index 0 and the count
                // stays 2, while adding (A, g2) appends and the count becomes 3.
                for (int index = 0; index < Count(); index++)
                {
                    bool sameName = GetRows()[index].Name == item.Name;
                    bool sameGroup = GetRows()[index].Group == item.Group;
                    if (sameName & sameGroup)
                    {
                        GetRows()[index] = new Allocation.MeasurementGroup(item);
                        return;
                    }
                }
                GetRows().Add(new Allocation.MeasurementGroup(item));
            }
        }

        #endregion

    }
}
