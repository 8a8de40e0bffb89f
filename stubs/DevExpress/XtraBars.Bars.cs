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

        public void AddItem(BarItem item) { LinksPersistInfo.Add(new LinkPersistInfo(item)); }
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        public void ClearLinks() { LinksPersistInfo.Clear(); }

        internal ContextMenuStrip BuildMenu()
        {
            var menu = new ContextMenuStrip();
            foreach (var link in LinksPersistInfo)
            {
                if (link.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                var item = link.Item;
                var mi = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled, Visible = item.Visibility != BarItemVisibility.Never };
                mi.Click += (s, e) => item.PerformClick();
                menu.Items.Add(mi);
            }
            menu.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return menu;
        }

        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            BuildMenu().Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
