// Stand-in for the DevExpress grid views (NOT DevExpress itself): BaseView and GridView, written
// from the way the Security screens call them. A GridView shows its GridControl's DataView in the
// control's DataGridView: FieldName columns (made from the data when none were added), check
// columns edited through RepositoryItemCheckEdit and written back to the row, row handles (the
// row's position in the list), the selected rows in selection order, PostEditor, SelectionChanged
// and Click, and ExportToXls writing the visible columns and rows as SpreadsheetML.
//
// Conventions of the stand-in: binding a source with rows focuses and selects its first row;
// SelectionChanged is raised only while at least one row is selected.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using DevExpress.Data;
using DevExpress.StandIn;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public virtual GridControl GridControl { get; set; }
        /// <summary>Commits the value of the cell being edited to its row.</summary>
        public virtual void PostEditor() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>
    /// AllowFilter and AllowQuickHideColumns are only stored, and the stub offers no column filter
    /// menu or column hiding. In DevExpress they govern filtering from the column headers and
    /// dragging columns off the header.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsPrint { public bool EnableAppearanceEvenRow { get; set; } }

    /// <summary>
    /// ShowAutoFilterRow and ShowGroupPanel are only stored, and the stub draws neither. In
    /// DevExpress they show the auto filter row and the group panel; only ColumnAutoWidth is read
    /// here.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
    }

    public class AppearanceOptions { public bool UseBackColor { get; set; } }

    public class AppearanceObject
    {
        public Color BackColor { get; set; } = Color.Empty;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class GridViewAppearances { public AppearanceObject GroupRow { get; } = new AppearanceObject(); }

    public class GridView : BaseView
    {
        internal readonly RowListEngine Engine = new RowListEngine();
        private GridControl gridControl;
        private int initCount;
        private bool autoColumns;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Engine.MultiSelect = () => OptionsSelection.MultiSelect;
            Engine.AutoWidth = () => OptionsView.ColumnAutoWidth;
            Engine.SuppressEvents = () => initCount > 0;
            // SelectionChanged gets default-constructed arguments here and is never raised when
            // the selection becomes empty. DevExpress also raises it when the selection is
            // cleared, and its arguments tell what changed.
            Engine.SelectionChanged = () => OnSelectionChanged(new SelectionChangedEventArgs());
        }

        public GridColumnCollection Columns { get; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public ViewOptionsBehavior OptionsBehavior { get; } = new ViewOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public ViewOptionsMenu OptionsMenu { get; } = new ViewOptionsMenu();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public ViewOptionsSelection OptionsSelection { get; } = new ViewOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        /// <summary>
        /// Only stored, since nothing in the stub reads it, whereas DevExpress shows or hides the
        /// vertical scroll bar by it.
        /// </summary>
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

        public event EventHandler Click;
        public event SelectionChangedEventHandler SelectionChanged;

        public override GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (ReferenceEquals(gridControl, value)) return;
                if (gridControl != null && ReferenceEquals(gridControl.MainView, this)) DetachFromGrid();
                gridControl = value;
                if (value == null) return;
                if (value.MainView == null) value.MainView = this;       // attaches
                else if (ReferenceEquals(value.MainView, this)) AttachToGrid();
            }
        }

        // ------------------------------------------------------------------ rows

        /// <summary>Number of rows shown (row handles run from 0 to RowCount - 1).</summary>
        public int RowCount => Engine.RowCount;

        public DataRow GetDataRow(int rowHandle) => Engine.GetRow(rowHandle);

        /// <summary>The selected row handles, in the order they were selected.</summary>
        public int[] GetSelectedRows() => Engine.Selected.ToArray();
        public int SelectedRowsCount => Engine.Selected.Count;

        public override void PostEditor() => Engine.PostEditor();

        // ------------------------------------------------------------------ export

        /// <summary>Writes the visible columns (captions, then values of every row shown) to
        /// filePath as an Excel 2003 XML workbook (SpreadsheetML), which spreadsheets open.</summary>
        public void ExportToXls(string filePath)
        {
            // This stub writes SpreadsheetML XML text with bare cell values and no formatting,
            // into whatever file name it is given. DevExpress's ExportToXls writes a binary XLS
            // workbook through its printing and export system.
            var cols = Engine.Columns.Where(c => c.Visible).ToList();
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            using (var w = XmlWriter.Create(filePath, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("", "Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("", "Worksheet", ss);
                w.WriteAttributeString("ss", "Name", ss, "Sheet1");
                w.WriteStartElement("", "Table", ss);
                w.WriteStartElement("", "Row", ss);
                foreach (var c in cols) WriteCell(w, ss, string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption);
                w.WriteEndElement();
                foreach (var r in Engine.Rows)
                {
                    w.WriteStartElement("", "Row", ss);
                    foreach (var c in cols) WriteCell(w, ss, RowListEngine.ReadValue(r, c.FieldName));
                    w.WriteEndElement();
                }
                w.WriteEndElement(); // Table
                w.WriteEndElement(); // Worksheet
                w.WriteEndElement(); // Workbook
                w.WriteEndDocument();
            }
        }

        private static void WriteCell(XmlWriter w, string ss, object value)
        {
            w.WriteStartElement("", "Cell", ss);
            if (value != null && !(value is DBNull))
            {
                string type = "String", text;
                switch (value)
                {
                    case bool b: type = "Boolean"; text = b ? "1" : "0"; break;
                    case DateTime d: text = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); break;
                    case byte _: case sbyte _: case short _: case ushort _: case int _: case uint _:
                    case long _: case ulong _: case float _: case double _: case decimal _:
                        type = "Number"; text = Convert.ToString(value, CultureInfo.InvariantCulture); break;
                    default: text = Convert.ToString(value, CultureInfo.InvariantCulture); break;
                }
                w.WriteStartElement("", "Data", ss);
                w.WriteAttributeString("ss", "Type", ss, type);
                w.WriteString(new string(text.Where(XmlConvert.IsXmlChar).ToArray()));
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        // ------------------------------------------------------------------ internals

        public override void BeginInit() { initCount++; }
        public override void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) RefreshColumns();
        }

        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e) => SelectionChanged?.Invoke(this, e);

        internal void RaiseClick(EventArgs e) => Click?.Invoke(this, e);

        internal void AttachToGrid()
        {
            if (gridControl == null || !ReferenceEquals(gridControl.MainView, this)) return;
            Engine.Attach(gridControl.Grid);
            OnDataSourceChanged();
        }

        internal void DetachFromGrid() => Engine.Detach();

        internal void OnDataSourceChanged()
        {
            var src = gridControl != null && ReferenceEquals(gridControl.MainView, this) ? gridControl.DataSource : null;
            var view = RowListEngine.ResolveView(src);
            if (view != null && (Columns.Count == 0 || autoColumns)) PopulateColumns(view.Table);
            RefreshColumns();
            Engine.SetSource(src);
        }

        private void PopulateColumns(DataTable table)
        {
            Columns.FillFrom(table);
            autoColumns = true;
        }

        internal void OnColumnsAdded() { autoColumns = false; RefreshColumns(); }

        internal void RefreshColumns()
        {
            Engine.SetColumns(Columns.Select(c =>
            {
                var check = c.ColumnEdit as RepositoryItemCheckEdit;
                return new ColumnSpec
                {
                    Owner = c,
                    FieldName = c.FieldName,
                    Caption = c.Caption,
                    Visible = c.Visible,
                    VisibleIndex = c.VisibleIndex,
                    Width = c.Width,
                    MaxWidth = c.MaxWidth,
                    ReadOnly = !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly,
                    IsCheck = check != null,
                    ValueChecked = check != null ? check.ValueChecked : true,
                    ValueUnchecked = check != null ? check.ValueUnchecked : false,
                };
            }).ToList());
        }
    }
}
