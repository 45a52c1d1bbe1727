using System.Linq;
using System.Windows.Forms;
using Allocation;

namespace App.Controls
{
    /// <summary>A list of measurements: one group of rows per MeasurementGroup, one row per value.</summary>
    public class GroupedListView : ListView
    {
        public GroupedListView()
        {
            View = View.Details;
            FullRowSelect = true;
            Columns.Add("Name");
            Columns.Add("Value");
            Columns.Add("Unit");
        }

        /// <summary>Adds the group's values under a heading of its name.</summary>
        public void Populate(MeasurementGroup group)
        {
            var heading = Groups.Cast<ListViewGroup>().FirstOrDefault(g => g.Header == group.Name) ?? Groups.Add(group.Name, group.Name);
            foreach (var value in group)
                Items.Add(new ListViewItem(new[] { value.Name(), value.FormattedValue(), value.Unit() }, heading));
        }

        public void FitColumns()
        {
            foreach (ColumnHeader column in Columns)
                column.Width = -2;
        }

        public void ClearItems()
        {
            Items.Clear();
            Groups.Clear();
        }
    }
}
