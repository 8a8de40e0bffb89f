// Dashboard pieces: the base of a dashboard module and the layout container that holds the modules and saves their arrangement.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraLayout;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.Modules.DashboardManagement
{
    // A module shown on the dashboard: its content sits in lcMain's group; a drag on the caption moves it, a double click maximizes it.
    public class BaseDashboardModuleControl : BaseUserControl
    {
        /// <summary>
        /// Subclasses put their content into lcgModule, the root group of lcMain.
        /// </summary>
        protected LayoutControl lcMain;
        protected LayoutControlGroup lcgModule;
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };

        public BaseDashboardModuleControl()
        {
            lcgModule = new LayoutControlGroup { Name = "lcgModule", TextVisible = false };
            lcMain = new LayoutControl { Dock = DockStyle.Fill, Name = "lcMain", Root = lcgModule };
            Controls.Add(lcMain);
            // The order matters: WinForms docks from the end of the Controls collection, so the
            // caption takes its 20-pixel top strip first and lcMain fills what remains. In the
            // other order, lcMain would fill the whole control.
            Controls.Add(_caption);
            _caption.MouseDown += Caption_MouseDown;
            _caption.DoubleClick += Caption_DoubleClick;
        }

        /// <summary>
        /// Subclasses override these; the defaults give an empty caption and no module type.
        /// </summary>
        public virtual string ModuleName => string.Empty;
        public virtual DashboardModuleType ModuleType => null;
        public virtual void RefreshData(DashboardData dashboardData) { }

        protected override void OnLoad(EventArgs e)
        {
            // Read here rather than in the constructor because the base constructor runs before a
            // subclass constructor, so an override relying on subclass state would find it unset
            // there.
            _caption.Text = ModuleName;
            base.OnLoad(e);
        }

        private DraggableDashboardContainerControl Container
        {
            // Walks up the parents to the nearest DraggableDashboardContainerControl. It returns
            // null outside one, which makes dragging and maximizing do nothing.
            get { for (var p = Parent; p != null; p = p.Parent) if (p is DraggableDashboardContainerControl c) return c; return null; }
        }

        /// <summary>
        /// The second press of a double click arrives with Clicks 2 and is ignored here, leaving it
        /// to the DoubleClick handler.
        /// </summary>
        private void Caption_MouseDown(object sender, MouseEventArgs e) { if (e.Button == MouseButtons.Left && e.Clicks == 1) Container?.InvokeStartDragging(this); }

        private void Caption_DoubleClick(object sender, EventArgs e)
        {
            var c = Container;
            if (c == null) return;
            // Works as a toggle: a double click on the maximized module restores the layout, and
            // on any other module maximizes that module.
            if (c.MaximizedChild == this) c.MaximizeChild(null); else c.MaximizeChild(this);
        }

        public void UnsubscribeDragEvents()
        {
            _caption.MouseDown -= Caption_MouseDown;
            _caption.DoubleClick -= Caption_DoubleClick;
        }
    }

    // The modules of the dashboard in a layout control. An item's name is "<module id>-<guid>", which is how a saved layout finds its modules again.
    public class DashboardContainerControl : BaseUserControl
    {
        /// <summary>
        /// Null until InitializeDashboardHelper runs. A layout loaded before then creates no items,
        /// because CreateCustomSizeConstraitLayoutControlItem returns null for a null helper.
        /// </summary>
        private IDashboardHelper _helper;
        public event EventHandler LayoutUpdated;

        public DashboardContainerControl()
        {
            LayoutControl = new LayoutControl { Dock = DockStyle.Fill, AllowDrop = true, Name = "lcMain" };
            Controls.Add(LayoutControl);
            // The inner layout control receives the drags, so its drag events are forwarded to
            // this control's own OnDrag handlers.
            LayoutControl.DragDrop += (s, e) => OnDragDrop(e);
            LayoutControl.DragEnter += (s, e) => OnDragEnter(e);
            LayoutControl.DragOver += (s, e) => OnDragOver(e);
            LayoutControl.DragLeave += (s, e) => OnDragLeave(e);
            LayoutControl.GiveFeedback += (s, e) => OnGiveFeedback(e);
            // Raised on every layout pass of the layout control, not only when the user changes
            // something.
            LayoutControl.Layout += (s, e) => LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }

        public LayoutControl LayoutControl { get; }
        public LayoutControlGroup Root => LayoutControl.Root;

        public void InitializeDashboardHelper(IDashboardHelper helper) { _helper = helper; }

        /// <summary>
        /// Builds an item named "&lt;moduleID&gt;-&lt;guid&gt;" at 300x250 with a 100x100 minimum
        /// size. Returns null when there is no helper or the helper creates no control.
        /// </summary>
        public static LayoutControlItem CreateCustomSizeConstraitLayoutControlItem(IDashboardHelper helper, int moduleID, string guid)
        {
            var control = helper?.CreateModuleControl(moduleID);
            if (control == null) return null;
            var module = control as BaseDashboardModuleControl;
            return new LayoutControlItem
            {
                Name = moduleID + "-" + guid, Text = module?.ModuleName, TextVisible = false, Control = control,
                SizeConstraintsType = SizeConstraintsType.Custom, MinSize = new Size(100, 100), Size = new Size(300, 250)
            };
        }

        /// <summary>
        /// Searches only the direct items of Root, and returns null when no item hosts the control.
        /// </summary>
        public LayoutControlItem GetItemByControl(Control control) { return Root.Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control); }

        // Reads the user's layout, or the default one when the user has none.
        public void LoadLayout(string layoutFile, string defaultLayoutFile)
        {
            // The default file is used only when the user's file is missing. When neither file
            // exists, null is passed on.
            var file = File.Exists(layoutFile) ? layoutFile : defaultLayoutFile;
            LoadDraggableLayout(file != null && File.Exists(file) ? XElement.Load(file) : null);
        }

        public void LoadDraggableLayout(XElement layoutXml)
        {
            LayoutControl.BeginUpdate();
            // Takes a snapshot with ToList because the loop removes items from Root.Items. The
            // removed modules' controls are disposed because nothing here holds them any longer.
            foreach (var item in Root.Items.OfType<LayoutControlItem>().ToList()) { Root.Items.Remove(item); item.Control?.Dispose(); }
            // Maps each saved item name to its height, using 250 when Height is absent, and reads
            // the shape that GetLayout writes. For example, an ItemN with Name "5-abc" and Height
            // 180 gives heights["5-abc"] = 180. A repeated name would make ToDictionary throw.
            var heights = layoutXml?.Element("property")?.Elements("property").ToDictionary(p => (string)p.Elements("property").FirstOrDefault(x => (string)x.Attribute("name") == "Name"),
                p => (int?)p.Elements("property").FirstOrDefault(x => (string)x.Attribute("name") == "Height") ?? 250) ?? new Dictionary<string, int>();
            foreach (var idName in XtraLayoutXmlHelper.GetModuleIDs(layoutXml))
            {
                // The item's name is built from the returned ID and Name, and the item gets its
                // saved height back only when that name matches a saved one.
                var item = CreateCustomSizeConstraitLayoutControlItem(_helper, idName.ID, idName.Name);
                // Modules the helper cannot create are dropped from the layout.
                if (item == null) continue;
                // Only the height is restored; the width stays at the 300 set on creation.
                if (heights.TryGetValue(item.Name, out var h)) item.Size = new Size(item.Size.Width, h);
                Root.Items.Add(item);
            }
            LayoutControl.EndUpdate();
            // Forces a layout pass once all items are in place.
            LayoutControl.PerformLayout();
        }

        // Written as the layout control's XtraSerializer XML: one property per item with its Name and height.
        public XElement GetLayout()
        {
            // The value attribute carries Root.Items.Count, which counts every item, while only
            // LayoutControlItems are written below.
            var items = new XElement("property", new XAttribute("name", "Items"), new XAttribute("iskey", "true"), new XAttribute("value", Root.Items.Count));
            int n = 1;
            // Items are numbered from 1 as Item1, Item2 and so on, in Root.Items order.
            foreach (var item in Root.Items.OfType<LayoutControlItem>())
                items.Add(new XElement("property", new XAttribute("name", "Item" + n++), new XAttribute("isnull", "true"), new XAttribute("iskey", "true"),
                    new XElement("property", new XAttribute("name", "Name"), item.Name),
                    new XElement("property", new XAttribute("name", "Height"), item.Size.Height)));
            return new XElement("XtraSerializer", new XAttribute("version", "1.0"), new XAttribute("application", "LayoutControl"), items);
        }

        public void SaveLayoutToFile(string layoutFile)
        {
            // GetFullPath keeps a bare file name working: Path.GetDirectoryName("a.xml") on its
            // own gives an empty string, which CreateDirectory rejects.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(layoutFile)));
            GetLayout().Save(layoutFile);
        }

        /// <summary>
        /// Yields every BaseGrid named grdMain at any depth in each module, keyed by the module-ID
        /// part of the item name. For example, item "7-&lt;guid&gt;" gives the key "7.grdMain", so
        /// two copies of one module share a key.
        /// </summary>
        private IEnumerable<KeyValuePair<string, BaseGrid>> Grids()
        {
            foreach (var item in Root.Items.OfType<LayoutControlItem>())
                foreach (var grid in item.Control?.Controls.Find("grdMain", true).OfType<BaseGrid>() ?? Enumerable.Empty<BaseGrid>())
                    yield return new KeyValuePair<string, BaseGrid>(item.Name.Split('-')[0] + "." + grid.Name, grid);
        }

        // The grid layouts of the modules, keyed by module and grid name.
        public Dictionary<string, XElement> GetGridLayout()
        {
            var ret = new Dictionary<string, XElement>();
            // The stream is rewound before XElement.Load, which would otherwise read from its end.
            // When two grids share a key, the later grid's layout replaces the earlier one.
            foreach (var g in Grids())
                using (var ms = new MemoryStream()) { g.Value.MainView.SaveLayoutToStream(ms); ms.Position = 0; ret[g.Key] = XElement.Load(ms); }
            return ret;
        }

        /// <summary>
        /// Saved rows are matched to grids by GridType equal to the key from Grids. A grid without
        /// a saved row keeps its current layout.
        /// </summary>
        public void RestoreGridLayout(GMDataContextWrapper dc, GridLayoutTableType type, int id)
        {
            var saved = GridLayoutDAO.GetGridLayouts(dc, type, id);
            foreach (var g in Grids())
            {
                var layout = saved.FirstOrDefault(x => x.GridType == g.Key)?.LayoutXML;
                if (layout == null) continue;
                // Rewound after saving so that RestoreLayoutFromStream reads from the start.
                using (var ms = new MemoryStream()) { layout.Save(ms); ms.Position = 0; g.Value.MainView.RestoreLayoutFromStream(ms); }
            }
        }
    }
}
