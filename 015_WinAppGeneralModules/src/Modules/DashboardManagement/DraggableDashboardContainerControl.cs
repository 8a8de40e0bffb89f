/*
 * Hosts a dashboard layout container next to a docked list of modules, a recycle image and a
 * button that shows or hides the layout customization form. Dragging a list entry builds a new
 * layout item for that module and starts a drag. While the pointer is over the container, each
 * DragOver builds a drag controller at the pointer and hands it to a drag frame window that
 * previews the drop. On drop, that controller places the dragged item. The field _dragItem carries
 * the dragged item between the list, container and recycle handlers. InitializeFields must run
 * before modules can be dragged, and layout load and save calls are passed straight to the inner
 * container.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Dragging;
using DevExpress.XtraLayout.Utils;

using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;
using WinApp.Objects;

using Constant = WinApp.GeneralModules.Globals.Constants;

namespace WinApp.GeneralModules.Modules.DashboardManagement
{
    public class DraggableDashboardContainerControl : Editors.Controls.BaseUserControl, IDashboardContainer
    {
        #region fields

        /// <summary>
        /// Null until InitializeFields runs; it is used to bind the module list and to build new
        /// layout items.
        /// </summary>
        IDashboardHelper _dashboardHelper;
        bool _isShowCustomForm = false;
        /// <summary>
        /// List index under the last mouse-down; MouseMove starts a drag only when it is zero or
        /// more.
        /// </summary>
        int _selectedIndex = -1;

        /// <summary>
        /// The item being dragged, shared by the list, container and recycle handlers; each
        /// container drop clears it.
        /// </summary>
        LayoutControlItem _dragItem;
        DragFrameWindow _window = null;
        /// <summary>
        /// Reset on DragEnter and rebuilt on every DragOver, so a drop places the item only after
        /// at least one DragOver has set a position.
        /// </summary>
        LayoutItemDragController _dragController;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Docking.DockPanel dpMain;
        private DevExpress.XtraBars.Docking.ControlContainer dpMain_Container;
        private DevExpress.XtraEditors.ListBoxControl lbcModules;
        private Editors.Panels.BasePanelControl pnlMain;
        private DevExpress.XtraEditors.ImageEdit ieRecycle;
        private ImageList ilRecycle;
        private DashboardContainerControl ucDashboardContainer;
        private DevExpress.XtraBars.Docking.DockManager dmMain;
        private Panel pnlTop;
        private Button btnCustomForm;

        #endregion

        #region events

        /// <summary>
        /// Subscriptions are passed to the inner container's event, so handlers attach to that
        /// event directly.
        /// </summary>
        public event EventHandler LayoutUpdated
        {
            add { ucDashboardContainer.LayoutUpdated += value; }
            remove { ucDashboardContainer.LayoutUpdated -= value; }
        }

        #endregion

        #region properties

        #region Customization

        /// <summary>
        /// Tracks whether the customization form is open; the setter also relabels the button so
        /// the next click does the opposite.
        /// </summary>
        bool Customization
        {
            get { return _isShowCustomForm; }
            set
            {
                _isShowCustomForm = value;
                btnCustomForm.Text = _isShowCustomForm ?
                    "Hide Customization Form" : "Show Customization Form";
            }
        }

        #endregion

        #endregion

        public DraggableDashboardContainerControl()
        {
            InitializeComponent();

            // The flag follows the layout control's own show and hide events, not only button
            // clicks.
            ucDashboardContainer.LayoutControl.ShowCustomization += ShowCustomization;
            ucDashboardContainer.LayoutControl.HideCustomization += HideCustomization;
        }

        private void ShowCustomization(object sender, EventArgs e)
        {
            Customization = true;
        }

        private void HideCustomization(object sender, EventArgs e)
        {
            Customization = false;
        }

        #region functions

        #region initialization

        /// <summary>
        /// The helper is stored before the null check, so a failed call still leaves the field
        /// null.
        /// </summary>
        public void InitializeFields(IDashboardHelper dashboardHelper)
        {
            _dashboardHelper = dashboardHelper;

            if (_dashboardHelper == null)
                throw new Exception("To use this method, the DashboardHelper must be set first.");

            ucDashboardContainer.InitializeDashboardHelper(dashboardHelper);

            BindModules();
        }

        #region modules

        private void BindModules()
        {
            lbcModules.ValueMember = "ID";
            lbcModules.DisplayMember = "Name";
            // MouseMove casts list items to IDName and ignores any entry that is not one.
            lbcModules.DataSource = _dashboardHelper.GetModules();
        }

        #endregion

        #endregion

        #region layouts

        public void LoadLayout(string layoutFile, string defaultLayoutFile)
        {
            ucDashboardContainer.LoadLayout(layoutFile, defaultLayoutFile);
        }

        public void LoadDraggableLayout(System.Xml.Linq.XElement layoutXml)
        {
            ucDashboardContainer.LoadDraggableLayout(layoutXml);
        }

        public void SaveLayoutToFile(string layoutFile)
        {
            ucDashboardContainer.SaveLayoutToFile(layoutFile);
        }

        public System.Collections.Generic.Dictionary<string, System.Xml.Linq.XElement> GetGridLayout()
        {
            return ucDashboardContainer.GetGridLayout();
        }

        public void RestoreGridLayout(DataAccess.GMDataContextWrapper dc,
            DataAccess.Enums.GridLayoutTableType type, int id)
        {
            ucDashboardContainer.RestoreGridLayout(dc, type, id);
        }

        public System.Xml.Linq.XElement GetLayout()
        {
            return ucDashboardContainer.GetLayout();
        }

        #endregion

        #endregion

        #region events

        #region mode selection

        /// <summary>
        /// Records the index on mouse-down because MouseMove reads it repeatedly while the button
        /// is held.
        /// </summary>
        private void lbcModules_MouseDown(object sender, MouseEventArgs e)
        {
            var co = sender as DevExpress.XtraEditors.ListBoxControl;
            Point point = new Point(e.X, e.Y);
            _selectedIndex = co.IndexFromPoint(point);
        }

        private void lbcModules_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _selectedIndex >= 0)
            {
                var idName = lbcModules.GetItem(_selectedIndex) as IDName;

                if (idName != null)
                {
                    // A fresh Guid string is passed for each new item, so two copies of the same
                    // module stay distinct.
                    var control = DashboardContainerControl.CreateCustomSizeConstraitLayoutControlItem(_dashboardHelper, idName.ID, Guid.NewGuid().ToString());

                    if (control != null)
                    {
                        _dragItem = control;
                        
                        // DoDragDrop returns only when the drop ends or is cancelled; the drop
                        // handlers read _dragItem in the meantime.
                        lbcModules.DoDragDrop(_dragItem, DragDropEffects.Copy);
                    }
                }
            }
        }

        private void lbcModules_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Turns off the system cursors so that the cursors set by SetDragCursor and
            // GetCursorByIcon stay visible.
            e.UseDefaultCursors = false;
        }

        #endregion

        #region recycle image

        private void ieRecycle_DragDrop(object sender, DragEventArgs e)
        {
            // Only an item that already belongs to a layout can be removed; an item without an
            // owner is left alone.
            if (CanRecycleDragItem())
            {
                RemoveItem(_dragItem);
                _dragItem = null;
            }

            SetDefaultImage();
        }

        private void ieRecycle_DragEnter(object sender, DragEventArgs e)
        {
            if (CanRecycleDragItem())
            {
                // Image 1 marks an active drop target; SetDefaultImage restores image 0.
                ieRecycle.EditValue = ilRecycle.Images[1];
                e.Effect = DragDropEffects.Copy;
                this.Cursor = GetCursorByIcon("delete.ico");
            }
        }

        private void ieRecycle_DragLeave(object sender, EventArgs e)
        {
            SetDefaultImage();
        }

        /// <summary>
        /// Detaches the item and its control, unhooks drag events on dashboard modules, disposes
        /// the control and marks the layout as changed.
        /// </summary>
        private void RemoveItem(LayoutControlItem item)
        {
            if (item == null) return;

            HasChanges = true;
            item.Parent = null;

            if (item.Control != null)
            {
                item.Control.Parent = null;

                var dashboardControl = item.Control as BaseDashboardModuleControl;
                if (dashboardControl != null) dashboardControl.UnsubscribeDragEvents();

                item.Control.Dispose();
            }
        }

        private void SetDefaultImage()
        {
            ieRecycle.EditValue = ilRecycle.Images[0];
            this.Cursor = Cursors.Default;
        }

        private bool CanRecycleDragItem()
        {
            // An item whose Owner is null has not been placed in any layout yet.
            if (_dragItem == null || _dragItem.Owner == null) return false;
            return true;
        }

        #endregion

        #region layout events

        private void lcMain_DragDrop(object sender, DragEventArgs e)
        {
            if (_dragController != null && _dragItem != null)
            {
                // Merges the dragged item with the position found during DragOver; an item with no
                // owner is inserted as new, and an owned item is moved.
                _dragController = new LayoutItemDragController(_dragItem, _dragController);
                if (_dragItem.Owner == null) _dragController.DragWildItem();
                else _dragController.Drag();
                HasChanges = true;
            }
            
            // Cleanup runs whether or not the drop placed anything, so the frame, cursor and
            // _dragItem never carry over to the next drag.
            HideDragHelper();
            this.Cursor = Cursors.Default;
            _dragItem = null;
        }

        private void lcMain_DragEnter(object sender, DragEventArgs e)
        {
            // Clears any position left from an earlier pass so a stale target is not used.
            _dragController = null;

            ShowDragHelper();
            ucDashboardContainer.Refresh();
        }

        private void lcMain_DragLeave(object sender, EventArgs e)
        {
            HideDragHelper();
            ucDashboardContainer.Refresh();
        }

        private void lcMain_DragOver(object sender, DragEventArgs e)
        {
            UpdateDragHelper(new Point(e.X, e.Y));
            // The effect is always Copy, so SetDragCursor picks copy.ico here.
            e.Effect = DragDropEffects.Copy;
            SetDragCursor(e.Effect);
        }

        private void lcMain_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
        }

        #endregion

        #region window manager


        /// <summary>
        /// Call this function to start dragging an item in layout.
        /// </summary>
        /// <param name="child">The control whose group in layout is to be dragged from</param>
        public void InvokeStartDragging(BaseDashboardModuleControl child)
        {
            // If the control has no layout item, no drag starts.
            _dragItem = ucDashboardContainer.GetItemByControl(child);

            if (_dragItem != null)
                ControlHelper.BeginInvoke(this, () =>
                    DoDragDrop(_dragItem, DragDropEffects.Copy));
        }

        #region maximization

        public BaseDashboardModuleControl MaximizedChild { get; private set; }

        /// <summary>
        /// Acts as a toggle. When nothing is maximized, every root item except the child's is
        /// hidden; any later call shows them all again and clears MaximizedChild. Only direct items
        /// of Root are affected.
        /// </summary>
        public void MaximizeChild(BaseDashboardModuleControl child)
        {
            if (child == null) return;

            var maximize = (MaximizedChild == null);
            MaximizedChild = maximize ? child : null;

            var maximizedItem = ucDashboardContainer.GetItemByControl(child);
            foreach (BaseLayoutItem item in ucDashboardContainer.Root.Items)
            {
                if (item == maximizedItem) item.Visibility = LayoutVisibility.Always;
                else if (maximize) item.Visibility = LayoutVisibility.Never;
                else item.Visibility = LayoutVisibility.Always;
            }
        }

        #endregion

        #region windows

        /// <summary>
        /// Created on first use and bound to the inner layout control, then reused for every drag.
        /// </summary>
        protected DragFrameWindow DragFrameWindow
        {
            get
            {
                if (_window == null)
                    _window = new DragFrameWindow(ucDashboardContainer.LayoutControl);

                return _window;
            }
        }

        protected void ShowDragHelper()
        {
            if (_dragItem == null)
                return;
            DragFrameWindow.Visible = true;
        }

        protected void HideDragHelper()
        {
            // Reset comes before hiding so the next drag starts from an empty frame.
            DragFrameWindow.Reset();
            DragFrameWindow.Visible = false;
        }

        protected void UpdateDragHelper(Point p)
        {
            if (_dragItem == null)
                return;

            // Drag coordinates are screen points; with the container at screen (300,200), a
            // pointer at (350,260) becomes (50,60).
            p = ucDashboardContainer.PointToClient(p);

            // The controller carries no item and only hit-tests the position under the pointer in
            // Root; DragDrop later adds the real item.
            _dragController = new LayoutItemDragController(null, ucDashboardContainer.Root,
                new Point(p.X, p.Y));

            DragFrameWindow.DragController = _dragController;
        }

        #endregion

        private void SetDragCursor(DragDropEffects e)
        {
            if (e == DragDropEffects.Move)
                this.Cursor = GetCursorByIcon("move.ico");

            if (e == DragDropEffects.Copy)
                this.Cursor = GetCursorByIcon("copy.ico");

            if (e == DragDropEffects.None)
                this.Cursor = Cursors.No;
        }

        /// <summary>
        /// The resource name is the runtime type's namespace plus ".Images." and the icon name, so
        /// a subclass in another namespace looks up a different name. A missing resource falls back
        /// to the cross cursor.
        /// </summary>
        private Cursor GetCursorByIcon(string iconName)
        {
            Stream iconStream = Assembly.GetExecutingAssembly().
                GetManifestResourceStream(this.GetType().Namespace + ".Images." + iconName);
            if (iconStream != null) return new Cursor(iconStream);
            return Cursors.Cross;
        }

        #endregion

        private void btnCustomForm_Click(object sender, EventArgs e)
        {
            if (ucDashboardContainer.LayoutControl == null)
                return;

            // The button text itself changes only through ShowCustomization and HideCustomization,
            // not in this handler.
            if (Customization)
            {
                ucDashboardContainer.LayoutControl.HideCustomizationForm();
                return;
            }
            
            ucDashboardContainer.LayoutControl.ShowCustomizationForm();
        }

        #endregion

        #region designer

        /// <summary>
        /// Releases designer components, then lets the base class dispose child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DraggableDashboardContainerControl));
            this.pnlMain = new Editors.Panels.BasePanelControl();
            this.ucDashboardContainer = new DashboardContainerControl();
            this.pnlTop = new Panel();
            this.btnCustomForm = new Button();
            this.ieRecycle = new DevExpress.XtraEditors.ImageEdit();
            this.ilRecycle = new ImageList();
            this.dpMain = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpMain_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.lbcModules = new DevExpress.XtraEditors.ListBoxControl();
            this.dmMain = new DevExpress.XtraBars.Docking.DockManager();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ieRecycle.Properties)).BeginInit();
            this.dpMain.SuspendLayout();
            this.dpMain_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dmMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ucDashboardContainer);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(200, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(536, 412);
            this.pnlMain.TabIndex = 5;
            // 
            // ucDashboardContainer
            // 
            this.ucDashboardContainer.AllowDrop = true;
            this.ucDashboardContainer.Dock = DockStyle.Fill;
            this.ucDashboardContainer.Location = new Point(2, 27);
            this.ucDashboardContainer.Name = "ucDashboardContainer";
            this.ucDashboardContainer.Size = new Size(532, 383);
            this.ucDashboardContainer.TabIndex = 0;
            this.ucDashboardContainer.DragDrop += new DragEventHandler(this.lcMain_DragDrop);
            this.ucDashboardContainer.DragEnter += new DragEventHandler(this.lcMain_DragEnter);
            this.ucDashboardContainer.DragOver += new DragEventHandler(this.lcMain_DragOver);
            this.ucDashboardContainer.DragLeave += new EventHandler(this.lcMain_DragLeave);
            this.ucDashboardContainer.GiveFeedback += new GiveFeedbackEventHandler(this.lcMain_GiveFeedback);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnCustomForm);
            this.pnlTop.Controls.Add(this.ieRecycle);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(2, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(532, 25);
            this.pnlTop.TabIndex = 2;
            // 
            // btnCustomForm
            // 
            this.btnCustomForm.Anchor = AnchorStyles.Right;
            this.btnCustomForm.Location = new Point(320, 0);
            this.btnCustomForm.Name = "btnCustomForm";
            this.btnCustomForm.Size = new Size(161, 23);
            this.btnCustomForm.TabIndex = 3;
            this.btnCustomForm.Text = "Show Customization Form";
            this.btnCustomForm.UseVisualStyleBackColor = true;
            this.btnCustomForm.Click += new EventHandler(this.btnCustomForm_Click);
            // 
            // ieRecycle
            // 
            this.ieRecycle.AllowDrop = true;
            this.ieRecycle.Dock = DockStyle.Right;
            this.ieRecycle.Location = new Point(487, 0);
            this.ieRecycle.Name = "ieRecycle";
            this.ieRecycle.Properties.Appearance.BackColor = Color.Transparent;
            this.ieRecycle.Properties.Appearance.Options.UseBackColor = true;
            this.ieRecycle.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ieRecycle.Properties.HideSelection = false;
            this.ieRecycle.Properties.Images = this.ilRecycle;
            this.ieRecycle.Properties.ShowMenu = false;
            this.ieRecycle.Size = new Size(45, 18);
            this.ieRecycle.TabIndex = 1;
            this.ieRecycle.DragDrop += new DragEventHandler(this.ieRecycle_DragDrop);
            this.ieRecycle.DragEnter += new DragEventHandler(this.ieRecycle_DragEnter);
            this.ieRecycle.DragLeave += new EventHandler(this.ieRecycle_DragLeave);
            // 
            // ilRecycle
            // 
            this.ilRecycle.ImageStream = ((ImageListStreamer)(resources.GetObject("ilRecycle.ImageStream")));
            this.ilRecycle.TransparentColor = Color.Magenta;
            this.ilRecycle.Images.SetKeyName(0, "item.ico");
            this.ilRecycle.Images.SetKeyName(1, "easyicon_24.png");
            // 
            // dpMain
            // 
            this.dpMain.Controls.Add(this.dpMain_Container);
            this.dpMain.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dpMain.ID = new Guid("de22bd9a-a874-4be1-a7db-3260af7a2602");
            this.dpMain.Location = new Point(0, 0);
            this.dpMain.Name = "dpMain";
            this.dpMain.Options.AllowDockBottom = false;
            this.dpMain.Options.AllowDockFill = false;
            this.dpMain.Options.AllowDockRight = false;
            this.dpMain.Options.AllowDockTop = false;
            this.dpMain.Options.AllowFloating = false;
            this.dpMain.Options.ShowCloseButton = false;
            this.dpMain.OriginalSize = new Size(200, 200);
            this.dpMain.Size = new Size(200, 412);
            this.dpMain.Text = "Modules";
            // 
            // dpMain_Container
            // 
            this.dpMain_Container.Controls.Add(this.lbcModules);
            this.dpMain_Container.Location = new Point(4, 23);
            this.dpMain_Container.Name = "dpMain_Container";
            this.dpMain_Container.Size = new Size(192, 385);
            this.dpMain_Container.TabIndex = 0;
            // 
            // lbcModules
            // 
            this.lbcModules.Dock = DockStyle.Fill;
            this.lbcModules.Location = new Point(0, 0);
            this.lbcModules.Name = "lbcModules";
            this.lbcModules.Size = new Size(192, 385);
            this.lbcModules.TabIndex = 0;
            this.lbcModules.GiveFeedback += new GiveFeedbackEventHandler(this.lbcModules_GiveFeedback);
            this.lbcModules.MouseDown += new MouseEventHandler(this.lbcModules_MouseDown);
            this.lbcModules.MouseMove += new MouseEventHandler(this.lbcModules_MouseMove);
            // 
            // dmMain
            // 
            this.dmMain.Form = this;
            this.dmMain.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpMain});
            this.dmMain.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // DraggableDashboardContainerControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.dpMain);
            this.Name = "DragableDashboardContainerControl";
            this.Size = new Size(736, 412);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ieRecycle.Properties)).EndInit();
            this.dpMain.ResumeLayout(false);
            this.dpMain_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbcModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dmMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
