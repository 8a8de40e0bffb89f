// Stands in for DevExpress (DevExpress.XtraBars bar manager, popup menu and check items beside XtraBars.cs): a popup menu is a ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public class BarCheckItem : BarItem
    {
        private bool _checked;
        public event ItemClickEventHandler CheckedChanged;

        public BarCheckItem() : base(new ToolStripButton { CheckOnClick = false })
        {
            ItemClick += (s, e) => Checked = !Checked;
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                ((ToolStripButton)ToolStripItem).Checked = value;
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }
        public BarItems Items { get; } = new BarItems();
        public Bars Bars { get; } = new Bars();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Control Form { get; set; }
        public bool DockingEnabled { get; set; }
        public int MaxItemId { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        /// <summary>
        /// The userDefine argument, and in the longer constructor also caption, visible,
        /// mostRecentlyUsed, width and glyph, are dropped, unlike DevExpress, where a link can
        /// override its item's caption, width and glyph.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) { Item = item; PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle)
        { Item = item; BeginGroup = beginGroup; PaintStyle = paintStyle; }
        public BarItemPaintStyle PaintStyle { get; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
    }

    // Shows its linked items as menu entries; choosing one clicks the item.
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler CloseUp;
        private ContextMenuStrip _menu;

        public void AddItem(BarItem item) { LinksPersistInfo.Add(new LinkPersistInfo(item)); }
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        public void ClearLinks() { LinksPersistInfo.Clear(); }

        internal ContextMenuStrip BuildMenu()
        {
            var menu = new ContextMenuStrip();
            AddLinks(menu.Items, LinksPersistInfo);
            menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return menu;
        }

        // A sub item's own links become the entries of its sub menu.
        private static void AddLinks(ToolStripItemCollection items, LinksInfo links)
        {
            foreach (var link in links)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                var item = link.Item;
                var mi = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled, Visible = item.Visibility != BarItemVisibility.Never };
                mi.Click += (s, e) => item.PerformClick();
                if (item is BarSubItem sub) AddLinks(mi.DropDownItems, sub.LinksPersistInfo);
                items.Add(mi);
            }
        }

        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            (_menu = BuildMenu()).Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars
{
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
    }

    // A toolbar: its linked items appear on the dock control of its side.
    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public bool Visible { get; set; } = true;
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
    }

    public class BarDockControls : Collection<BarDockControl> { }

    // A sub menu: a drop-down button whose entries are its linked items.
    public class BarSubItem : BarItem
    {
        public BarSubItem() : base(new ToolStripDropDownButton()) { }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    // The strip along one side of the form that shows the bars docked there.
    public class BarDockControl : Panel
    {
        private ToolStrip _strip;
        public BarManager Manager { get; set; }
        protected virtual BarDockStyle Side => Dock == DockStyle.Top ? BarDockStyle.Top : Dock == DockStyle.Bottom ? BarDockStyle.Bottom
            : Dock == DockStyle.Left ? BarDockStyle.Left : Dock == DockStyle.Right ? BarDockStyle.Right : BarDockStyle.Standalone;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Build();
        }

        internal void Build()
        {
            // The strip is built once, when the handle is created, so bars or links added later do
            // not show here, unlike DevExpress, which updates docked bars as they change.
            if (Manager == null || _strip != null) return;
            // DockRow, DockCol and OptionsBar are ignored: all visible bars of one side merge into
            // a single strip in collection order, unlike DevExpress, which places each bar at its
            // own row and column.
            var bars = Manager.Bars.Where(b => b.Visible && b.DockStyle == Side).ToList();
            if (bars.Count == 0) return;
            _strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
            foreach (var bar in bars)
                foreach (var link in bar.LinksPersistInfo)
                {
                    if (link.BeginGroup && _strip.Items.Count > 0) _strip.Items.Add(new ToolStripSeparator());
                    // The item's single ToolStripItem moves into this strip, so an item linked
                    // from two bars or also from a ribbon group shows only in the last one, unlike
                    // DevExpress, where one item can have many links.
                    var item = link.Item.ToolStripItem;
                    if (item.Image == null && link.Item.ImageOptions.ImageIndex >= 0 && Manager.Images is Utils.ImageCollection ic && link.Item.ImageOptions.ImageIndex < ic.Images.Count)
                        item.Image = ic.Images[link.Item.ImageOptions.ImageIndex];
                    if (link.Item is BarSubItem sub && item is ToolStripDropDownButton dd)
                        foreach (var l in sub.LinksPersistInfo) { var it = l.Item; dd.DropDownItems.Add(it.Caption, null, (s, e) => it.PerformClick()); }
                    _strip.Items.Add(item);
                }
            if (Height < _strip.PreferredSize.Height && (Dock == DockStyle.Top || Dock == DockStyle.Bottom)) Height = _strip.PreferredSize.Height;
            Controls.Add(_strip);
        }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        protected override BarDockStyle Side => BarDockStyle.Standalone;
    }
}
