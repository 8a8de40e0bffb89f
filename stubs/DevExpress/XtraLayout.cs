// Stands in for DevExpress (DevExpress.XtraLayout): the layout control is a panel that stacks its root group's items; groups and items keep their settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int all) { Left = Right = Top = Bottom = all; }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public class BaseLayoutItem : ISupportInitialize
    {
        public LayoutControlGroup Owner { get; internal set; }
        public LayoutControlGroup Parent { get { return Owner; } set { Owner?.Items.Remove(this); value?.Items.Add(this); } }
        public string CustomizationFormText { get; set; }
        public Size TextSize { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public LayoutVisibility Visibility { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Size Size { get; set; }
        public Point Location { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;
        public Control Control { get { return _control; } set { _control = value; } }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
    }

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutItemCollection : System.Collections.ObjectModel.Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _owner;
        public LayoutItemCollection(LayoutControlGroup owner) { _owner = owner; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        // The layout control of the group shows an added or removed item at once.
        protected override void InsertItem(int index, BaseLayoutItem item) { item.Owner = _owner; base.InsertItem(index, item); _owner.LayoutControl?.PerformLayout(); }
        protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); _owner.LayoutControl?.PerformLayout(); }
    }

    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutItemCollection Items { get; }
        internal LayoutControl LayoutControl { get; set; }
        public LayoutControlGroup() { Items = new LayoutItemCollection(this); }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public bool GroupBordersVisible { get; set; } = true;
        public bool EnableIndentsWithoutBorders { get; set; }
        public LayoutControlItem AddItem(string text, Control control) { var i = new LayoutControlItem { Text = text, Control = control }; Items.Add(i); return i; }
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private Form _customization;
        public LayoutControl() { Root = new LayoutControlGroup(); }
        public event EventHandler ShowCustomization;
        public event EventHandler HideCustomization;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public void BeginInit() { }
        public void EndInit() { }
        // The customization form lists the items of the root group.
        public void ShowCustomizationForm()
        {
            if (_customization != null) return;
            _customization = new Form { Text = "Customization", Size = new Size(250, 350), ShowInTaskbar = false };
            var list = new ListBox { Dock = DockStyle.Fill };
            // Unlike the DevExpress customization form, this is a plain list of names: items
            // cannot be dragged, hidden or restored from it.
            foreach (var i in Root.Items) list.Items.Add(i.Text ?? i.Name);
            _customization.Controls.Add(list);
            _customization.FormClosed += (s, e) => { _customization = null; HideCustomization?.Invoke(this, EventArgs.Empty); };
            _customization.Show(FindForm());
            ShowCustomization?.Invoke(this, EventArgs.Empty);
        }
        public void HideCustomizationForm() { _customization?.Close(); }

        // The root group's visible items are stacked from the top; the last one takes the rest of the height.
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var items = new List<LayoutControlItem>();
            // Only items placed directly in Root are laid out, and they are stacked one per row at
            // full width; nested groups and EmptySpaceItem get no space and item captions are not
            // drawn, unlike DevExpress, which lays out nested groups in a grid and shows each
            // item's text beside its control.
            foreach (var i in Root.Items) if (i is LayoutControlItem ci && ci.Control != null && ci.Visibility != LayoutVisibility.Never) items.Add(ci);
            // Every visibility other than Never shows the control here, so OnlyInCustomization
            // items are visible at runtime, unlike DevExpress, which shows them only while
            // customization is open.
            foreach (var i in Root.Items) if (i is LayoutControlItem ci && ci.Control != null) ci.Control.Visible = ci.Visibility != LayoutVisibility.Never;
            int y = 0;
            for (int n = 0; n < items.Count; n++)
            {
                var c = items[n].Control;
                if (c.Parent != this) Controls.Add(c);
                int h = n == items.Count - 1 ? Math.Max(20, ClientSize.Height - y) : Math.Max(20, items[n].Size.Height);
                c.SetBounds(0, y, ClientSize.Width, h);
                items[n].Location = new Point(0, y);
                items[n].Size = new Size(ClientSize.Width, h);
                y += h;
            }
        }
        private LayoutControlGroup _root;
        public LayoutControlGroup Root { get { return _root; } set { _root = value; if (value != null) value.LayoutControl = this; } }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
        /// <summary>
        /// Does nothing here, where DevExpress resizes the items to fit their contents.
        /// </summary>
        public void BestFit() { }
    }
}

namespace DevExpress.XtraLayout.Dragging
{
    // Works out where a dragged item would land in a group: before the item under the point, or at the end.
    public class LayoutItemDragController
    {
        public LayoutItemDragController(BaseLayoutItem dragItem, LayoutItemDragController previous)
        {
            DragItem = dragItem; Group = previous?.Group; Point = previous?.Point ?? Point.Empty;
        }
        public LayoutItemDragController(BaseLayoutItem dragItem, LayoutControlGroup group, Point point) { DragItem = dragItem; Group = group; Point = point; }
        public BaseLayoutItem DragItem { get; }
        public LayoutControlGroup Group { get; }
        public Point Point { get; }
        public BaseLayoutItem Target => Group?.Items.FirstOrDefault(i => new Rectangle(i.Location, i.Size).Contains(Point));
        public void DragWildItem() { if (Group == null || DragItem == null) return; Insert(); }
        public void Drag() { if (Group == null || DragItem == null) return; DragItem.Owner?.Items.Remove(DragItem); Insert(); }
        private void Insert()
        {
            var t = Target;
            int idx = t == null ? Group.Items.Count : Group.Items.IndexOf(t);
            Group.Items.Insert(idx, DragItem);
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    using DevExpress.XtraLayout.Dragging;

    // Marks the drop target of a drag with a frame drawn over the layout control.
    public class DragFrameWindow
    {
        private readonly LayoutControl _owner;
        private Rectangle _last;
        public DragFrameWindow(LayoutControl owner) { _owner = owner; }
        public bool Visible { get; set; }
        public LayoutItemDragController DragController
        {
            get { return _controller; }
            set
            {
                _controller = value;
                var t = value?.Target;
                if (_owner == null || !Visible) return;
                Reset();
                if (t == null) return;
                _last = new Rectangle(t.Location, t.Size);
                ControlPaint.DrawReversibleFrame(_owner.RectangleToScreen(_last), Color.Red, FrameStyle.Thick);
            }
        }
        private LayoutItemDragController _controller;
        public void Reset()
        {
            if (_last.IsEmpty || _owner == null) return;
            ControlPaint.DrawReversibleFrame(_owner.RectangleToScreen(_last), Color.Red, FrameStyle.Thick);
            _last = Rectangle.Empty;
        }
    }
}
