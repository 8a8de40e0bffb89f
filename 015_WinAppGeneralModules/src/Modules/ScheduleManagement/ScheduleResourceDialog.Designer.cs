using DevExpress.Utils.Drawing;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    partial class ScheduleResourceDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Von Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRules = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnRules = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colInActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riInactive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riInactive)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(523, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(442, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(685, 5);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 329);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(604, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(765, 33);
            // 
            // grdMain
            // 
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // grdMain.EmbeddedNavigator
            // 
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grdMain.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.Center;
            this.grdMain.IsLayoutToBeSaved = false;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnRules});
            this.grdMain.ShowOnlyPredefinedDetails = true;
            this.grdMain.Size = new System.Drawing.Size(765, 327);
            this.grdMain.TabIndex = 0;
            this.grdMain.UseEmbeddedNavigator = true;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            this.grdMain.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colName,
            this.colRules,
            this.colInActive});
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
            this.grvMain.OptionsView.ShowAutoFilterRow = true;
            this.grvMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvMain.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grv_InvalidRowException);
            this.grvMain.ValidateRow += grvMain_ValidateRow;
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 57;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 350;
            // 
            // colRules
            // 
            this.colRules.Caption = "Rules";
            this.colRules.ColumnEdit = this.btnRules;
            this.colRules.MinWidth = 15;
            this.colRules.Visible = true;
            this.colRules.Name = "colRules";
            this.colRules.Width = 56;
            // 
            // btnRules
            // 
            this.btnRules.AutoHeight = false;
            this.btnRules.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnRules.Name = "btnRules";
            this.btnRules.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.btnRules.ButtonClick += BtnRules_ButtonClick;
            // 
            // colInActive
            // 
            this.colInActive.Caption = "Inactive?";
            this.colInActive.ColumnEdit = this.riInactive;
            this.colInActive.FieldName = "Inactive";
            this.colInActive.Name = "colInActive";
            this.colInActive.Visible = true;
            this.colInActive.VisibleIndex = 2;
            // 
            // riInactive
            // 
            this.riInactive.AutoHeight = false;
            this.riInactive.Name = "riInactive";
            // 
            // Appearance
            // 
            this.Appearance.Options.UseFont = true;
            // 
            // ScheduleResourceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(765, 362);
            this.Controls.Add(this.grdMain);
            this.Name = "ScheduleResourceDialog";
            this.Text = "Schedule Resources";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riInactive)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private WinApp.Editors.Controls.BaseGrid grdMain;
        private WinApp.Editors.Controls.BaseGridView grvMain;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colRules;
        private DevExpress.XtraGrid.Columns.GridColumn colInActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit riInactive;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnRules;
    }
}
