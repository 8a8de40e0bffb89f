/*
 * Shows a grid-based custom tab, loaded from the data layer by id, for editing at runtime. Its
 * name and code appear in the header and its fields are bound to the designer grid. A tree of
 * fields on the left is built from toolbox items and the caller's field list. Checking or
 * unchecking a tree node adds or removes the tab field with the same ID in the grid's data source.
 * CustomTabFields then reads that bound list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraTreeList;

using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class RuntimeGridCustomTabDetailDialog : OKCancelDialog
    {
        /// <summary>
        /// The tab is loaded once in the public constructor. DoInit_Common and the check handler
        /// read it later.
        /// </summary>
        private readonly CustomTab _entity;

        /// <summary>
        /// Caller-supplied fields passed to the tree, with null entries already removed.
        /// </summary>
        private readonly IList<CustomTabField> _visibleFields;

        /// <summary>
        /// Shared setup run before the public constructor body. It puts the designer in runtime
        /// mode and hides the Apply button.
        /// </summary>
        private RuntimeGridCustomTabDetailDialog()
        {
            InitializeComponent();
            this.ucDesigner.IsRuntimeDesigner = true;
            this.OKCancelPanel.ApplyButtonVisible = false;
        }

        public RuntimeGridCustomTabDetailDialog(int id, IList<CustomTabField> visibleFields)
            : this()
        {
            // Only positive ids are accepted. Zero or a negative id throws before any data access
            // happens.
            if (id <= 0)
            {
                throw new ArgumentException("id");
            }

            if (visibleFields == null)
            {
                throw new ArgumentException("visibleFields");
            }

            this._entity = CustomTabDAO.GetSingle(new GMDataContextWrapper(), id);
            // ToList copies the filtered items, so later changes to the caller's list do not reach
            // the tree.
            this._visibleFields = visibleFields.Where(x => x != null).ToList();
        }

        /// <summary>
        /// Returns null when the grid's DataSource is not an IList of CustomTabField.
        /// </summary>
        public IList<CustomTabField> CustomTabFields
        {
            get
            {
                var customFields = ucDesigner.MainGrid.DataSource as IList<CustomTabField>;
                return customFields;
            }
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();

            ucDesigner.LoadEntity(_entity);
            lblNameValue.Text = _entity.Name;
            lblCodeValue.Text = _entity.Code;

            // The designer already holds the entity at this point. The tree reports node changes
            // to tree_NodeChanged.
            FieldTreeList tree = FieldTreeList.CreateInstance(new ComponentLibraryLoader(GetToolBoxItem.ToolBoxItem()),
                                                              _entity,
                                                              _visibleFields,
                                                              tree_NodeChanged);
            pnlTree.Controls.Add(tree);
        }

        private void tree_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType != NodeChangeTypeEnum.CheckedState)
            {
                return;
            }

            // Nodes that are not FieldTreeListNode, or that carry no field, are ignored.
            var node = e.Node as FieldTreeListNode;
            if (node == null || node.CustomTabField == null)
            {
                return;
            }

            var customFields = this.ucDesigner.MainGrid.DataSource as IList<CustomTabField>;
            // A fresh list is built from the current rows, or an empty one if there are none. It
            // is assigned back at the end so the grid rebinds.
            var existingCustomFields = customFields == null ? new List<CustomTabField>() : customFields.ToList();

            if (node.Checked)
            {
                // The row added is the entity's own field instance, not the node's. If the grid
                // already has that ID, nothing is added, so repeated checks never duplicate a row.
                var field = this._entity.CustomTabFields.FirstOrDefault(x => x.ID == node.CustomTabField.ID);
                if (field != null && !existingCustomFields.Any(x => x.ID == field.ID))
                {
                    existingCustomFields.Add(field);
                }
            }
            else
            {
                var field = existingCustomFields !=
                            null ? existingCustomFields.FirstOrDefault(x => x.ID == node.CustomTabField.ID) : null;

                if (field != null)
                {
                    existingCustomFields.Remove(field);
                }
            }

            // This replaces the data source even when nothing was added or removed.
            ucDesigner.MainGrid.DataSource = existingCustomFields;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            ucDesigner.ShowPreview();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The SetChildIndex calls below leave pnlTop docked first, then pnlTree on the left, so
        /// ucDesigner fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtWidth = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.colWidth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtLocationX = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLocationY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtLocationY = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.lblCode = new DevExpress.XtraEditors.LabelControl();
            this.pnlTop = new WinApp.Editors.Panels.BasePanelControl();
            this.lblCodeValue = new DevExpress.XtraEditors.LabelControl();
            this.lblNameValue = new DevExpress.XtraEditors.LabelControl();
            this.pnlTree = new WinApp.Editors.Panels.BasePanelControl();
            this.ucDesigner = new GridCustomFieldDesigner();
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocationX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocationY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTree)).BeginInit();
            this.SuspendLayout();
            // 
            // txtWidth
            // 
            this.txtWidth.AutoHeight = false;
            this.txtWidth.Mask.EditMask = "d";
            this.txtWidth.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtWidth.Mask.UseMaskAsDisplayFormat = true;
            this.txtWidth.Name = "txtWidth";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(188, 12);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(27, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // colWidth
            // 
            this.colWidth.Caption = "Width";
            this.colWidth.ColumnEdit = this.txtWidth;
            this.colWidth.DisplayFormat.FormatString = "d";
            this.colWidth.DisplayFormat.FormatType = FormatType.Numeric;
            this.colWidth.FieldName = "Width";
            this.colWidth.Name = "colWidth";
            this.colWidth.Visible = true;
            this.colWidth.VisibleIndex = 9;
            // 
            // colLocationX
            // 
            this.colLocationX.Caption = "Location X";
            this.colLocationX.ColumnEdit = this.txtLocationX;
            this.colLocationX.DisplayFormat.FormatString = "d";
            this.colLocationX.DisplayFormat.FormatType = FormatType.Numeric;
            this.colLocationX.FieldName = "LocationX";
            this.colLocationX.Name = "colLocationX";
            this.colLocationX.Visible = true;
            this.colLocationX.VisibleIndex = 10;
            // 
            // txtLocationX
            // 
            this.txtLocationX.AutoHeight = false;
            this.txtLocationX.Mask.EditMask = "d";
            this.txtLocationX.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLocationX.Mask.UseMaskAsDisplayFormat = true;
            this.txtLocationX.Name = "txtLocationX";
            // 
            // colLocationY
            // 
            this.colLocationY.Caption = "Location Y";
            this.colLocationY.ColumnEdit = this.txtLocationY;
            this.colLocationY.DisplayFormat.FormatString = "d";
            this.colLocationY.DisplayFormat.FormatType = FormatType.Numeric;
            this.colLocationY.FieldName = "LocationY";
            this.colLocationY.Name = "colLocationY";
            this.colLocationY.Visible = true;
            this.colLocationY.VisibleIndex = 11;
            // 
            // txtLocationY
            // 
            this.txtLocationY.AutoHeight = false;
            this.txtLocationY.Mask.EditMask = "d";
            this.txtLocationY.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtLocationY.Mask.UseMaskAsDisplayFormat = true;
            this.txtLocationY.Name = "txtLocationY";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btnPreview.Location = new System.Drawing.Point(865, 8);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += btnPreview_Click;
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(25, 12);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(25, 13);
            this.lblCode.TabIndex = 22;
            this.lblCode.Text = @"Code";
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.lblCodeValue);
            this.pnlTop.Controls.Add(this.lblCode);
            this.pnlTop.Controls.Add(this.lblNameValue);
            this.pnlTop.Controls.Add(this.lblName);
            this.pnlTop.Controls.Add(this.btnPreview);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(952, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // lblCodeValue
            // 
            this.lblCodeValue.Location = new System.Drawing.Point(56, 12);
            this.lblCodeValue.Name = "lblCodeValue";
            this.lblCodeValue.Size = new System.Drawing.Size(9, 13);
            this.lblCodeValue.TabIndex = 23;
            this.lblCodeValue.Text = @"   ";
            // 
            // lblNameValue
            // 
            this.lblNameValue.Location = new System.Drawing.Point(221, 12);
            this.lblNameValue.Name = "lblNameValue";
            this.lblNameValue.Size = new System.Drawing.Size(6, 13);
            this.lblNameValue.TabIndex = 1;
            this.lblNameValue.Text = @"  ";
            // 
            // pnlTree
            // 
            this.pnlTree.Dock = DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 38);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(156, 378);
            this.pnlTree.TabIndex = 2;
            // 
            // ucDesigner
            // 
            this.ucDesigner.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ucDesigner.Appearance.Options.UseFont = true;
            this.ucDesigner.Dock = DockStyle.Fill;
            this.ucDesigner.HasChanges = false;
            this.ucDesigner.Location = new System.Drawing.Point(156, 38);
            this.ucDesigner.Name = "ucDesigner";
            this.ucDesigner.Size = new System.Drawing.Size(796, 378);
            this.ucDesigner.TabIndex = 3;
            // 
            // RuntimeGridCustomTabDetailDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(952, 449);
            this.Controls.Add(this.ucDesigner);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.pnlTop);
            this.Location = new System.Drawing.Point(0, 27);
            this.Name = "RuntimeGridCustomTabDetailDialog";
            this.Text = "Custom Field Tab";
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.Controls.SetChildIndex(this.pnlTree, 0);
            this.Controls.SetChildIndex(this.ucDesigner, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocationX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocationY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        protected DevExpress.XtraEditors.LabelControl lblName;
        protected DevExpress.XtraEditors.SimpleButton btnPreview;
        protected DevExpress.XtraEditors.LabelControl lblCode;
        private WinApp.Editors.Panels.BasePanelControl pnlTop;
        private DevExpress.XtraGrid.Columns.GridColumn colWidth;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationX;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtLocationX;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationY;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtLocationY;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtWidth;
        protected DevExpress.XtraEditors.LabelControl lblNameValue;
        protected DevExpress.XtraEditors.LabelControl lblCodeValue;
        private WinApp.Editors.Panels.BasePanelControl pnlTree;
        protected GridCustomFieldDesigner ucDesigner;
    }
}
