using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;

namespace WinApp.GeneralModules.Modules
{
    public partial class LockedEntityDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            SerializableAppearanceObject sap = new SerializableAppearanceObject();
            SerializableAppearanceObject sap2 = new SerializableAppearanceObject();
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colEntityType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colEntityID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLockedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLockedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnlock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnUnlock = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.grdCF = new WinApp.Editors.Controls.BaseGrid();
            this.grvCF = new WinApp.Editors.Controls.BaseGridView();
            this.colCFEntityType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lkpCFEntityType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCFEntityID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCFTabName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCFLockedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCFLockedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCFUnlock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnCFUnlock = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lblCustomField = new DevExpress.XtraEditors.LabelControl();
            this.colSessionID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIP = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlClose.Panel)).BeginInit();
            this.pnlClose.Panel.SuspendLayout();
            this.pnlClose.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvCF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCFEntityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCFUnlock)).BeginInit();
            this.SuspendLayout();
            this.pnlClose.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pnlClose.Appearance.Options.UseFont = true;
            this.pnlClose.CloseButton.Location = new System.Drawing.Point(743, 5);
            this.pnlClose.Location = new System.Drawing.Point(0, 380);
            this.pnlClose.Panel.Size = new System.Drawing.Size(823, 33);
            this.pnlClose.Size = new System.Drawing.Size(823, 33);
            // 
            // grdMain
            // 
            this.grdMain.IsLayoutToBeSaved = false;
            this.grdMain.Location = new System.Drawing.Point(12, 7);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpType,
            this.btnUnlock});
            this.grdMain.Size = new System.Drawing.Size(799, 150);
            this.grdMain.TabIndex = 1;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colEntityType,
            this.colEntityID,
            this.colLockedDate,
            this.colLockedBy,
            this.colIP,
            this.colSessionID,
            this.colUnlock});
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            // 
            // colEntityType
            // 
            this.colEntityType.Caption = "Entity Type";
            this.colEntityType.ColumnEdit = this.lkpType;
            this.colEntityType.FieldName = "EntityTypeID";
            this.colEntityType.Name = "colEntityType";
            this.colEntityType.OptionsColumn.AllowEdit = false;
            this.colEntityType.OptionsColumn.ReadOnly = true;
            this.colEntityType.Visible = true;
            this.colEntityType.VisibleIndex = 0;
            // 
            // lkpType
            // 
            this.lkpType.AutoHeight = false;
            this.lkpType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpType.Name = "lkpType";
            this.lkpType.NullText = "";
            // 
            // colEntityID
            // 
            this.colEntityID.Caption = "Entity ID";
            this.colEntityID.FieldName = "EntityID";
            this.colEntityID.Name = "colEntityID";
            this.colEntityID.OptionsColumn.AllowEdit = false;
            this.colEntityID.OptionsColumn.ReadOnly = true;
            this.colEntityID.Visible = true;
            this.colEntityID.VisibleIndex = 1;
            // 
            // colLockedDate
            // 
            this.colLockedDate.Caption = "Locked Date";
            this.colLockedDate.FieldName = "LockedDate";
            this.colLockedDate.Name = "colLockedDate";
            this.colLockedDate.OptionsColumn.AllowEdit = false;
            this.colLockedDate.OptionsColumn.ReadOnly = true;
            this.colLockedDate.Visible = true;
            this.colLockedDate.VisibleIndex = 2;
            // 
            // colLockedBy
            // 
            this.colLockedBy.Caption = "Locked By";
            this.colLockedBy.FieldName = "LockedBy";
            this.colLockedBy.Name = "colLockedBy";
            this.colLockedBy.OptionsColumn.AllowEdit = false;
            this.colLockedBy.OptionsColumn.ReadOnly = true;
            this.colLockedBy.Visible = true;
            this.colLockedBy.VisibleIndex = 3;
            // 
            // colUnlock
            // 
            this.colUnlock.Caption = "Unlock";
            this.colUnlock.ColumnEdit = this.btnUnlock;
            this.colUnlock.FieldName = "colUnlock";
            this.colUnlock.Name = "colUnlock";
            this.colUnlock.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colUnlock.Visible = true;
            this.colUnlock.VisibleIndex = 4;
            // 
            // btnUnlock
            // 
            this.btnUnlock.AutoHeight = false;
            this.btnUnlock.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Unlock", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), sap, "", null, null, true)});
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btnUnlock.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnUnlock_ButtonClick);
            // 
            // grdCF
            // 
            this.grdCF.IsLayoutToBeSaved = false;
            this.grdCF.Location = new System.Drawing.Point(11, 190);
            this.grdCF.MainView = this.grvCF;
            this.grdCF.Name = "grdCF";
            this.grdCF.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpCFEntityType,
            this.btnCFUnlock});
            this.grdCF.Size = new System.Drawing.Size(800, 183);
            this.grdCF.TabIndex = 2;
            this.grdCF.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvCF});
            // 
            // grvCF
            // 
            this.grvCF.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCFEntityType,
            this.colCFEntityID,
            this.colCFTabName,
            this.colCFLockedDate,
            this.colCFLockedBy,
            this.colCFUnlock});
            this.grvCF.GridControl = this.grdCF;
            this.grvCF.Name = "grvCF";
            this.grvCF.OptionsBehavior.Editable = false;
            this.grvCF.OptionsBehavior.ReadOnly = true;
            // 
            // colCFEntityType
            // 
            this.colCFEntityType.Caption = "Entity Type";
            this.colCFEntityType.ColumnEdit = this.lkpCFEntityType;
            this.colCFEntityType.FieldName = "EntityTypeID";
            this.colCFEntityType.Name = "colCFEntityType";
            this.colCFEntityType.OptionsColumn.AllowEdit = false;
            this.colCFEntityType.OptionsColumn.ReadOnly = true;
            this.colCFEntityType.Visible = true;
            this.colCFEntityType.VisibleIndex = 0;
            // 
            // lkpCFEntityType
            // 
            this.lkpCFEntityType.AutoHeight = false;
            this.lkpCFEntityType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpCFEntityType.Name = "lkpCFEntityType";
            this.lkpCFEntityType.NullText = "";
            // 
            // colCFEntityID
            // 
            this.colCFEntityID.Caption = "Entity ID";
            this.colCFEntityID.FieldName = "EntityID";
            this.colCFEntityID.Name = "colCFEntityID";
            this.colCFEntityID.OptionsColumn.AllowEdit = false;
            this.colCFEntityID.OptionsColumn.ReadOnly = true;
            this.colCFEntityID.Visible = true;
            this.colCFEntityID.VisibleIndex = 1;
            // 
            // colCFTabName
            // 
            this.colCFTabName.Caption = "Tab Name";
            this.colCFTabName.FieldName = "TabName";
            this.colCFTabName.Name = "colCFTabName";
            this.colCFTabName.Visible = true;
            this.colCFTabName.VisibleIndex = 2;
            // 
            // colCFLockedDate
            // 
            this.colCFLockedDate.Caption = "Locked Date";
            this.colCFLockedDate.FieldName = "LockedDate";
            this.colCFLockedDate.Name = "colCFLockedDate";
            this.colCFLockedDate.OptionsColumn.AllowEdit = false;
            this.colCFLockedDate.OptionsColumn.ReadOnly = true;
            this.colCFLockedDate.Visible = true;
            this.colCFLockedDate.VisibleIndex = 3;
            // 
            // colCFLockedBy
            // 
            this.colCFLockedBy.Caption = "Locked By";
            this.colCFLockedBy.FieldName = "LockedBy";
            this.colCFLockedBy.Name = "colCFLockedBy";
            this.colCFLockedBy.OptionsColumn.AllowEdit = false;
            this.colCFLockedBy.OptionsColumn.ReadOnly = true;
            this.colCFLockedBy.Visible = true;
            this.colCFLockedBy.VisibleIndex = 4;
            // 
            // colCFUnlock
            // 
            this.colCFUnlock.Caption = "Unlock";
            this.colCFUnlock.ColumnEdit = this.btnCFUnlock;
            this.colCFUnlock.FieldName = "Unlock";
            this.colCFUnlock.Name = "colCFUnlock";
            this.colCFUnlock.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colCFUnlock.Visible = true;
            this.colCFUnlock.VisibleIndex = 5;
            // 
            // btnCFUnlock
            // 
            this.btnCFUnlock.AutoHeight = false;
            this.btnCFUnlock.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "Unlock", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), sap2, "", null, null, true)});
            this.btnCFUnlock.Name = "btnCFUnlock";
            this.btnCFUnlock.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btnCFUnlock.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnCFUnlock_ButtonClick);
            // 
            // lblCustomField
            // 
            this.lblCustomField.Location = new System.Drawing.Point(12, 167);
            this.lblCustomField.Name = "lblCustomField";
            this.lblCustomField.Size = new System.Drawing.Size(69, 14);
            this.lblCustomField.TabIndex = 3;
            this.lblCustomField.Text = "Custom Field";
            // 
            // colSessionID
            // 
            this.colSessionID.Caption = "Session ID";
            this.colSessionID.FieldName = "ApplicationSessionID";
            this.colSessionID.Name = "colSessionID";
            this.colSessionID.Visible = true;
            this.colSessionID.VisibleIndex = 5;
            // 
            // colIP
            // 
            this.colIP.Caption = "IP Address";
            this.colIP.FieldName = "ClientIP";
            this.colIP.Name = "colIP";
            this.colIP.Visible = true;
            this.colIP.VisibleIndex = 6;
            // 
            // LockedEntityDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(823, 413);
            this.Controls.Add(this.lblCustomField);
            this.Controls.Add(this.grdCF);
            this.Controls.Add(this.grdMain);
            this.Name = "LockedEntityDialog";
            this.Text = "Locked Entities";
            this.Controls.SetChildIndex(this.pnlClose, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            this.Controls.SetChildIndex(this.grdCF, 0);
            this.Controls.SetChildIndex(this.lblCustomField, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlClose.Panel)).EndInit();
            this.pnlClose.Panel.ResumeLayout(false);
            this.pnlClose.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvCF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCFEntityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCFUnlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private WinApp.Editors.Controls.BaseGrid grdMain;
        private WinApp.Editors.Controls.BaseGridView grvMain;
        private DevExpress.XtraGrid.Columns.GridColumn colEntityType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpType;
        private DevExpress.XtraGrid.Columns.GridColumn colEntityID;
        private DevExpress.XtraGrid.Columns.GridColumn colLockedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLockedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colUnlock;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnUnlock;
        private WinApp.Editors.Controls.BaseGrid grdCF;
        private WinApp.Editors.Controls.BaseGridView grvCF;
        private DevExpress.XtraGrid.Columns.GridColumn colCFEntityType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lkpCFEntityType;
        private DevExpress.XtraGrid.Columns.GridColumn colCFEntityID;
        private DevExpress.XtraGrid.Columns.GridColumn colCFLockedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCFLockedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colCFUnlock;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnCFUnlock;
        private DevExpress.XtraEditors.LabelControl lblCustomField;
        private DevExpress.XtraGrid.Columns.GridColumn colCFTabName;
        private DevExpress.XtraGrid.Columns.GridColumn colIP;
        private DevExpress.XtraGrid.Columns.GridColumn colSessionID;

        #endregion
    }
}
