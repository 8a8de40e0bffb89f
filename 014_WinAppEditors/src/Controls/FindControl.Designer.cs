namespace WinApp.Editors.Controls
{
    partial class FindControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdMain = new WinApp.Editors.Controls.EntityGrid();
            this.grvMain = new WinApp.Editors.Controls.EntityGridView();
            this.fcMain = new DevExpress.XtraEditors.FilterControl();
            this.pnlTop = new WinApp.Editors.Panels.BasePanelControl();
            this.pnlCommonList = new WinApp.Editors.Panels.BasePanelControl();
            this.lkpCommonList = new WinApp.Editors.Controls.FindControlCategoryLookUpEdit();
            this.lblCommonList = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommonList)).BeginInit();
            this.pnlCommonList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCommonList.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IsLayoutToBeSaved = false;
            this.grdMain.Location = new System.Drawing.Point(0, 107);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.ShowOnlyPredefinedDetails = true;
            this.grdMain.Size = new System.Drawing.Size(331, 167);
            this.grdMain.TabIndex = 1;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            // 
            // grvMain
            // 
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsView.ColumnAutoWidth = false;
            this.grvMain.OptionsView.ShowAutoFilterRow = true;
            this.grvMain.OptionsView.ShowGroupPanel = false;
            this.grvMain.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.grvMain_CustomUnboundColumnData);
            // 
            // fcMain
            // 
            this.fcMain.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.fcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fcMain.Location = new System.Drawing.Point(2, 2);
            this.fcMain.Name = "fcMain";
            this.fcMain.Size = new System.Drawing.Size(327, 103);
            this.fcMain.SourceControl = this.grdMain;
            this.fcMain.TabIndex = 0;
            this.fcMain.Text = "filterControl1";
            this.fcMain.FilterStringChanged += new System.EventHandler(this.fcMain_FilterStringChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlCommonList);
            this.pnlTop.Controls.Add(this.fcMain);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(331, 107);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlCommonList
            // 
            this.pnlCommonList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCommonList.Controls.Add(this.lkpCommonList);
            this.pnlCommonList.Controls.Add(this.lblCommonList);
            this.pnlCommonList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommonList.Location = new System.Drawing.Point(2, 76);
            this.pnlCommonList.Name = "pnlCommonList";
            this.pnlCommonList.Size = new System.Drawing.Size(327, 29);
            this.pnlCommonList.TabIndex = 1;
            // 
            // lkpCommonList
            // 
            this.lkpCommonList.Location = new System.Drawing.Point(85, 5);
            this.lkpCommonList.Name = "lkpCommonList";
            this.lkpCommonList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpCommonList.Properties.NullText = "";
            this.lkpCommonList.Size = new System.Drawing.Size(237, 20);
            this.lkpCommonList.TabIndex = 1;
            this.lkpCommonList.EditValueChanged += new System.EventHandler(this.lkpCommonList_EditValueChanged);
            // 
            // lblCommonList
            // 
            this.lblCommonList.Location = new System.Drawing.Point(3, 6);
            this.lblCommonList.Name = "lblCommonList";
            this.lblCommonList.Size = new System.Drawing.Size(60, 13);
            this.lblCommonList.TabIndex = 0;
            this.lblCommonList.Text = "Common List";
            // 
            // FindControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.pnlTop);
            this.Name = "FindControl";
            this.Size = new System.Drawing.Size(331, 274);
            this.Load += new System.EventHandler(this.FindControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCommonList)).EndInit();
            this.pnlCommonList.ResumeLayout(false);
            this.pnlCommonList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCommonList.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WinApp.Editors.Controls.EntityGrid grdMain;
        private WinApp.Editors.Controls.EntityGridView grvMain;
        private DevExpress.XtraEditors.FilterControl fcMain;
        private WinApp.Editors.Panels.BasePanelControl pnlTop;
        private WinApp.Editors.Panels.BasePanelControl pnlCommonList;
        private WinApp.Editors.Controls.FindControlCategoryLookUpEdit lkpCommonList;
        private DevExpress.XtraEditors.LabelControl lblCommonList;
    }
}
