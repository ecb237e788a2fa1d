// Stand-in for the DevExpress GridControl (NOT DevExpress itself), written from the way the
// Security screens call it: a Control holding a DataGridView in which its MainView (a GridView)
// shows the bound DataView. The level tree, repository items, view collection and summary items
// the designer code fills are kept as plain data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.StandIn;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new StandInGrid();
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Controls.Add(Grid);
            LevelTree = new GridLevelNode();
            RepositoryItems = new RepositoryItemCollection();
            ViewCollection = new ViewRepositoryCollection();
            Grid.Click += (s, e) =>
            {
                (mainView as GridView)?.RaiseClick(e);
                OnClick(e);
            };
        }

        /// <summary>A DataView, DataTable or DataSet (first table), or null.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                (DefaultView as GridView)?.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (ReferenceEquals(mainView, value)) return;
                (mainView as GridView)?.DetachFromGrid();
                mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.GridControl = this;
                (value as GridView)?.AttachToGrid();
            }
        }

        /// <summary>The main view; a GridView is made when none was set.</summary>
        public BaseView DefaultView
        {
            get
            {
                if (mainView == null) MainView = new GridView();
                return mainView;
            }
        }

        public GridLevelNode LevelTree { get; }
        public RepositoryItemCollection RepositoryItems { get; }
        public ViewRepositoryCollection ViewCollection { get; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub; in DevExpress they suspend and then
        /// resume the control's initialization, so that layout and data updates made between the
        /// two calls are put off until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GridLevelNode
    {
        public string RelationName { get; set; } = "";
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridLevelNodeCollection : IEnumerable<GridLevelNode>
    {
        private readonly List<GridLevelNode> list = new List<GridLevelNode>();
        public int Count => list.Count;
        public GridLevelNode this[int index] => list[index];
        public void Add(GridLevelNode node) => list.Add(node);
        public void AddRange(GridLevelNode[] nodes) => list.AddRange(nodes);
        public IEnumerator<GridLevelNode> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        private readonly List<RepositoryItem> list = new List<RepositoryItem>();
        public int Count => list.Count;
        public RepositoryItem this[int index] => list[index];
        public void Add(RepositoryItem item) => list.Add(item);
        public void AddRange(RepositoryItem[] items) => list.AddRange(items);
        public IEnumerator<RepositoryItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ViewRepositoryCollection : IEnumerable<BaseView>
    {
        private readonly List<BaseView> list = new List<BaseView>();
        public int Count => list.Count;
        public BaseView this[int index] => list[index];
        public bool Contains(BaseView view) => list.Contains(view);
        public void Add(BaseView view) { if (view != null && !list.Contains(view)) list.Add(view); }
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
        public IEnumerator<BaseView> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A summary definition, kept as plain data (the stand-in draws no summaries).</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; } = "";
        public string DisplayFormat { get; set; } = "";
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }
        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : IEnumerable<GridSummaryItem>
    {
        private readonly List<GridSummaryItem> list = new List<GridSummaryItem>();
        public int Count => list.Count;
        public GridSummaryItem this[int index] => list[index];
        public void Add(GridSummaryItem item) => list.Add(item);
        public void AddRange(GridSummaryItem[] items) => list.AddRange(items);
        public IEnumerator<GridSummaryItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
