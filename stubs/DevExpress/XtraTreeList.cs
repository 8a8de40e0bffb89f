// Stands in for DevExpress (DevExpress.XtraTreeList): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Menu;

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, CheckedState, Selected, ImageIndex, Tag, User1 }

    public class NodeChangedEventArgs : EventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) { Node = node; ChangeType = changeType; }
        public TreeListNode Node { get; }
        public NodeChangeTypeEnum ChangeType { get; }
    }
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, Point point) { Menu = menu; Point = point; }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public enum HitInfoType { None, Empty, Cell, Column, Button }
    public enum TreeListState { Regular, Editing, NodeDragging, ColumnDragging }

    public class TreeListHitInfo
    {
        public TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node, Columns.TreeListColumn column) { HitInfoType = hitInfoType; Node = node; Column = column; }
        public HitInfoType HitInfoType { get; }
        public TreeListNode Node { get; }
        public Columns.TreeListColumn Column { get; }
    }

    /// <summary>
    /// This stub never reads these flags. Cells are never edited in place and columns are never
    /// made from the data, unlike DevExpress, where Editable and AutoPopulateColumns control both.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; public bool PopulateServiceColumns { get; set; } public bool AutoPopulateColumns { get; set; } = true; }
    /// <summary>
    /// Only ShowVertLines is read, by OnDrawNode. ShowHorzLines and ShowIndicator change nothing
    /// here, unlike DevExpress, which draws row lines and an indicator column by them.
    /// </summary>
    public class TreeListOptionsView { public bool ShowVertLines { get; set; } = true; public bool ShowHorzLines { get; set; } = true; public bool ShowIndicator { get; set; } = true; }

    public class GetStateImageEventArgs : EventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
        public int NodeImageIndex { get; set; } = -1;
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, Columns.TreeListColumn column, DevExpress.XtraEditors.Repository.RepositoryItem item) { Node = node; Column = column; RepositoryItem = item; }
        public TreeListNode Node { get; }
        public Columns.TreeListColumn Column { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(TreeListNode node, Columns.TreeListColumn column, object value) { Node = node; Column = column; Value = value; DisplayText = value?.ToString() ?? string.Empty; }
        public TreeListNode Node { get; }
        public Columns.TreeListColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    // A tree view: a right click raises PopupMenuShowing with the node's menu; check changes raise NodeChanged.
    // With two or more visible columns each node's row shows one cell per column, side by side at the columns' widths
    // (the first holds the tree's indent), and a button editor's cell shows its button.
    public class TreeList : TreeView, ISupportInitialize
    {
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event NodeChangedEventHandler NodeChanged;
        public TreeListNode FocusedNode { get { return SelectedNode as TreeListNode; } set { SelectedNode = value; } }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void BeginInit() { }
        public void EndInit()
        {
            if (VisibleColumns.Count < 2) return;
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            FullRowSelect = true;
            if (Parent == null) return;
            // The column headers: a strip docked above the tree in its parent (docked before the tree, after its other neighbours).
            var header = new Panel { Dock = DockStyle.Top, Height = ItemHeight + 6 };
            header.Paint += (s, e) => { int x = 0; foreach (var c in VisibleColumns) { var r = new Rectangle(x, 0, c.Width, header.Height); ControlPaint.DrawButton(e.Graphics, r, ButtonState.Normal); TextRenderer.DrawText(e.Graphics, c.Caption, Font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis); x += c.Width; } };
            Parent.Controls.Add(header);
            Parent.Controls.SetChildIndex(header, Parent.Controls.GetChildIndex(this) + 1);
        }

        private List<Columns.TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            base.OnDrawNode(e);
            int x = 0;
            var node = (TreeListNode)e.Node;
            var color = (e.State & TreeNodeStates.Selected) != 0 && Focused ? SystemColors.HighlightText : ForeColor;
            if (color == SystemColors.HighlightText) e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds.X, e.Bounds.Y, ClientSize.Width - e.Bounds.X, e.Bounds.Height);
            foreach (var column in VisibleColumns)
            {
                var cell = new Rectangle(x, e.Bounds.Y, column.Width, e.Bounds.Height);
                var text = Rectangle.FromLTRB(Math.Max(x, e.Bounds.X), cell.Y, cell.Right - 1, cell.Bottom);
                if (GetNodeCellEditor(node, column) is DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit edit && edit.Buttons.Count > 0)
                {
                    ControlPaint.DrawButton(e.Graphics, new Rectangle(cell.Right - 20, cell.Y, 18, cell.Height), ButtonState.Normal);
                    TextRenderer.DrawText(e.Graphics, "...", Font, new Rectangle(cell.Right - 20, cell.Y, 18, cell.Height), SystemColors.ControlText);
                    text.Width -= 20;
                }
                TextRenderer.DrawText(e.Graphics, GetDisplayText(node, column), Font, text, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (OptionsView.ShowVertLines) e.Graphics.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Y, cell.Right - 1, cell.Bottom);
                x += column.Width;
            }
        }

        // Data binding: a list of records becomes nodes, nested by KeyFieldName/ParentFieldName; the first visible column gives the text.
        private object _dataSource;
        public object DataSource { get { return _dataSource; } set { _dataSource = value; RefreshDataSource(); } }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string ImageIndexFieldName { get; set; }
        public Columns.TreeListColumnCollection Columns { get; } = new Columns.TreeListColumnCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public new object StateImageList { get; set; }
        /// <summary>
        /// This is always Regular in this stub, unlike DevExpress, where it reports what the
        /// control is doing, such as editing a cell or dragging a node or column.
        /// </summary>
        public TreeListState State => TreeListState.Regular;
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public event GetStateImageEventHandler GetStateImage;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        public virtual void RefreshDataSource()
        {
            var selected = GetDataRecordByNode(FocusedNode);
            BeginUpdate();
            Nodes.Clear();
            // A DataTable is an IListSource, not an IEnumerable, so binding one gives an empty
            // tree in this stub, unlike DevExpress, which binds to it.
            var records = (_dataSource as System.Collections.IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            var nodes = records.Select(r => new TreeListNode { Tag = r }).ToList();
            for (int i = 0; i < records.Count; i++)
            {
                var parentKey = Read(records[i], ParentFieldName);
                var parent = parentKey == null ? null : nodes.FirstOrDefault(n => n != nodes[i] && Equals(Read(n.Tag, KeyFieldName), parentKey));
                (parent == null ? Nodes : parent.Nodes).Add(nodes[i]);
                var column = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault();
                nodes[i].Text = GetDisplayText(nodes[i], column);
                var args = new GetStateImageEventArgs(nodes[i]);
                GetStateImage?.Invoke(this, args);
                nodes[i].StateImageIndex = args.NodeImageIndex;
            }
            EndUpdate();
            FocusedNode = nodes.FirstOrDefault(n => n.Tag == selected && selected != null);
        }

        private string GetDisplayText(TreeListNode node, Columns.TreeListColumn column)
        {
            if (column == null) return node.Tag?.ToString();
            var value = Read(node.Tag, column.FieldName);
            var args = new CustomColumnDisplayTextEventArgs(node, column, value);
            CustomColumnDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }

        private static object Read(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            // Reflection finds only public properties, so a DataRowView's columns read as null
            // here, unlike DevExpress, which reads DataView columns by name.
            return record.GetType().GetProperty(field)?.GetValue(record, null);
        }

        public object GetDataRecordByNode(TreeListNode node) { return node?.Tag; }
        public object GetRowCellValue(TreeListNode node, Columns.TreeListColumn column) { return Read(node?.Tag, column?.FieldName); }
        public TreeListNode FindNodeByKeyID(object key) { return AllNodes(Nodes).FirstOrDefault(n => Equals(Read(n.Tag, KeyFieldName)?.ToString(), key?.ToString())); }
        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }
        // Bound: the node's record and its children's leave the bound list too, so a rebind does not bring them back.
        public void DeleteNode(TreeListNode node)
        {
            if (node == null) return;
            foreach (var n in new[] { node }.Concat(AllNodes(node.Nodes)).ToList()) (_dataSource as System.Collections.IList)?.Remove(n.Tag);
            node.Remove();
        }
        public int FocusedRowIndex
        {
            get { return AllNodes(Nodes).ToList().IndexOf(FocusedNode); }
            set { var all = AllNodes(Nodes).ToList(); FocusedNode = value >= 0 && value < all.Count ? all[value] : null; }
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                if (n is TreeListNode t) yield return t;
                foreach (var c in AllNodes(n.Nodes)) yield return c;
            }
        }

        // The node under the point and the column whose cell it is in (the first one where the tree shows one text per node).
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var node = GetNodeAt(point) as TreeListNode;
            int x = 0;
            var column = VisibleColumns.Count < 2 ? VisibleColumns.FirstOrDefault() : VisibleColumns.FirstOrDefault(c => point.X >= x && point.X < (x += c.Width));
            // Only Empty or Cell comes out here, so a point on a node's expand button still gives
            // Cell, unlike DevExpress, which reports it as Button.
            return new TreeListHitInfo(node == null ? HitInfoType.Empty : HitInfoType.Cell, node, node == null ? null : column);
        }

        // The editor a cell of the node uses.
        public DevExpress.XtraEditors.Repository.RepositoryItem GetNodeCellEditor(TreeListNode node, Columns.TreeListColumn column)
        {
            var args = new GetCustomNodeCellEditEventArgs(node, column, column?.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (e.Node is TreeListNode n) NodeChanged?.Invoke(this, new NodeChangedEventArgs(n, NodeChangeTypeEnum.CheckedState));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            var node = GetNodeAt(e.Location) as TreeListNode;
            if (node != null) SelectedNode = node;
            var args = new PopupMenuShowingEventArgs(new TreeListNodeMenu(this, node), e.Location);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu.Items.Count > 0) args.Menu.ToContextMenu().Show(this, e.Location);
        }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    using DevExpress.XtraTreeList.Nodes;

    public class TreeListNodeMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        public TreeListNodeMenu(TreeList treeList, TreeListNode node) { TreeList = treeList; Node = node; }
        public TreeList TreeList { get; }
        public TreeListNode Node { get; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
}

namespace DevExpress.XtraTreeList.Columns
{
}

namespace DevExpress.XtraTreeList.Nodes
{
    // A node keeps one value per column; the first column's value is its text.
    public class TreeListNode : System.Windows.Forms.TreeNode
    {
        private readonly Dictionary<int, object> _values = new Dictionary<int, object>();
        /// <summary>
        /// These values are not read from or written to a bound node's record, unlike DevExpress,
        /// where a bound node's cells come from its data record.
        /// </summary>
        public object this[int column] { get { return _values.TryGetValue(column, out var v) ? v : null; } set { _values[column] = value; if (column == 0) Text = value?.ToString(); } }
        public TreeListNode ParentNode => Parent as TreeListNode;
        /// <summary>
        /// Index counts only among siblings, so nodes under different parents can share an Id in
        /// this stub, unlike DevExpress, which gives each node its own Id.
        /// </summary>
        public int Id => Index;
        public bool HasChildren => Nodes.Count > 0;
        public new TreeListNode PrevNode => base.PrevNode as TreeListNode;
        public new TreeListNode NextNode => base.NextNode as TreeListNode;
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } // hidden until made visible, as in DevExpress
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public System.Windows.Forms.SortOrder SortOrder { get; set; }
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    public class TreeListOptionsColumn { public bool AllowEdit { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowMove { get; set; } = true; public bool ReadOnly { get; set; } }

    public class TreeListColumnCollection : System.Collections.Generic.List<TreeListColumn>
    {
        public TreeListColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
        public TreeListColumn ColumnByFieldName(string fieldName) => this[fieldName];
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column, object obj) { Node = node; Column = column; Object = obj; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; }
        public object Object { get; }
    }
}
