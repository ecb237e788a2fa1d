// Stand-in for the DevExpress TreeList control (NOT DevExpress itself), written from the way the
// Security screens call it. The screens never set ParentFieldName, so every bound row is a root
// node: this TreeList is a flat, data-bound list (a DataGridView inside) with the focused node, the
// selected nodes (in selection order), the column list, the option objects the designer code sets
// (plain data; MultiSelect and Editable take effect), and the events AfterFocusNode and
// SelectionChanged, raised for the user's clicks and for selection made by code alike.
//
// Conventions of the stand-in: binding a source with rows focuses and selects its first node;
// SelectionChanged is raised only while at least one node is selected (the screens read
// Selection[0] in their handlers); AfterFocusNode is raised before SelectionChanged, and both
// before Click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.StandIn;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; }
    }

    public class TreeListOptionsView
    {
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
    }

    /// <summary>The selected nodes, in the order they were selected.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList tree;
        internal TreeListMultiSelection(TreeList tree) { this.tree = tree; }

        public int Count => tree.Engine.Selected.Count;
        public TreeListNode this[int index] => tree.NodeAt(tree.Engine.Selected[index]);
        public bool Contains(TreeListNode node) => node != null && node.TreeList == tree && tree.Engine.Selected.Contains(node.Id);
        public void Add(TreeListNode node) { if (node != null && node.TreeList == tree) tree.Engine.SetSelected(node.Id, true); }
        public void Remove(TreeListNode node) { if (node != null && node.TreeList == tree) tree.Engine.SetSelected(node.Id, false); }
        public void Set(IEnumerable<TreeListNode> nodes) =>
            tree.Engine.SetSelection(nodes.Where(n => n != null && n.TreeList == tree).Select(n => n.Id));
        public void Clear() => tree.Engine.SetSelection(new int[0]);

        public IEnumerator<TreeListNode> GetEnumerator() => tree.Engine.Selected.Select(tree.NodeAt).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeList : Control, ISupportInitialize
    {
        private readonly DataGridView grid = new StandInGrid();
        internal readonly RowListEngine Engine = new RowListEngine();
        private readonly Dictionary<DataRow, TreeListNode> nodeCache = new Dictionary<DataRow, TreeListNode>();
        private readonly List<TreeListNode> nodeList = new List<TreeListNode>();
        private object dataSource;
        private int initCount;
        private bool autoColumns;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this);
            Selection = new TreeListMultiSelection(this);
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            Engine.MultiSelect = () => OptionsSelection.MultiSelect;
            Engine.SuppressEvents = () => initCount > 0;
            Engine.RowsReloaded = RebuildNodes;
            Engine.FocusChanged = i => OnAfterFocusNode(new NodeEventArgs(NodeAt(i)));
            Engine.SelectionChanged = () => OnSelectionChanged(EventArgs.Empty);
            Engine.Attach(grid);
            grid.Click += (s, e) => OnClick(e);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListMultiSelection Selection { get; }
        public ViewOptionsBehavior OptionsBehavior { get; } = new ViewOptionsBehavior();
        public ViewOptionsMenu OptionsMenu { get; } = new ViewOptionsMenu();
        public ViewOptionsSelection OptionsSelection { get; } = new ViewOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>Names the key column; matched without regard to letter case.</summary>
        public string KeyFieldName { get; set; } = "";

        public event NodeEventHandler AfterFocusNode;
        public event EventHandler SelectionChanged;

        /// <summary>A DataView, DataTable or DataSet (first table), or null.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                var view = RowListEngine.ResolveView(value);
                if (view != null && (Columns.Count == 0 || autoColumns)) PopulateColumns(view.Table);
                RefreshColumns();
                Engine.SetSource(value);
            }
        }

        public TreeListNode FocusedNode
        {
            get => NodeAt(Engine.Focused);
            set { if (value != null && value.TreeList == this) Engine.FocusRow(value.Id); }
        }

        /// <summary>Removes every node and detaches the data source.</summary>
        public void ClearNodes()
        {
            dataSource = null;
            Engine.Clear();
        }

        /// <summary>Every node is a root node, so there is nothing to expand.</summary>
        public void ExpandAll() { }

        protected virtual void OnAfterFocusNode(NodeEventArgs e) => AfterFocusNode?.Invoke(this, e);
        protected virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);

        public void BeginInit() { initCount++; }
        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) RefreshColumns();
        }

        // ------------------------------------------------------------------ internals

        internal TreeListNode NodeAt(int i) => i >= 0 && i < nodeList.Count ? nodeList[i] : null;
        internal IReadOnlyList<TreeListNode> NodeList => nodeList;

        private void RebuildNodes()
        {
            nodeList.Clear();
            var live = new HashSet<DataRow>();
            for (int i = 0; i < Engine.RowCount; i++)
            {
                var r = Engine.GetRow(i);
                live.Add(r);
                if (!nodeCache.TryGetValue(r, out var n)) nodeCache[r] = n = new TreeListNode(this, r);
                n.Id = i;
                nodeList.Add(n);
            }
            foreach (var dead in nodeCache.Keys.Where(r => !live.Contains(r)).ToList()) nodeCache.Remove(dead);
        }

        private void PopulateColumns(DataTable table)
        {
            Columns.FillFrom(table);
            autoColumns = true;
        }

        internal void OnColumnsAdded() { autoColumns = false; RefreshColumns(); }

        internal void RefreshColumns()
        {
            Engine.SetColumns(Columns.Select((c, n) => new ColumnSpec
            {
                Owner = c,
                FieldName = c.FieldName,
                Caption = c.Caption,
                Visible = c.Visible,
                VisibleIndex = c.VisibleIndex,
                Width = c.Width,
                ReadOnly = !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit,
            }).ToList());
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>One bound row. Values are read by field name from the row, so fields that are not
    /// shown as columns can be read too.</summary>
    public class TreeListNode
    {
        internal TreeListNode(TreeList tree, DataRow row) { TreeList = tree; Row = row; }

        public TreeList TreeList { get; }
        /// <summary>The node's position in the list.</summary>
        public int Id { get; internal set; }
        internal DataRow Row { get; }

        /// <summary>Field name (any letter case), TreeListColumn, or column position.</summary>
        public object this[object columnId] => GetValue(columnId);

        public object GetValue(object columnId)
        {
            string field;
            switch (columnId)
            {
                case TreeListColumn c: field = c.FieldName; break;
                case int i: field = i >= 0 && i < TreeList.Columns.Count ? TreeList.Columns[i].FieldName : null; break;
                default: field = Convert.ToString(columnId); break;
            }
            return RowListEngine.ReadValue(Row, field);
        }

        public bool Selected
        {
            get => TreeList.Engine.Selected.Contains(Id) && TreeList.NodeAt(Id) == this;
            set { if (TreeList.NodeAt(Id) == this) TreeList.Engine.SetSelected(Id, value); }
        }

        public bool Focused => TreeList.FocusedNode == this;
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeList tree;
        internal TreeListNodes(TreeList tree) { this.tree = tree; }

        public int Count => tree.NodeList.Count;
        public TreeListNode this[int index] => tree.NodeList[index];
        public void Clear() => tree.ClearNodes();

        public IEnumerator<TreeListNode> GetEnumerator() => tree.NodeList.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A tree-list column (see Columns.cs).</summary>
    public class TreeListColumn : ColumnBase { }

    public class TreeListColumnCollection : ColumnCollection<TreeListColumn>
    {
        internal TreeListColumnCollection(TreeList tree) : base(tree.RefreshColumns, tree.OnColumnsAdded) { }
    }
}
