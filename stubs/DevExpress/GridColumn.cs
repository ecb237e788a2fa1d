// Stand-in for the DevExpress GridColumn (NOT DevExpress itself): a grid column bound by
// FieldName, with Caption, Visible, VisibleIndex, Width and MaxWidth (set in code or by
// resources), ColumnEdit (a RepositoryItemCheckEdit makes it a check column) and the column
// options the designer code sets (AllowEdit and ReadOnly take effect).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private bool allowEdit = true, readOnly;
        internal Action Changed;

        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class GridColumn : Component
    {
        private string fieldName = "", caption = "";
        private bool visible = true;
        private int visibleIndex = -1, width, maxWidth;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn { Changed = Changed };
        }

        internal GridView View { get; set; }
        private void Changed() => View?.RefreshColumns();

        public string Name { get; set; } = "";
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        /// <summary>Display order; a negative value set here hides the column.</summary>
        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value; visible = value >= 0; Changed(); }
        }
        public int Width { get => width; set { width = value; Changed(); } }
        public int MaxWidth { get => maxWidth; set { maxWidth = value; Changed(); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }
        public OptionsColumn OptionsColumn { get; }

        public override string ToString() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly GridView view;
        private readonly List<GridColumn> list = new List<GridColumn>();
        internal GridColumnCollection(GridView view) { this.view = view; }

        public int Count => list.Count;
        public GridColumn this[int index] => list[index];
        public GridColumn this[string fieldName] =>
            list.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        public void Add(GridColumn column) => AddRange(new[] { column });

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns)
            {
                if (c == null || list.Contains(c)) continue;
                c.View = view;
                list.Add(c);
            }
            view.OnColumnsAdded();
        }

        internal void ClearInternal()
        {
            foreach (var c in list) c.View = null;
            list.Clear();
        }

        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
