// Stand-in for DevExpress (NOT DevExpress itself): what the stand-in GridView and TreeList share
// for their columns and options - a column bound by FieldName with Caption, Visible,
// VisibleIndex, Width and the column options (set in code or by resources), the column list of
// a view or tree, and the behaviour, menu and selection options the designer code sets (plain
// data; Editable, AllowEdit, ReadOnly and MultiSelect take effect).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace DevExpress.StandIn
{
    public class ViewOptionsBehavior { public bool Editable { get; set; } = true; }

    public class ViewOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class ViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class ColumnOptions
    {
        private bool allowEdit = true, readOnly;
        internal Action Changed;

        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A column of a view or tree; a change tells its owner, which shows it again.</summary>
    public abstract class ColumnBase : Component
    {
        private string fieldName = "", caption = "";
        private bool visible = true;
        private int visibleIndex = -1, width;

        protected ColumnBase()
        {
            OptionsColumn = new ColumnOptions { Changed = Changed };
        }

        /// <summary>The owner's refresh; null while the column is in no list.</summary>
        internal Action OwnerRefresh;
        protected void Changed() => OwnerRefresh?.Invoke();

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
        public ColumnOptions OptionsColumn { get; }

        public override string ToString() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
    }

    /// <summary>The columns of a view or tree, by position or by field name (any letter case).</summary>
    public class ColumnCollection<TColumn> : IEnumerable<TColumn> where TColumn : ColumnBase, new()
    {
        private readonly List<TColumn> list = new List<TColumn>();
        private readonly Action refresh, added;

        internal ColumnCollection(Action refresh, Action added)
        {
            this.refresh = refresh;
            this.added = added;
        }

        public int Count => list.Count;
        public TColumn this[int index] => list[index];
        public TColumn this[string fieldName] =>
            list.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        public void Add(TColumn column) => AddRange(new[] { column });

        public void AddRange(TColumn[] columns)
        {
            foreach (var c in columns)
            {
                if (c == null || list.Contains(c)) continue;
                c.OwnerRefresh = refresh;
                list.Add(c);
            }
            added();
        }

        /// <summary>Replaces the columns with one for each column of the table.</summary>
        internal void FillFrom(DataTable table)
        {
            foreach (var c in list) c.OwnerRefresh = null;
            list.Clear();
            foreach (DataColumn c in table.Columns)
                Add(new TColumn { FieldName = c.ColumnName, Caption = c.ColumnName, Name = "col" + c.ColumnName });
        }

        public IEnumerator<TColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
