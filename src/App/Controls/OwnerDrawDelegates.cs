using App.Editor;

namespace App.Controls
{
    /// <summary>Draws an item of an OwnerDrawListBox.</summary>
    public delegate void DrawItemHandler(object sender, OwnerDrawEventArgs e);

    /// <summary>Measures an item of an OwnerDrawListBox.</summary>
    public delegate void ListEntry(object sender, StyleMetricsEventArgs e);
}
