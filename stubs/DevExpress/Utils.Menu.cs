// Stands in for DevExpress (DevExpress.Utils.Menu): menu items that turn into a ContextMenuStrip when shown.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem ToToolStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            i.Click += (s, e) => PerformClick();
            return i;
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem> { }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        public event EventHandler BeforePopup;

        internal override ToolStripItem ToToolStripItem()
        {
            var i = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            i.DropDownOpening += (s, e) => { BeforePopup?.Invoke(this, EventArgs.Empty); i.DropDownItems.Clear(); foreach (var c in Items) i.DropDownItems.Add(c.ToToolStripItem()); };
            // Nested items get no separator for BeginGroup in this stub; only top-level items in
            // ToContextMenu honour it, while DevExpress draws group separators at any level.
            foreach (var c in Items) i.DropDownItems.Add(c.ToToolStripItem());
            if (Items.Count == 0) i.DropDownItems.Add(new ToolStripMenuItem(string.Empty) { Visible = false });
            return i;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        public ContextMenuStrip ToContextMenu()
        {
            var m = new ContextMenuStrip();
            foreach (var i in Items)
            {
                if (i.BeginGroup && m.Items.Count > 0) m.Items.Add(new ToolStripSeparator());
                m.Items.Add(i.ToToolStripItem());
            }
            return m;
        }
    }
}
