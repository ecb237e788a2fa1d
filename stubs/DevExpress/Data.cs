// Stand-in for DevExpress (NOT DevExpress itself): the few DevExpress.Data types the Security
// screens name - the grid's SelectionChanged delegate and arguments, and the summary type enum
// (read from a form resource). Plain data.
using System;

namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}
