// Stand-in for the DevExpress GridColumn (NOT DevExpress itself): a grid column (see
// Columns.cs) with MaxWidth and ColumnEdit (a RepositoryItemCheckEdit makes it a check column).
using DevExpress.StandIn;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : ColumnBase
    {
        private int maxWidth;
        private RepositoryItem columnEdit;

        public int MaxWidth { get => maxWidth; set { maxWidth = value; Changed(); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
    }

    public class GridColumnCollection : ColumnCollection<GridColumn>
    {
        internal GridColumnCollection(GridView view) : base(view.RefreshColumns, view.OnColumnsAdded) { }
    }
}
