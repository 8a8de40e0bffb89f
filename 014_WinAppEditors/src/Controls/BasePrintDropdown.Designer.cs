namespace WinApp.Editors.Controls
{
    partial class BasePrintDropdown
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
            this.components = new System.ComponentModel.Container();
            this.bmList = new DevExpress.XtraBars.BarManager(this.components);
            this.btnPrintAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintSelected = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ddbPrint = new DevExpress.XtraEditors.DropDownButton();
            ((System.ComponentModel.ISupportInitialize)(this.bmList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // bmList
            // 
            this.bmList.DockingEnabled = false;
            this.bmList.Form = this;
            this.bmList.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnPrintAll,
            this.btnPrintSelected});
            this.bmList.MaxItemId = 10;
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Caption = "Print All";
            this.btnPrintAll.Id = 7;
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintAll_ItemClick);
            // 
            // btnPrintSelected
            // 
            this.btnPrintSelected.Caption = "Print Selected";
            this.btnPrintSelected.Id = 8;
            this.btnPrintSelected.Name = "btnPrintSelected";
            this.btnPrintSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintSelected_ItemClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintSelected)});
            this.popupMenu.Manager = this.bmList;
            this.popupMenu.Name = "popupMenu";
            // 
            // ddbPrint
            // 
            this.ddbPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ddbPrint.DropDownControl = this.popupMenu;
            this.ddbPrint.Location = new System.Drawing.Point(0, 0);
            this.ddbPrint.MenuManager = this.bmList;
            this.ddbPrint.Name = "ddbPrint";
            this.ddbPrint.Size = new System.Drawing.Size(67, 21);
            this.ddbPrint.TabIndex = 6;
            this.ddbPrint.Text = "Print";
            // 
            // BasePrintDropdown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ddbPrint);
            this.Name = "BasePrintDropdown";
            this.Size = new System.Drawing.Size(67, 21);
            ((System.ComponentModel.ISupportInitialize)(this.bmList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevExpress.XtraBars.BarManager bmList;
        private DevExpress.XtraEditors.DropDownButton ddbPrint;
        protected DevExpress.XtraBars.BarButtonItem btnPrintAll;
        protected DevExpress.XtraBars.BarButtonItem btnPrintSelected;
        protected DevExpress.XtraBars.PopupMenu popupMenu;
    }
}
