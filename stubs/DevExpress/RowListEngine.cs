// Stand-in for DevExpress (NOT DevExpress itself): the small row-list engine shared by the
// stand-in TreeList and GridView. It shows the rows of a bound DataView in a plain WinForms
// DataGridView, keeps the focused row and the selected rows (in the order they were selected),
// writes edited cells (text and check columns) back to the DataRow, and follows the DataView's
// ListChanged notifications. Written for the Security screens only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.StandIn
{
    /// <summary>A snapshot of one column as the engine shows it.</summary>
    internal sealed class ColumnSpec
    {
        public object Owner;            // the TreeListColumn / GridColumn it comes from
        public string FieldName;
        public string Caption;
        public bool Visible = true;
        public int VisibleIndex = -1;   // < 0: after the indexed columns, in collection order
        public int Width;               // <= 0: grid default
        public int MaxWidth;            // > 0: fixed width
        public bool ReadOnly;
        public bool IsCheck;
        public object ValueChecked = true;
        public object ValueUnchecked = false;

        public bool SameShape(ColumnSpec o) =>
            o != null && ReferenceEquals(Owner, o.Owner) && IsCheck == o.IsCheck &&
            string.Equals(FieldName, o.FieldName, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The DataGridView the stand-ins draw in. It tells the engine when it has finished
    /// handling a mouse press or key, so that one click gives one notification, not one per step
    /// the grid takes on the way (it deselects rows one at a time).</summary>
    internal sealed class StandInGrid : DataGridView
    {
        private int depth;
        public bool InGesture => depth > 0;
        public Action GestureEnded;

        private void Run(Action a)
        {
            depth++;
            try { a(); }
            finally { if (--depth == 0) GestureEnded?.Invoke(); }
        }

        protected override void OnMouseDown(MouseEventArgs e) => Run(() => base.OnMouseDown(e));
        protected override void OnMouseUp(MouseEventArgs e) => Run(() => base.OnMouseUp(e));
        protected override void OnKeyDown(KeyEventArgs e) => Run(() => base.OnKeyDown(e));
    }

    internal sealed class RowListEngine
    {
        private DataGridView grid;
        private DataView view;
        private readonly List<DataRow> rows = new List<DataRow>();
        private readonly Dictionary<DataRow, int> rowIndex = new Dictionary<DataRow, int>();
        private List<int> selected = new List<int>();
        private int focused = -1;
        private List<ColumnSpec> columns = new List<ColumnSpec>();
        private bool filling, syncing, writing, reloadPending;
        // The state last reported through FocusChanged / SelectionChanged.
        private DataRow notifiedFocus;
        private List<DataRow> notifiedSel = new List<DataRow>();

        public Func<bool> MultiSelect = () => false;
        public Func<bool> AutoWidth = () => true;
        public Func<bool> SuppressEvents = () => false;
        /// <summary>Raised with the new focused index (never -1).</summary>
        public Action<int> FocusChanged;
        /// <summary>Raised when the selected rows change and at least one row stays selected.</summary>
        public Action SelectionChanged;
        /// <summary>Called after the row list was rebuilt, before any event.</summary>
        public Action RowsReloaded;

        public DataView View => view;
        public int RowCount => rows.Count;
        public int Focused => focused;
        public IReadOnlyList<int> Selected => selected;
        public IReadOnlyList<DataRow> Rows => rows;
        public IReadOnlyList<ColumnSpec> Columns => columns;
        public DataGridView Grid => grid;

        public DataRow GetRow(int i) => i >= 0 && i < rows.Count ? rows[i] : null;
        public int IndexOf(DataRow r) => r != null && rowIndex.TryGetValue(r, out var i) ? i : -1;

        // ---------------------------------------------------------------- data source

        public static DataView ResolveView(object dataSource)
        {
            switch (dataSource)
            {
                case null: return null;
                case DataView v: return v;
                case DataTable t: return t.DefaultView;
                case DataSet ds: return ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : null;
                case IListSource ls: return ls.GetList() as DataView;
                default: return null;
            }
        }

        public void SetSource(object dataSource)
        {
            ResetNotified();
            if (view != null) view.ListChanged -= OnListChanged;
            view = ResolveView(dataSource);
            if (view != null) view.ListChanged += OnListChanged;
            Reload(false);
        }

        /// <summary>Drops the rows and the source, without events.</summary>
        public void Clear()
        {
            if (view != null) view.ListChanged -= OnListChanged;
            view = null;
            rows.Clear();
            rowIndex.Clear();
            selected.Clear();
            focused = -1;
            ResetNotified();
            RowsReloaded?.Invoke();
            FillGrid();
        }

        private void ResetNotified() { notifiedFocus = null; notifiedSel = new List<DataRow>(); }

        /// <summary>Rebuilds the row list from the view. keep: keep focus and selection on the
        /// same DataRows where they survive; otherwise the first row is focused and selected.</summary>
        public void Reload(bool keep)
        {
            var oldFocusRow = GetRow(focused);
            var oldSel = selected.Select(GetRow).ToList();

            rows.Clear();
            rowIndex.Clear();
            if (view != null)
            {
                for (int i = 0; i < view.Count; i++)
                {
                    var r = view[i].Row;
                    if (rowIndex.ContainsKey(r)) continue;
                    rowIndex[r] = rows.Count;
                    rows.Add(r);
                }
            }
            RowsReloaded?.Invoke();

            selected = new List<int>();
            focused = -1;
            if (keep)
            {
                focused = IndexOf(oldFocusRow);
                foreach (var r in oldSel)
                {
                    int i = IndexOf(r);
                    if (i >= 0 && !selected.Contains(i)) selected.Add(i);
                }
            }
            if (focused < 0 && rows.Count > 0)
            {
                focused = 0;
                if (selected.Count == 0) selected.Add(0);
            }
            if (!MultiSelect()) { selected.Clear(); if (focused >= 0) selected.Add(focused); }

            FillGrid();
            PushSelection();
            Raise(false);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (writing) return;
                int i = -1;
                try { if (e.NewIndex >= 0 && e.NewIndex < view.Count) i = IndexOf(view[e.NewIndex].Row); }
                catch { i = -1; }
                if (i >= 0) { RefreshRow(i); return; }
            }
            if (writing) { reloadPending = true; return; }
            Reload(true);
        }

        // ---------------------------------------------------------------- values

        public static DataColumn FindColumn(DataRow r, string field)
        {
            if (r == null || string.IsNullOrEmpty(field)) return null;
            // DataColumnCollection's string indexer ignores letter case when the name is unique.
            return r.Table.Columns.Contains(field) ? r.Table.Columns[field] : null;
        }

        public static object ReadValue(DataRow r, string field)
        {
            var col = FindColumn(r, field);
            if (col == null) return null;
            try
            {
                if (r.RowState == DataRowState.Deleted) return r[col, DataRowVersion.Original];
                return r[col];
            }
            catch { return null; }
        }

        public static bool ValuesEqual(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull) return false;
            if (a.Equals(b)) return true;
            try
            {
                if ((a is IConvertible) && (b is IConvertible) && !(a is string && b is string))
                    return Convert.ToDecimal(a, CultureInfo.InvariantCulture) == Convert.ToDecimal(b, CultureInfo.InvariantCulture);
            }
            catch { }
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture).Trim(),
                                 Convert.ToString(b, CultureInfo.InvariantCulture).Trim(), StringComparison.Ordinal);
        }

        private static object ConvertTo(object v, DataColumn col)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            var t = col.DataType;
            if (t.IsInstanceOfType(v)) return v;
            if (v is string s && t != typeof(string) && s.Trim().Length == 0) return DBNull.Value;
            if (t == typeof(bool) && v is string bs)
            {
                if (bs.Trim() == "1") return true;
                if (bs.Trim() == "0") return false;
            }
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        private object CellValue(DataRow r, ColumnSpec s)
        {
            var v = ReadValue(r, s.FieldName);
            if (s.IsCheck) return ValuesEqual(v, s.ValueChecked);
            return v is DBNull ? null : v;
        }

        // ---------------------------------------------------------------- grid

        public void Attach(DataGridView g)
        {
            if (ReferenceEquals(grid, g)) return;
            Detach();
            grid = g;
            if (grid == null) return;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = System.Drawing.SystemColors.Window;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.SelectionChanged += GridSelectionChanged;
            grid.CurrentCellChanged += GridSelectionChanged;
            grid.CellValueChanged += GridCellValueChanged;
            grid.CellClick += GridCellClick;
            grid.KeyDown += GridKeyDown;
            grid.DataError += GridDataError;
            grid.HandleCreated += GridHandleCreated;
            if (grid is StandInGrid sg) sg.GestureEnded = () => Raise(false);
            BuildColumns();
            FillGrid();
            PushSelection();
        }

        public void Detach()
        {
            if (grid == null) return;
            grid.SelectionChanged -= GridSelectionChanged;
            grid.CurrentCellChanged -= GridSelectionChanged;
            grid.CellValueChanged -= GridCellValueChanged;
            grid.CellClick -= GridCellClick;
            grid.KeyDown -= GridKeyDown;
            grid.DataError -= GridDataError;
            grid.HandleCreated -= GridHandleCreated;
            if (grid is StandInGrid sg) sg.GestureEnded = null;
            filling = true;
            try { grid.Rows.Clear(); grid.Columns.Clear(); } finally { filling = false; }
            grid = null;
        }

        /// <summary>Replaces the column list. Same columns in the same order: updated in place;
        /// otherwise the grid's columns are rebuilt.</summary>
        public void SetColumns(IEnumerable<ColumnSpec> specs)
        {
            // Visible alone decides whether a column shows here, so a column with Visible true and
            // a negative VisibleIndex is still shown, placed last. In DevExpress a VisibleIndex of
            // -1 hides the column.
            var ordered = specs.Select((s, n) => new { s, n })
                .OrderBy(x => x.s.VisibleIndex >= 0 ? x.s.VisibleIndex : int.MaxValue).ThenBy(x => x.n)
                .Select(x => x.s).ToList();
            bool sameShape = grid != null && ordered.Count == columns.Count && grid.Columns.Count == columns.Count &&
                             ordered.Zip(columns, (a, b) => a.SameShape(b)).All(x => x);
            var old = columns;
            columns = ordered;
            if (grid == null) return;
            if (!sameShape)
            {
                BuildColumns();
                FillGrid();
                PushSelection();
                return;
            }
            filling = true;
            try
            {
                grid.AutoSizeColumnsMode = AutoWidth() ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                for (int c = 0; c < columns.Count; c++)
                {
                    ApplyColumn(grid.Columns[c], columns[c]);
                    if (columns[c].IsCheck && (!Equals(old[c].ValueChecked, columns[c].ValueChecked)))
                        for (int r = 0; r < rows.Count && r < grid.Rows.Count; r++)
                            grid.Rows[r].Cells[c].Value = CellValue(rows[r], columns[c]);
                }
            }
            finally { filling = false; }
        }

        private void ApplyColumn(DataGridViewColumn col, ColumnSpec s)
        {
            col.Tag = s;
            col.HeaderText = string.IsNullOrEmpty(s.Caption) ? (s.FieldName ?? "") : s.Caption;
            // Check cells are toggled by the engine itself (GridCellClick), never edited in place.
            col.ReadOnly = s.ReadOnly || s.IsCheck;
            col.Visible = s.Visible;
            // Header clicks never sort here, so rows keep the DataView's order. DevExpress grid
            // and tree-list columns sort on a header click by default.
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            // MaxWidth here only sets a starting width and turns off fill sizing for the column,
            // so the user can still drag the column wider. In DevExpress MaxWidth caps the
            // column's width.
            if (s.MaxWidth > 0)
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                col.Width = s.Width > 0 ? Math.Min(s.Width, s.MaxWidth) : s.MaxWidth;
            }
            else
            {
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                if (s.Width > 0)
                {
                    col.Width = s.Width;
                    col.FillWeight = s.Width;
                }
            }
        }

        private void BuildColumns()
        {
            if (grid == null) return;
            filling = true;
            try
            {
                grid.Rows.Clear();
                grid.Columns.Clear();
                grid.AutoSizeColumnsMode = AutoWidth() ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                foreach (var s in columns)
                {
                    DataGridViewColumn col = s.IsCheck ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                                                       : new DataGridViewTextBoxColumn();
                    col.Name = s.FieldName ?? "";
                    ApplyColumn(col, s);
                    grid.Columns.Add(col);
                }
            }
            finally { filling = false; }
        }

        private void FillGrid()
        {
            if (grid == null) return;
            filling = true;
            try
            {
                grid.Rows.Clear();
                if (grid.Columns.Count == 0) return;
                foreach (var r in rows)
                    grid.Rows.Add(columns.Select(s => CellValue(r, s)).ToArray());
            }
            finally { filling = false; }
        }

        private void RefreshRow(int i)
        {
            if (grid == null || i < 0 || i >= grid.Rows.Count) return;
            filling = true;
            try
            {
                for (int c = 0; c < columns.Count && c < grid.Columns.Count; c++)
                    grid.Rows[i].Cells[c].Value = CellValue(rows[i], columns[c]);
            }
            finally { filling = false; }
        }

        private void PushSelection()
        {
            if (grid == null) return;
            syncing = true;
            try
            {
                grid.MultiSelect = MultiSelect();
                int vc = -1;
                for (int c = 0; c < grid.Columns.Count; c++) if (grid.Columns[c].Visible) { vc = c; break; }
                if (focused >= 0 && vc >= 0 && focused < grid.Rows.Count)
                {
                    if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != focused)
                        grid.CurrentCell = grid.Rows[focused].Cells[vc];
                }
                grid.ClearSelection();
                foreach (int i in selected)
                    if (i < grid.Rows.Count) grid.Rows[i].Selected = true;
            }
            catch { /* the grid is only the display; the engine's state stands */ }
            finally { syncing = false; }
        }

        private void GridHandleCreated(object sender, EventArgs e) => PushSelection();

        private void GridSelectionChanged(object sender, EventArgs e)
        {
            if (syncing || filling || grid == null) return;
            int newFocus = grid.CurrentCell != null ? grid.CurrentCell.RowIndex : -1;
            var set = new SortedSet<int>();
            foreach (DataGridViewRow r in grid.SelectedRows) if (r.Index >= 0 && r.Index < rows.Count) set.Add(r.Index);
            if (!MultiSelect()) { set.Clear(); if (newFocus >= 0) set.Add(newFocus); }

            var newSel = selected.Where(set.Contains).ToList();
            foreach (int i in set) if (!newSel.Contains(i)) newSel.Add(i);
            focused = newFocus < rows.Count ? newFocus : -1;
            selected = newSel;
            if (grid is StandInGrid sg && sg.InGesture) return;   // reported when the gesture ends
            Raise(true);
        }

        private void GridCellClick(object sender, DataGridViewCellEventArgs e) => ToggleCheck(e.RowIndex, e.ColumnIndex);

        private void GridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Space || grid.CurrentCell == null) return;
            if (ToggleCheck(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex)) e.Handled = true;
        }

        /// <summary>Ticks or clears an editable check cell: the row gets ValueChecked or
        /// ValueUnchecked at once.</summary>
        private bool ToggleCheck(int rowIdx, int colIdx)
        {
            if (grid == null || rowIdx < 0 || rowIdx >= rows.Count || colIdx < 0 || colIdx >= grid.Columns.Count) return false;
            var s = grid.Columns[colIdx].Tag as ColumnSpec;
            if (s == null || !s.IsCheck || s.ReadOnly) return false;
            var r = rows[rowIdx];
            var col = FindColumn(r, s.FieldName);
            if (col == null) return false;
            bool isChecked = ValuesEqual(ReadValue(r, s.FieldName), s.ValueChecked);
            // The row takes the new value at once on a click or Space. In DevExpress a check
            // editor's new value reaches the row only when the editor closes or PostEditor is
            // called.
            WriteFromGrid(r, col, isChecked ? s.ValueUnchecked : s.ValueChecked);
            return true;
        }

        private void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || grid == null || e.RowIndex < 0 || e.RowIndex >= rows.Count || e.ColumnIndex < 0) return;
            var s = grid.Columns[e.ColumnIndex].Tag as ColumnSpec;
            if (s == null) return;
            var r = rows[e.RowIndex];
            var col = FindColumn(r, s.FieldName);
            if (col == null) { RefreshRow(e.RowIndex); return; }
            object shown = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            object value = s.IsCheck ? ((shown is bool b && b) ? s.ValueChecked : s.ValueUnchecked) : shown;
            WriteFromGrid(r, col, value);
        }

        /// <summary>Writes an edit made in the grid to its row. A change that reshapes the list
        /// (e.g. the row leaves a filtered view) is applied after the grid's event is over.</summary>
        private void WriteFromGrid(DataRow r, DataColumn col, object value)
        {
            bool ok = true;
            writing = true;
            // A value the column's type cannot take is dropped without a message, and the cell
            // shows the row's value again. A DevExpress grid reports the invalid value and keeps
            // the editor open by default.
            try { r[col] = ConvertTo(value, col); }
            catch { ok = false; }
            finally { writing = false; }
            if (reloadPending)
            {
                reloadPending = false;
                if (grid != null && grid.IsHandleCreated) grid.BeginInvoke(new Action(() => Reload(true)));
                else Reload(true);
            }
            else RefreshRow(IndexOf(r));
            if (!ok) RefreshRow(IndexOf(r));
        }

        private void GridDataError(object sender, DataGridViewDataErrorEventArgs e) => e.ThrowException = false;

        /// <summary>Commits the cell being edited to its row.</summary>
        public void PostEditor()
        {
            if (grid == null) return;
            try
            {
                if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                if (grid.IsCurrentCellInEditMode) grid.EndEdit();
            }
            catch { }
        }

        // ---------------------------------------------------------------- selection by code

        /// <summary>Focuses row i and makes it the only selected row (as a plain click does).</summary>
        public void FocusRow(int i)
        {
            if (i < 0 || i >= rows.Count) return;
            focused = i;
            selected = new List<int> { i };
            PushSelection();
            Raise(false);
        }

        public void SetSelected(int i, bool value)
        {
            if (i < 0 || i >= rows.Count) return;
            if (value == selected.Contains(i)) return;
            if (value && !MultiSelect()) { FocusRow(i); return; }
            if (value) selected.Add(i); else selected.Remove(i);
            PushSelection();
            Raise(false);
        }

        public void SetSelection(IEnumerable<int> indices)
        {
            var list = new List<int>();
            foreach (int i in indices) if (i >= 0 && i < rows.Count && !list.Contains(i)) list.Add(i);
            if (!MultiSelect() && list.Count > 1) list = new List<int> { list[0] };
            if (list.Count > 0 && !list.Contains(focused)) focused = list[0];
            selected = list;
            PushSelection();
            Raise(false);
        }

        /// <summary>Reports focus and selection that differ from what was last reported. Nothing
        /// is reported while no row is selected, nor (fromGrid) while the grid is between the
        /// steps of one click, with the focused row not yet among the selected ones.</summary>
        private void Raise(bool fromGrid)
        {
            // Nothing is reported once the selection is empty, so clearing the rows or the
            // selection never reaches FocusChanged or SelectionChanged. DevExpress views also
            // report a focus or selection that has become empty.
            if (SuppressEvents() || selected.Count == 0) return;
            if (fromGrid && MultiSelect() && focused >= 0 && !selected.Contains(focused)) return;
            var focusRow = GetRow(focused);
            var selRows = selected.Select(GetRow).ToList();
            bool focusChanged = focused >= 0 && !ReferenceEquals(focusRow, notifiedFocus);
            bool selChanged = selRows.Count != notifiedSel.Count || selRows.Any(r => !notifiedSel.Contains(r));
            notifiedFocus = focusRow;
            notifiedSel = selRows;
            if (focusChanged) FocusChanged?.Invoke(focused);
            if (selChanged) SelectionChanged?.Invoke();
        }
    }
}
