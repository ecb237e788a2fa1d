// Stand-in for the DevExpress repository items (NOT DevExpress itself): RepositoryItem and
// RepositoryItemCheckEdit, the in-place check editor a GridColumn names in ColumnEdit. A column
// with a check editor shows a check box; ticking it writes ValueChecked into the row, clearing it
// writes ValueUnchecked.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
    }
}
