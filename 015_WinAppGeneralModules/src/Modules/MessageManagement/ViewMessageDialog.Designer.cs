namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public partial class ViewMessageDialog
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarManager bmMain;
        private DevExpress.XtraBars.Bar barMainMenu;
        private DevExpress.XtraBars.BarButtonItem mnuNew;
        private DevExpress.XtraBars.BarButtonItem mnuDelete;
        private DevExpress.XtraBars.BarButtonItem mnuReply;
        private DevExpress.XtraBars.BarButtonItem menuReplyToAll;
        private DevExpress.XtraBars.BarButtonItem menuForward;
        private DevExpress.XtraBars.BarButtonItem mnuPrint;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MessageControl messageControl;
        private DevExpress.Utils.ImageCollection imageCollection16;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewMessageDialog));
            this.bmMain = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMenu = new DevExpress.XtraBars.Bar();
            this.mnuNew = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDelete = new DevExpress.XtraBars.BarButtonItem();
            this.mnuReply = new DevExpress.XtraBars.BarButtonItem();
            this.menuReplyToAll = new DevExpress.XtraBars.BarButtonItem();
            this.menuForward = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
            this.messageControl = new MessageControl();
            ((System.ComponentModel.ISupportInitialize)(this.bmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).BeginInit();
            this.SuspendLayout();
            // 
            // bmMain
            // 
            this.bmMain.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMenu});
            this.bmMain.DockControls.Add(this.barDockControlTop);
            this.bmMain.DockControls.Add(this.barDockControlBottom);
            this.bmMain.DockControls.Add(this.barDockControlLeft);
            this.bmMain.DockControls.Add(this.barDockControlRight);
            this.bmMain.Form = this;
            this.bmMain.Images = this.imageCollection16;
            this.bmMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuNew,
            this.mnuDelete,
            this.mnuReply,
            this.menuReplyToAll,
            this.menuForward,
            this.mnuPrint});
            this.bmMain.MainMenu = this.barMainMenu;
            // 
            // barMainMenu
            // 
            this.barMainMenu.BarName = "Main menu";
            this.barMainMenu.DockCol = 0;
            this.barMainMenu.DockRow = 0;
            this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuReply, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuReplyToAll, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.menuForward, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuPrint, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barMainMenu.OptionsBar.MultiLine = true;
            this.barMainMenu.OptionsBar.UseWholeRow = true;
            this.barMainMenu.Text = "Main menu";
            // 
            // mnuNew
            // 
            this.mnuNew.Caption = "New";
            this.mnuNew.Id = 0;
            this.mnuNew.ImageOptions.ImageIndex = 1;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuNew_ItemClick);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Caption = "Delete";
            this.mnuDelete.Id = 2;
            this.mnuDelete.ImageOptions.ImageIndex = 0;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDelete_ItemClick);
            // 
            // mnuReply
            // 
            this.mnuReply.Caption = "Reply";
            this.mnuReply.Id = 3;
            this.mnuReply.ImageOptions.ImageIndex = 4;
            this.mnuReply.Name = "mnuReply";
            this.mnuReply.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuReply_ItemClick);
            // 
            // menuReplyToAll
            // 
            this.menuReplyToAll.Caption = "Reply to All";
            this.menuReplyToAll.Id = 4;
            this.menuReplyToAll.ImageOptions.ImageIndex = 5;
            this.menuReplyToAll.Name = "menuReplyToAll";
            this.menuReplyToAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReplyToAll_ItemClick);
            // 
            // menuForward
            // 
            this.menuForward.Caption = "Forward";
            this.menuForward.Id = 5;
            this.menuForward.ImageOptions.ImageIndex = 6;
            this.menuForward.Name = "menuForward";
            this.menuForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuForward_ItemClick);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Caption = "Print";
            this.mnuPrint.Id = 6;
            this.mnuPrint.ImageOptions.ImageIndex = 3;
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPrint_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.bmMain;
            this.barDockControlTop.Size = new System.Drawing.Size(747, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 518);
            this.barDockControlBottom.Manager = this.bmMain;
            this.barDockControlBottom.Size = new System.Drawing.Size(747, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.bmMain;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 494);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(747, 24);
            this.barDockControlRight.Manager = this.bmMain;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 494);
            // 
            // imageCollection16
            // 
            this.imageCollection16.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection16.ImageStream")));
            this.imageCollection16.Images.SetKeyName(0, "Action_Close.png");
            this.imageCollection16.Images.SetKeyName(1, "Action_New.png");
            this.imageCollection16.Images.SetKeyName(2, "Action_Open.png");
            this.imageCollection16.Images.SetKeyName(3, "Action_Printing_Print.png");
            this.imageCollection16.Images.SetKeyName(4, "Mail_Reply.png");
            this.imageCollection16.Images.SetKeyName(5, "Mail_ReplyAll.png");
            this.imageCollection16.Images.SetKeyName(6, "Mail_Forward.png");
            // 
            // messageControl
            // 
            this.messageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageControl.Location = new System.Drawing.Point(0, 24);
            this.messageControl.Name = "messageControl";
            this.messageControl.Size = new System.Drawing.Size(747, 494);
            this.messageControl.TabIndex = 27;
            // 
            // ViewMessageDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(747, 518);
            this.Controls.Add(this.messageControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ViewMessageDialog.IconOptions.Icon")));
            this.MaximizeBox = true;
            this.Name = "ViewMessageDialog";
            this.ShowInTaskbar = true;
            this.Text = "Message";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewMessageDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.bmMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
