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

    // A tree view: a right click raises PopupMenuShowing with the node's menu; check changes raise NodeChanged.
    public class TreeList : TreeView, ISupportInitialize
    {
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event NodeChangedEventHandler NodeChanged;
        public object DataSource { get; set; }
        public TreeListNode FocusedNode { get { return SelectedNode as TreeListNode; } set { SelectedNode = value; } }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void BeginInit() { }
        public void EndInit() { }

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
        public object this[int column] { get { return _values.TryGetValue(column, out var v) ? v : null; } set { _values[column] = value; if (column == 0) Text = value?.ToString(); } }
        public TreeListNode ParentNode => Parent as TreeListNode;
        public int Id => Index;
    }
}

namespace DevExpress.XtraTreeList.Columns { public class TreeListColumn { public string FieldName { get; set; } public string Caption { get; set; } } }
