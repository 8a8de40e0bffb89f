// Stands in for DevExpress (XtraBars and its Ribbon): bar items and ribbon pages built on WinForms tool strips.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }
}

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    // A bar item shows as one tool strip item, placed in the tool strip of the bar or ribbon group that links it.
    public class BarItem : Component
    {
        private RibbonItemStyles ribbonStyle;

        public BarItem()
            : this(new ToolStripButton())
        {
        }

        protected BarItem(ToolStripItem toolStripItem)
        {
            ToolStripItem = toolStripItem;
            ToolStripItem.Click += (s, e) => PerformClick();
            ImageOptions = new BarItemImageOptions(this);
            ItemAppearance = new BarItemAppearances();
        }

        protected internal ToolStripItem ToolStripItem { get; private set; }

        public string Name
        {
            get { return ToolStripItem.Name; }
            set { ToolStripItem.Name = value; }
        }

        public string Caption
        {
            get { return ToolStripItem.Text; }
            set { ToolStripItem.Text = value; }
        }

        public bool Enabled
        {
            get { return ToolStripItem.Enabled; }
            set { ToolStripItem.Enabled = value; }
        }

        public RibbonItemStyles RibbonStyle
        {
            get { return ribbonStyle; }
            set { ribbonStyle = value; UpdateView(); }
        }

        public BarItemImageOptions ImageOptions { get; private set; }

        public int Id { get; set; }
        public int ImageIndex { get { return ImageOptions.ImageIndex; } set { ImageOptions.ImageIndex = value; } }

        public BarItemVisibility Visibility
        {
            // OnlyInCustomizing and OnlyInRuntime both leave the item shown and read back as
            // Always, unlike DevExpress, where OnlyInCustomizing hides the item at runtime.
            get { return ToolStripItem.Available ? BarItemVisibility.Always : BarItemVisibility.Never; }
            set { ToolStripItem.Available = value != BarItemVisibility.Never; }
        }

        public BarItemAppearances ItemAppearance { get; private set; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            if (Enabled && ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }

        internal void UpdateView()
        {
            bool large = (RibbonStyle & RibbonItemStyles.Large) != 0;
            // Only LargeImage is shown, even for small styles, and SmallWithoutText still shows
            // the caption, unlike DevExpress, which uses the small image and hides the caption for
            // that style.
            ToolStripItem.Image = ImageOptions.LargeImage;
            ToolStripItem.ImageScaling = large ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
            ToolStripItem.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarItemImageOptions
    {
        private readonly BarItem item;
        private Image largeImage;

        internal BarItemImageOptions(BarItem item)
        {
            this.item = item;
        }

        public Image LargeImage
        {
            get { return largeImage; }
            set { largeImage = value; item.UpdateView(); }
        }

        public int ImageIndex { get; set; } = -1;
    }

    // Appearances are kept as set: Mono's tool strips draw captions on one line, so wrapping is not applied.
    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Panel
    {
        public Collection<BarItem> Items { get; } = new Collection<BarItem>();
    }

    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4,
        All = Large | SmallWithText | SmallWithoutText
    }

    // A ribbon page lays its groups out side by side.
    public class RibbonPage : FlowLayoutPanel
    {
        public RibbonPage()
        {
            WrapContents = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPageGroupCollection Groups { get; private set; }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        /// <summary>
        /// Only insertion reaches the page; removing or replacing a group leaves its control on the
        /// page, unlike DevExpress.
        /// </summary>
        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            page.Controls.Add(item);
            page.Controls.SetChildIndex(item, index);
        }
    }

    // A ribbon page group is a captioned frame around one tool strip that holds its items.
    public class RibbonPageGroup : GroupBox
    {
        public RibbonPageGroup()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ToolStrip = new ToolStrip { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, AutoSize = true, Location = new Point(3, 16) };
            Controls.Add(ToolStrip);
            ItemLinks = new RibbonPageGroupItemLinkCollection(this);
        }

        protected internal ToolStrip ToolStrip { get; private set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            return new Size(Math.Max(size.Width, TextRenderer.MeasureText(Text, Font).Width + 12), size.Height);
        }

        public RibbonPageGroupItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonPageGroupItemLinkCollection : Collection<BarItem>
    {
        private readonly RibbonPageGroup group;

        internal RibbonPageGroupItemLinkCollection(RibbonPageGroup group)
        {
            this.group = group;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Only insertion is mirrored into the tool strip; removing or replacing a link leaves the
        /// old ToolStripItem shown, unlike DevExpress.
        /// </summary>
        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            group.ToolStrip.Items.Insert(index, item.ToolStripItem);
        }
    }
}
