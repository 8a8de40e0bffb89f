/*
 * Wraps one custom field's caption label and its input control in a single user control, and keeps
 * the on-screen caption, size, position and inactive flag in step with a SlimCustomTabField.
 * Setting CustomField pushes the stored layout onto the control, and reading it copies the current
 * layout back into that same field object. AddControl places the input control to the right of the
 * label and either grows the template or shrinks the control. A later caption change re-runs that
 * layout. GetCustomFieldData reuses a matching loaded record or builds a new one, then fills its
 * Data from the input control through the registered ICustomFieldService. Inside a designer host,
 * moving or resizing the template reselects it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Linq;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    /// <summary>
    /// Represent the custom field which wrapped the label and control,include name and value.
    /// </summary>
    public class CustomFieldTemplate : BaseUserControl
    {
        #region Private Members
        /// <summary>
        /// The getter hands back this same instance after overwriting it, so any caller holding it
        /// sees the latest layout values.
        /// </summary>
        private SlimCustomTabField _customField;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblName;
        #endregion

        #region Constructors
        public CustomFieldTemplate()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Properties
        public LabelControl Label
        {
            get { return lblName; }
        }
        /// <summary>
        /// Indentify the Field's Visible,only normal user concern it when display.
        /// </summary>
        public bool Inactive { get; set; }

        /// <summary>
        /// Starts true, so a template is shown until something hides it.
        /// </summary>
        private bool _runtimeVisible = true;
        /// <summary>
        /// The visible value only for runtime,not saved in database,only normal user concern it.
        /// </summary>
        public bool RuntimeVisible
        {
            get { return _runtimeVisible; }
            set
            {
                // The value is kept separately from Visible and is also applied to Visible
                // straight away.
                _runtimeVisible = value;
                Visible = value;
            }
        }

        /// <summary>
        /// Indentify a access control which can input value.
        /// </summary>
        public Control CustomControl { get; private set; }

        public SlimCustomTabField CustomField
        {
            // Reading is not side-effect free: unless the data type is Unknown, CopyProperties
            // first writes the current caption, location, size, tab order and Inactive into the
            // stored field.
            get
            {
                this.CopyProperties(_customField);
                return _customField;
            }
            set
            {
                _customField = value;
                // The caption falls back to Name when Prompt is blank. Setting Label.Text raises
                // lblName_TextChanged, which re-lays out the template only when a control has
                // already been added.
                this.Label.Text = value.Prompt.IsBlank() ? value.Name : value.Prompt; //Prompt=="" might out of memory!

                // Size is applied only when both Width and Height are set, and Location only when
                // both coordinates are set; otherwise the current values stay.
                if (value.Width != null)
                {
                    if (value.Height != null)
                    {
                        this.Size = new Size(value.Width.Value, value.Height.Value);
                    }
                }

                if (value.LocationX != null)
                {
                    if (value.LocationY != null)
                    {
                        this.Location = new Point(value.LocationX.Value, value.LocationY.Value);
                    }
                }

                Inactive = value.Inactive;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Get the data from the control and the definition of the control.
        /// </summary>
        /// <param name="dc">The Data Context used to get the data from the control.</param>
        /// <param name="dbDatas">All datas on the tab page.</param>
        /// <param name="entityID">The data entity id. which the data is belong to.</param>
        /// <returns>The custom field data.</returns>
        public CustomFieldData GetCustomFieldData(IGMDataContextWrapper dc, IList<CustomFieldData> dbDatas, CustomFieldEntityID entityID)
        {
            var customControl = this.CustomControl;
            var customField = this.CustomField;
            // Matching on the IsDefault flag as well as the field ID keeps a field's default-value
            // record apart from its per-entity record. When nothing matches, a new record is built
            // with the entity type, entity, tab and field IDs.
            var customerData = dbDatas.FirstOrDefault(d => d.FieldID == customField.ID && d.IsDefault == entityID.IsDefaultValue);
            if (customerData == null)
            {
                customerData = new CustomFieldData
                {
                    EntityTypeID = entityID.EntityTypeID,
                    EntityID = entityID.EntityID,
                    TabID = customField.TabID,
                    FieldID = customField.ID,
                };
            }

            // Data is overwritten whether the record was found or newly built.
            customerData.Data = L.Get<ICustomFieldService>().GetEditValue(dc, customControl);

            return customerData;
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Added the control.
        /// </summary>
        /// <param name="ctrl">The Control need be added.</param>
        /// <param name="resizeTemplate">Indicates whether to resize the template to fit the control, or resize the control to fit the template.</param>
        public void AddControl(Control ctrl, bool resizeTemplate)
        {
            // ResizeControls reads _customField's data type, so CustomField is expected to be set
            // before this call.
            this.CustomControl = ctrl;

            this.Controls.Add(ctrl);

            this.ResizeControls(ctrl, resizeTemplate);
        }

        private void lblName_TextChanged(object sender, EventArgs e)
        {
            if (this.CustomControl != null)
            {
                // The label auto-sizes horizontally, so after a caption change the template is
                // grown to fit the label's new width rather than squeezing the control.
                this.lblName.Refresh();
                this.ResizeControls(this.CustomControl, true);
            }
        }
        #endregion

        #region Private Methods
        private void CopyProperties(SlimCustomTabField field)
        {
            // Unknown-type fields are returned untouched.
            if (field.DataTypeID == (int)CustomFieldDataTypeID.Unknown)
            {
                return;
            }

            // Name and Prompt both take the label text, so after a read the two are equal.
            field.Name = this.Label.Text;
            field.LocationX = this.Location.X;
            field.LocationY = this.Location.Y;
            field.Width = this.Width;
            field.Height = this.Height;

            field.SortNumber = this.TabIndex;
            field.Prompt = this.Label.Text;
            field.Inactive = this.Inactive; //All the default value which is setted by design time must base on a entity, therefore the Inactive should be copied to inactive property.
        }

        private void ResizeControls(Control ctrl, bool resizeTemplate)
        {
            this.SuspendLayout();

            if (resizeTemplate)
            {
                // A control 200 wide next to a label 40 wide gives a template 246 wide, using the
                // 6-pixel gap. The height is the larger of the control and label heights.
                this.Size = new Size(ctrl.Width + 6 + this.lblName.Width, Math.Max(ctrl.Height, this.lblName.Height));
            }
            else
            {
                // The opposite direction: a template 290 wide with a label 40 wide gives a control
                // 244 wide.
                ctrl.Size = new Size(this.Width - 6 - this.lblName.Width, Math.Max(ctrl.Height, this.lblName.Height));
            }

            // The label is centred vertically: a template 22 high with a label 13 high gives y = 4
            // through integer division. Rich text fields instead pin the label at y = 10.
            int locateY = (this.Height - this.lblName.Height) / 2;
            if (_customField.DataTypeID == CustomFieldDataTypeID.RichTextBox.ID)
            {
                locateY = 10;
            }
            lblName.Location = new Point(
                x: 0,
                y: locateY
                );

            // Anchoring on all four sides makes the control stretch with any later resize of the
            // template.
            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            // The control starts 6 pixels right of the label, matching the 6 added or subtracted
            // in the size calculation above.
            ctrl.Location = new Point(
                x: this.lblName.Location.X + this.lblName.Width + 6,
                y: 0
                );

            this.ResumeLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The handlers do nothing at run time, because GetDesignerHost returns null when there
            // is no site container.
            base.OnLoad(e);

            //if this controls is selected in the designer ,trigger the SelectionChanged event of ISelectionService
            this.SizeChanged += (sender, args) =>
            {
                var host = GetDesignerHost();
                if (host != null)
                    ChangeSelection(host, this);
            };
            this.LocationChanged += (sender, args) =>
            {
                var host = GetDesignerHost();
                if (host != null)
                    ChangeSelection(host, this);
            };
        }

        private static void ChangeSelection(IDesignerHost host, CustomFieldTemplate templateControl)
        {
            var selSvc = host.GetService(typeof(ISelectionService)) as ISelectionService;
            if (selSvc == null)
                return;

            // An already selected template is toggled off first and then added back, so that the
            // selection service registers a change for it.
            if (selSvc.GetComponentSelected(templateControl))
                selSvc.SetSelectedComponents(new List<IComponent> { templateControl }, SelectionTypes.Toggle);

            selSvc.SetSelectedComponents(new List<IComponent> { templateControl }, SelectionTypes.Add);
            templateControl.Focus();
        }

        private IDesignerHost GetDesignerHost()
        {
            if (this.Site == null || this.Site.Container == null)
                return null;

            // This also yields null when the container is not an IDesignerHost.
            return this.Site.Container as IDesignerHost;
        }
        #endregion

        #region Protected Methods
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
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(27, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            this.lblName.TextChanged += new System.EventHandler(this.lblName_TextChanged);
            // 
            // CustomFieldTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Name = "UCTemplate";
            this.Size = new System.Drawing.Size(290, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
