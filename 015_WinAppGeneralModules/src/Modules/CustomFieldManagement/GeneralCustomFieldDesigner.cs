/*
 * Hosts a Windows Forms DesignSurface inside a user control so the field templates of a CustomTab
 * can be arranged visually, with a property grid on the right for the selected template.
 * CreateControls must run first: CustomInitialize builds the service container, design surface and
 * its selection, menu and change services once, then asks the host to build controls from the
 * entity. Selection changes feed SetProperty, which maps the first selected template's control
 * type to a property object through ICustomFieldService. The Delete key goes either straight to
 * the menu command service or first through CustomTabFieldDAO.TryDeleteSelected.
 * GetCustomTabFields and ShowPreview walk the templates under the tab control to collect fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using WinApp.GeneralModules.Modules.CustomFieldManagement.Loader;
using WinApp.GeneralModules.Modules.CustomFieldManagement.Services;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.Editors.Panels;
using System.Data.Linq;
using WinApp.GeneralModules.Interfaces;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    [ToolboxItem(true)]
    public class GeneralCustomFieldDesigner : BaseUserControl
    {
        #region Fields

        /// <summary>
        /// Loader handed to DesignSurface.BeginLoad; created once together with the surface.
        /// </summary>
        private CodeDomHostLoader _codeDomHostLoader;
        private CustomTab _entity;
        private IDesignerHost _host;
        private MenuCommandService _menuCommandService;
        private CustomPropertyGrid _propertyGrid;
        private ISelectionService _selectionService;
        /// <summary>
        /// Set to true by any component add, remove or rename and cleared again when the next
        /// designer transaction closes.
        /// </summary>
        private bool _shouldUpdateSelectableObjects;
        private CustomToolboxService _toolboxService;
        /// <summary>
        /// Chooses how the Delete key is handled in GeneralCustomFieldDetailForm_KeyDown.
        /// </summary>
        private bool _isRuntimeDesigner;

        #endregion Fields

        public GeneralCustomFieldDesigner()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsRuntimeDesigner
        {
            // Setter only: true hides the splitter and property grid panel, leaving just the
            // design view, and also makes Delete skip the data-access check.
            set
            {
                this.spRight.Visible = !value;
                this.pnlPropertyGrid.Visible = !value;

                _isRuntimeDesigner = value;
            }
        }

        internal CustomToolboxService ToolboxService
        {
            get
            {
                return _toolboxService;
            }
        }

        internal ISelectionService SelectionService
        {
            get { return _selectionService; }
        }

        /// <summary>
        /// 右键菜单/菜单项命令服务
        /// </summary>
        internal MenuCommandService MenuCommandService
        {
            get { return _menuCommandService; }
        }

        /// <summary>
        /// 设计器驱动器
        /// </summary>
        internal IDesignerHost DesignerHost
        {
            get { return _host; }
        }

        #region Methods

        /// <summary>
        /// 创建控件
        /// </summary>
        public void CreateControls(CustomTab entity)
        {
            // Stored before CustomInitialize because that method reads _entity to build the
            // controls.
            _entity = entity;

            CustomInitialize();
        }

        private void CustomInitialize()
        {
            // Guard so a second CreateControls call reuses the grid instead of adding another one
            // to the panel.
            if (_propertyGrid == null)
            {
                _propertyGrid = new CustomPropertyGrid();
                this.pnlPropertyGrid.Controls.Add(_propertyGrid);
            }

            // The design surface and all its services are built only on the first call; later
            // calls reuse _host and only rebuild controls.
            if (_host == null)
            {
                //设计服务
                var serviceContainer = new ServiceContainer();
                serviceContainer.AddService(typeof(IDesignerEventService), new DesignerEventService());
                serviceContainer.AddService(typeof(INameCreationService), new NameCreationService());

                //自定义组件工具箱服务
                _toolboxService = new CustomToolboxService();
                serviceContainer.AddService(typeof(IToolboxService), ToolboxService);

                //设计器
                var designSurface = new DesignSurface(serviceContainer);
                // EventBindingService and MenuCommandService need the surface instance, so they
                // are registered after it is created but before BeginLoad runs the loader.
                serviceContainer.AddService(typeof(IEventBindingService), new EventBindingService(designSurface));
                //右键菜单/菜单项命令服务
                _menuCommandService = new MenuCommandService(designSurface);
                serviceContainer.AddService(typeof(IMenuCommandService), _menuCommandService);
                //设计器loader
                _codeDomHostLoader = new CodeDomHostLoader();
                designSurface.BeginLoad(_codeDomHostLoader);
                // View is only added to the design tab when it is a Control; otherwise nothing is
                // shown and Delete is not hooked.
                var designerControl = designSurface.View as Control;
                _host = designSurface.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (designerControl != null)
                {
                    // Delete presses inside the design view are routed through the handler below.
                    designerControl.KeyDown += GeneralCustomFieldDetailForm_KeyDown;
                    designerControl.Dock = DockStyle.Fill;
                    this.tpDesign.Controls.Add(designerControl);
                }

                _selectionService = designSurface.GetService(typeof(ISelectionService)) as ISelectionService;
                if (_selectionService != null)
                {
                    _selectionService.SelectionChanged += selectionService_SelectionChanged;
                }

                var componentChangeService =
                    designSurface.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (componentChangeService != null)
                {
                    // All three events only raise the _shouldUpdateSelectableObjects flag; no work
                    // happens per component.
                    componentChangeService.ComponentAdded += ComponentListChanged;
                    componentChangeService.ComponentRemoved += ComponentListChanged;
                    componentChangeService.ComponentRename += ComponentListChanged;
                }

                if (_host != null)
                {
                    _host.TransactionClosed += TransactionClosed;
                }
            }

            if (_entity != null)
            {
                // With no entity, the surface stays as it is and only the property grid is set up;
                // ToSlim supplies the form the host builds from.
                _host?.CreateControlsForGeneral(_entity.ToSlim());
            }

            //// 显示事件
            _propertyGrid.PropertyTabs.AddTabType(typeof(EventsTab), PropertyTabScope.Document);
            // SetProperty dereferences _selectionService, so this relies on the surface having
            // supplied ISelectionService.
            SetProperty();
        }

        private void GeneralCustomFieldDetailForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a bare Delete passes; Shift+Delete or
            // Ctrl+Delete is ignored.
            if (e.KeyData != Keys.Delete)
                return;

            if (_isRuntimeDesigner)//通用
            {
                _menuCommandService.GlobalInvoke(StandardCommands.Delete);
                return;
            }

            // The owning form and a new data context are passed in, and the designer removes the
            // selection only when TryDeleteSelected returns true.
            var form = FindForm();
            if (CustomTabFieldDAO.TryDeleteSelected(form, _selectionService, new DataAccess.GMDataContextWrapper()))
            {
                _menuCommandService.GlobalInvoke(StandardCommands.Delete);
            }
        }

        private void selectionService_SelectionChanged(object sender, EventArgs e)
        {
            SetProperty();
        }

        private void ComponentListChanged(object sender, EventArgs e)
        {
            _shouldUpdateSelectableObjects = true;
        }

        /// <summary>
        /// Consumes the flag once per transaction, so several component changes inside one
        /// transaction collapse into one reset.
        /// </summary>
        private void TransactionClosed(object sender, DesignerTransactionCloseEventArgs e)
        {
            if (_shouldUpdateSelectableObjects)
            {
                _shouldUpdateSelectableObjects = false;
            }
        }

        /// <summary>
        /// 设置右侧属性对象
        /// </summary>
        public void SetProperty()
        {
            // Copies the selection into an array so the first component can be indexed; an empty
            // selection shows an empty placeholder object.
            var selectionCount = _selectionService.SelectionCount;
            var compoents = new object[selectionCount];
            _selectionService.GetSelectedComponents().CopyTo(compoents, 0);
            if (compoents.Length == 0)
            {
                _propertyGrid.SelectedObject = new EmptyPropertyGridSelectedObject(null);
                return;
            }
            // With several components selected, only the first decides what the grid shows; a
            // non-template first component gives the empty placeholder.
            var template = compoents[0] as CustomFieldTemplate;
            if (template == null)
            {
                _propertyGrid.SelectedObject = new EmptyPropertyGridSelectedObject(null);
                return;
            }
            var customControl = template.CustomControl;
            // When the template has no CustomControl the grid keeps whatever object it showed
            // before.
            if (customControl != null)
            {
                var customFieldService = L.Get<ICustomFieldService>();
                //根据当前控件,获得其属性,以显示在属性窗口里面
                var baseProperty = customFieldService.GetPropertyByControlType(customControl.GetType());
                _propertyGrid.SelectedObject = baseProperty.CreatePropertyGridSelectedObject(template);
            }
        }

        public void SelectByCustomFieldID(int customFieldID)
        {
            // Searches the whole control tree; with duplicate IDs the first template found wins,
            // and no match leaves the selection unchanged.
            var templates = this.Descendants<CustomFieldTemplate>();
            var template = templates.FirstOrDefault(o => o.CustomField.ID == customFieldID);
            if (template != null)
            {
                _selectionService.SetSelectedComponents(template.YieldList().ToList());
            }
        }

        /// <summary>
        /// Returns null when no template carries that field ID.
        /// </summary>
        public CustomFieldTemplate GetTemplateByCustomFieldID(int customFieldID)
        {
            var templates = this.Descendants<CustomFieldTemplate>();
            return templates.FirstOrDefault(o => o.CustomField.ID == customFieldID);
        }

        public List<CustomTabField> GetCustomTabFields()
        {
            var customTabFields = new List<CustomTabField>();
            // Only templates under tcDesign count, and a template adds no field if it has no
            // control, no property mapping, or a DataTypeID equal to the enum's default value.
            var templates = tcDesign.Descendants<CustomFieldTemplate>();
            foreach (var template in templates)
            {
                var customFieldService = L.Get<ICustomFieldService>();
                if (template.CustomControl == null)
                {
                    continue;
                }
                var baseProperty = customFieldService.GetPropertyByControlType(template.CustomControl.GetType());
                if (baseProperty == null || baseProperty.DataTypeID == default(DataAccess.Enums.CustomFieldDataTypeID))
                {
                    continue;
                }
                customTabFields.Add(template.CustomField.ToField());
            }
            return customTabFields;
        }

        public List<CustomFieldTemplate> GetCustomFieldTemplates()
        {
            return tcDesign.Descendants<CustomFieldTemplate>().ToList();
        }

        /// <summary>
        /// 选中全部控件
        /// </summary>
        public void SelectAll()
        {
            // Does nothing when the container holds one component or none, since there is nothing
            // more to select.
            if (DesignerHost.Container.Components.Count <= 1)
                return;

            MenuCommandService.GlobalInvoke(StandardCommands.SelectAll);

        }

        public void ReCreateControls(CustomTab entity)
        {
            _entity = entity;
            // Needs a prior CreateControls: with no host no controls are rebuilt, and
            // ClearSelection then uses _selectionService.
            _host?.CreateControlsForGeneral(_entity.ToSlim());
            ClearSelection();
        }

        public void ClearSelection()
        {
            // Passing an empty list clears the current selection, which in turn makes SetProperty
            // show the empty placeholder.
            _selectionService.SetSelectedComponents(new List<CustomFieldTemplate>());
        }

        public void ShowPreview()
        {
            // The preview entity comes from CopyTo and has its field list replaced by
            // GetCustomTabFields, so it shows the current layout rather than the stored fields.
            var entity = _entity.CopyTo(new DataAccess.GMDataContextWrapper());
            entity.CustomTabFields.Clear();
            entity.CustomTabFields.AddRange(GetCustomTabFields());

            // The using block disposes the dialog once the modal ShowDialog returns.
            using (PreviewLayoutDialog frm = new PreviewLayoutDialog(entity.ToSlim()))
            {
                frm.ShowDialog(this);
            }
        }

        #endregion Methods

        #region Components

        private System.ComponentModel.IContainer components;
        private WinApp.Editors.Panels.BasePanelControl pnlPropertyGrid;
        private CustomFieldTabControl tcDesign;
        private DevExpress.XtraTab.XtraTabPage tpDesign;
        private System.Windows.Forms.Splitter spRight;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added fill first and right-docked last, so docking lays out pnlPropertyGrid
        /// at the right edge, the 3-pixel splitter beside it, and tcDesign filling what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcDesign = new WinApp.GeneralModules.Modules.CustomFieldManagement.CustomFieldTabControl();
            this.tpDesign = new DevExpress.XtraTab.XtraTabPage();
            this.spRight = new System.Windows.Forms.Splitter();
            this.pnlPropertyGrid = new WinApp.Editors.Panels.BasePanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tcDesign)).BeginInit();
            this.tcDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPropertyGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // tcDesign
            // 
            this.tcDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDesign.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.tcDesign.Location = new System.Drawing.Point(0, 0);
            this.tcDesign.Name = "tcDesign";
            this.tcDesign.SelectedTabPage = this.tpDesign;
            this.tcDesign.Size = new System.Drawing.Size(679, 478);
            this.tcDesign.TabIndex = 2;
            this.tcDesign.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpDesign});
            // 
            // tpDesign
            // 
            this.tpDesign.Name = "tpDesign";
            this.tpDesign.Size = new System.Drawing.Size(673, 450);
            this.tpDesign.Text = "Design";
            // 
            // spRight
            // 
            this.spRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.spRight.Location = new System.Drawing.Point(679, 0);
            this.spRight.Name = "spRight";
            this.spRight.Size = new System.Drawing.Size(3, 478);
            this.spRight.TabIndex = 0;
            this.spRight.TabStop = false;
            // 
            // pnlPropertyGrid
            // 
            this.pnlPropertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPropertyGrid.Location = new System.Drawing.Point(682, 0);
            this.pnlPropertyGrid.Name = "pnlPropertyGrid";
            this.pnlPropertyGrid.Size = new System.Drawing.Size(186, 478);
            this.pnlPropertyGrid.TabIndex = 4;
            // 
            // GeneralCustomDesigner
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcDesign);
            this.Controls.Add(this.spRight);
            this.Controls.Add(this.pnlPropertyGrid);
            this.Name = "GeneralCustomDesigner";
            this.Size = new System.Drawing.Size(868, 478);
            ((System.ComponentModel.ISupportInitialize)(this.tcDesign)).EndInit();
            this.tcDesign.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPropertyGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Components
    }
}
