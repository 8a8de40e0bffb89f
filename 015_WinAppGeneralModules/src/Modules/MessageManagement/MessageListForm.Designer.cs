using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Helpers;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Properties;
using WinApp.Resources;
using WinApp.UICommon;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    partial class MessageListForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.BarManager bmMain;
        protected DevExpress.XtraBars.Bar barMainMessageMenu;
        private DevExpress.XtraBars.BarButtonItem mnuNew;
        private DevExpress.XtraBars.BarButtonItem mnuView;
        private DevExpress.XtraBars.BarButtonItem mnuDelete;
        private DevExpress.XtraBars.BarButtonItem mnuReply;
        private DevExpress.XtraBars.BarButtonItem mnuReplyToAll;
        private DevExpress.XtraBars.BarButtonItem mnuForward;
        private DevExpress.XtraBars.BarButtonItem mnuPrint;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl sccMain;
        private WinApp.Editors.Controls.BaseGrid grdMessage;
        private WinApp.Editors.Controls.BaseGridView grvMessage;
        private WinApp.GeneralModules.Modules.MessageManagement.MessageTreeList treeMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colSubject;
        private DevExpress.XtraGrid.Columns.GridColumn colSentDate;
        private DevExpress.XtraGrid.Columns.GridColumn colHasAttachment;
        private DevExpress.XtraEditors.SplitContainerControl sccMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRead;
        private DevExpress.Utils.ImageCollection imageCollectionMail;
        private System.Windows.Forms.ImageList ilColumns;
        private DevExpress.Utils.ImageCollection icEditors;
        private DevExpress.XtraGrid.Columns.GridColumn colTo;
        private DevExpress.XtraGrid.Columns.GridColumn colPatient;
        private DevExpress.XtraGrid.Columns.GridColumn colPriorityName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox lkpPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox icbNew;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox icbAttachment;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox icbFlag;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox icbStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colMessageType;
        private DevExpress.Utils.ImageCollection imageCollection16;
        private DevExpress.XtraGrid.Columns.GridColumn colFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colMessageStatus;

        #region Component Designer generated code

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageListForm));
            this.lkpPriority = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.icEditors = new DevExpress.Utils.ImageCollection(this.components);
            this.icbNew = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.icbAttachment = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.icbFlag = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.icbStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.bmMain = new DevExpress.XtraBars.BarManager(this.components);
            this.barMainMessageMenu = new DevExpress.XtraBars.Bar();
            this.mnuNew = new DevExpress.XtraBars.BarButtonItem();
            this.mnuView = new DevExpress.XtraBars.BarButtonItem();
            this.mnuDelete = new DevExpress.XtraBars.BarButtonItem();
            this.mnuReply = new DevExpress.XtraBars.BarButtonItem();
            this.mnuReplyToAll = new DevExpress.XtraBars.BarButtonItem();
            this.mnuForward = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection16 = new DevExpress.Utils.ImageCollection(this.components);
            this.sccMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeMessage = new WinApp.GeneralModules.Modules.MessageManagement.MessageTreeList();
            this.sccMessage = new DevExpress.XtraEditors.SplitContainerControl();
            this.grdMessage = new WinApp.Editors.Controls.BaseGrid();
            this.grvMessage = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRead = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasAttachment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSentDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPatient = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriorityName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessageType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessageStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ilColumns = new System.Windows.Forms.ImageList(this.components);
            this.imageCollectionMail = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icEditors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbAttachment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccMain)).BeginInit();
            this.sccMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccMessage)).BeginInit();
            this.sccMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMail)).BeginInit();
            this.SuspendLayout();
            // 
            // lkpPriority
            // 
            this.lkpPriority.AutoHeight = false;
            this.lkpPriority.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lkpPriority.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Low", 4, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Medium", "", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("High", 2, 1)});
            this.lkpPriority.Name = "lkpPriority";
            this.lkpPriority.SmallImages = this.icEditors;
            // 
            // icEditors
            // 
            this.icEditors.ImageSize = new System.Drawing.Size(13, 13);
            this.icEditors.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icEditors.ImageStream")));
            this.icEditors.Images.SetKeyName(0, "Low.png");
            this.icEditors.Images.SetKeyName(1, "High.png");
            this.icEditors.Images.SetKeyName(2, "ReadMessage_13x13.png");
            this.icEditors.Images.SetKeyName(3, "UnreadMessage_13x13.png");
            this.icEditors.Images.SetKeyName(4, "Attachment.png");
            this.icEditors.Images.SetKeyName(5, "Unread.png");
            this.icEditors.Images.SetKeyName(6, "Read.png");
            // 
            // icbNew
            // 
            this.icbNew.AutoHeight = false;
            this.icbNew.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.icbNew.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Unread", false, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Read", true, 2)});
            this.icbNew.Name = "icbNew";
            this.icbNew.SmallImages = this.icEditors;
            // 
            // icbAttachment
            // 
            this.icbAttachment.AutoHeight = false;
            this.icbAttachment.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.icbAttachment.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Empty", false, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Attachment", true, 4)});
            this.icbAttachment.Name = "icbAttachment";
            this.icbAttachment.SmallImages = this.icEditors;
            // 
            // icbFlag
            // 
            this.icbFlag.AutoHeight = false;
            this.icbFlag.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.icbFlag.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Flage", WinApp.GeneralModules.DataAccess.Enums.FlagType.Flag, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("UnFlag", WinApp.GeneralModules.DataAccess.Enums.FlagType.UnFlag, -1)});
            this.icbFlag.Name = "icbFlag";
            this.icbFlag.SmallImages = this.imageCollection16;
            // 
            // icbStatus
            // 
            this.icbStatus.AutoHeight = false;
            this.icbStatus.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.icbStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Forwarded", DataAccess.Enums.BoxStatus.Forwarded, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Replied", DataAccess.Enums.BoxStatus.Replied, 9)});
            this.icbStatus.Name = "icbStatus";
            this.icbStatus.SmallImages = this.imageCollection16;
            // 
            // bmMain
            // 
            this.bmMain.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMainMessageMenu});
            this.bmMain.DockControls.Add(this.barDockControlTop);
            this.bmMain.DockControls.Add(this.barDockControlBottom);
            this.bmMain.DockControls.Add(this.barDockControlLeft);
            this.bmMain.DockControls.Add(this.barDockControlRight);
            this.bmMain.Form = this;
            this.bmMain.Images = this.imageCollection16;
            this.bmMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuNew,
            this.mnuView,
            this.mnuDelete,
            this.mnuReply,
            this.mnuReplyToAll,
            this.mnuForward,
            this.mnuPrint});
            this.bmMain.MaxItemId = 7;
            // 
            // barMainMessageMenu
            // 
            this.barMainMessageMenu.BarName = "Main Message menu";
            this.barMainMessageMenu.DockCol = 0;
            this.barMainMessageMenu.DockRow = 0;
            this.barMainMessageMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMainMessageMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuView, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuReply, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuReplyToAll, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuForward, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mnuPrint, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
            this.barMainMessageMenu.OptionsBar.MultiLine = true;
            this.barMainMessageMenu.OptionsBar.UseWholeRow = true;
            this.barMainMessageMenu.Text = "Main Message menu";
            // 
            // mnuNew
            // 
            this.mnuNew.Caption = "New";
            this.mnuNew.Id = 0;
            this.mnuNew.ImageOptions.ImageIndex = 1;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuNew_ItemClick);
            // 
            // mnuView
            // 
            this.mnuView.Caption = "Open";
            this.mnuView.Id = 1;
            this.mnuView.ImageOptions.ImageIndex = 2;
            this.mnuView.Name = "mnuView";
            this.mnuView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_ItemClick);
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
            // mnuReplyToAll
            // 
            this.mnuReplyToAll.Caption = "Reply to All";
            this.mnuReplyToAll.Id = 4;
            this.mnuReplyToAll.ImageOptions.ImageIndex = 5;
            this.mnuReplyToAll.Name = "mnuReplyToAll";
            this.mnuReplyToAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReplyToAll_ItemClick);
            // 
            // mnuForward
            // 
            this.mnuForward.Caption = "Forward";
            this.mnuForward.Id = 5;
            this.mnuForward.ImageOptions.ImageIndex = 6;
            this.mnuForward.Name = "mnuForward";
            this.mnuForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuForward_ItemClick);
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
            this.barDockControlTop.Size = new System.Drawing.Size(891, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 473);
            this.barDockControlBottom.Manager = this.bmMain;
            this.barDockControlBottom.Size = new System.Drawing.Size(891, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.bmMain;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 449);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(891, 24);
            this.barDockControlRight.Manager = this.bmMain;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 449);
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
            this.imageCollection16.InsertImage(global::WinApp.GeneralModules.Properties.Resources.flag, "flag", typeof(global::WinApp.GeneralModules.Properties.Resources), 7);
            this.imageCollection16.Images.SetKeyName(7, "flag");
            this.imageCollection16.InsertImage(global::WinApp.GeneralModules.Properties.Resources.foward, "foward", typeof(global::WinApp.GeneralModules.Properties.Resources), 8);
            this.imageCollection16.Images.SetKeyName(8, "fowarded");
            this.imageCollection16.InsertImage(global::WinApp.GeneralModules.Properties.Resources.reply, "reply", typeof(global::WinApp.GeneralModules.Properties.Resources), 9);
            this.imageCollection16.Images.SetKeyName(9, "replied");
            // 
            // sccMain
            // 
            this.sccMain.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.sccMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccMain.Location = new System.Drawing.Point(0, 24);
            this.sccMain.Name = "sccMain";
            this.sccMain.Panel1.Controls.Add(this.treeMessage);
            this.sccMain.Panel1.Text = "Panel1";
            this.sccMain.Panel2.Controls.Add(this.sccMessage);
            this.sccMain.Panel2.Text = "Panel2";
            this.sccMain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sccMain.Size = new System.Drawing.Size(891, 449);
            this.sccMain.SplitterPosition = 146;
            this.sccMain.TabIndex = 4;
            this.sccMain.Text = "splitContainerControl1";
            // 
            // treeMessage
            // 
            this.treeMessage.DataSource = this.treeMessage;
            this.treeMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMessage.Location = new System.Drawing.Point(0, 0);
            this.treeMessage.Messages = null;
            this.treeMessage.Name = "treeMessage";
            this.treeMessage.BeginUnboundLoad();
            this.treeMessage.EndUnboundLoad();
            this.treeMessage.Size = new System.Drawing.Size(146, 449);
            this.treeMessage.TabIndex = 0;
            this.treeMessage.FocusedBoxTypeChanged += new WinApp.GeneralModules.Modules.MessageManagement.FocusedBoxTypeChangedEventHandler(this.treeMessage_FocusedNodeChanged);
            this.treeMessage.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.treeMessage_PopupMenuShowing);
            // 
            // sccMessage
            // 
            this.sccMessage.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.sccMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccMessage.Location = new System.Drawing.Point(0, 0);
            this.sccMessage.Name = "sccMessage";
            // 
            // sccMessage.Panel1
            // 
            this.sccMessage.Panel1.Controls.Add(this.grdMessage);
            this.sccMessage.Panel1.Text = "Panel1";
            this.sccMessage.Panel2.Text = "Panel2";
            this.sccMessage.Size = new System.Drawing.Size(735, 449);
            this.sccMessage.SplitterPosition = 257;
            this.sccMessage.TabIndex = 1;
            this.sccMessage.Text = "splitContainerControl1";
            // 
            // grdMessage
            // 
            this.grdMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMessage.IsLayoutToBeSaved = false;
            this.grdMessage.Location = new System.Drawing.Point(0, 0);
            this.grdMessage.MainView = this.grvMessage;
            this.grdMessage.MenuManager = this.bmMain;
            this.grdMessage.Name = "grdMessage";
            this.grdMessage.ShowOnlyPredefinedDetails = true;
            this.grdMessage.Size = new System.Drawing.Size(257, 449);
            this.grdMessage.TabIndex = 0;
            this.grdMessage.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMessage});
            // 
            // grvMessage
            // 
            this.grvMessage.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colPriority,
            this.colIsRead,
            this.colHasAttachment,
            this.colFrom,
            this.colTo,
            this.colSubject,
            this.colSentDate,
            this.colPatient,
            this.colPriorityName,
            this.colDate,
            this.colMessageType,
            this.colMessageStatus,
            this.colFlag});
            this.grvMessage.CustomizationFormBounds = new System.Drawing.Rectangle(543, 303, 216, 185);
            this.grvMessage.GridControl = this.grdMessage;
            this.grvMessage.GroupCount = 1;
            this.grvMessage.Images = this.ilColumns;
            this.grvMessage.Name = "grvMessage";
            this.grvMessage.OptionsBehavior.AutoExpandAllGroups = true;
            this.grvMessage.OptionsBehavior.Editable = false;
            this.grvMessage.OptionsBehavior.ReadOnly = true;
            this.grvMessage.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.grvMessage.OptionsView.ShowAutoFilterRow = true;
            this.grvMessage.OptionsView.ShowIndicator = false;
            this.grvMessage.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grvMessage.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSentDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.grvMessage.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.grvMessage_RowCellStyle);
            this.grvMessage.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grvMessage_PopupMenuShowing);
            this.grvMessage.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grvMessage_FocusedRowChanged);

            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "UserMessageID";
            this.colID.Name = "colID";
            // 
            // colPriority
            // 
            this.colPriority.Caption = "Priority";
            this.colPriority.ColumnEdit = this.lkpPriority;
            this.colPriority.FieldName = "PriorityID";
            this.colPriority.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.colPriority.ImageOptions.ImageIndex = 0;
            this.colPriority.MaxWidth = 20;
            this.colPriority.Name = "colPriority";
            this.colPriority.OptionsColumn.AllowFocus = false;
            this.colPriority.OptionsColumn.AllowSize = false;
            this.colPriority.OptionsColumn.FixedWidth = true;
            this.colPriority.OptionsColumn.ShowCaption = false;
            this.colPriority.ToolTip = "Importance";
            this.colPriority.Visible = true;
            this.colPriority.VisibleIndex = 0;
            this.colPriority.Width = 20;
            // 
            // colIsRead
            // 
            this.colIsRead.Caption = "New";
            this.colIsRead.ColumnEdit = this.icbNew;
            this.colIsRead.FieldName = "IsRead";
            this.colIsRead.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.colIsRead.ImageOptions.ImageIndex = 1;
            this.colIsRead.MaxWidth = 20;
            this.colIsRead.Name = "colIsRead";
            this.colIsRead.OptionsColumn.AllowFocus = false;
            this.colIsRead.OptionsColumn.AllowSize = false;
            this.colIsRead.OptionsColumn.FixedWidth = true;
            this.colIsRead.OptionsColumn.ShowCaption = false;
            this.colIsRead.Visible = true;
            this.colIsRead.VisibleIndex = 1;
            this.colIsRead.Width = 20;
            // 
            // colHasAttachment
            // 
            this.colHasAttachment.ColumnEdit = this.icbAttachment;
            this.colHasAttachment.FieldName = "HasAttachment";
            this.colHasAttachment.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.colHasAttachment.ImageOptions.ImageIndex = 2;
            this.colHasAttachment.MaxWidth = 20;
            this.colHasAttachment.Name = "colHasAttachment";
            this.colHasAttachment.OptionsColumn.AllowFocus = false;
            this.colHasAttachment.OptionsColumn.AllowSize = false;
            this.colHasAttachment.OptionsColumn.FixedWidth = true;
            this.colHasAttachment.OptionsColumn.ShowCaption = false;
            this.colHasAttachment.ToolTip = "Attachment";
            this.colHasAttachment.Visible = true;
            this.colHasAttachment.VisibleIndex = 2;
            this.colHasAttachment.Width = 20;
            // 
            // colFrom
            // 
            this.colFrom.Caption = "From";
            this.colFrom.FieldName = "From";
            this.colFrom.Name = "colFrom";
            this.colFrom.Visible = true;
            this.colFrom.VisibleIndex = 3;
            this.colFrom.Width = 101;
            // 
            // colTo
            // 
            this.colTo.Caption = "To";
            this.colTo.FieldName = "To";
            this.colTo.Name = "colTo";
            this.colTo.Visible = true;
            this.colTo.VisibleIndex = 4;
            // 
            // colSubject
            // 
            this.colSubject.Caption = "Subject";
            this.colSubject.FieldName = "Subject";
            this.colSubject.Name = "colSubject";
            this.colSubject.Visible = true;
            this.colSubject.VisibleIndex = 5;
            this.colSubject.Width = 121;
            // 
            // colSentDate
            // 
            this.colSentDate.Caption = "Received";
            this.colSentDate.FieldName = "SentOn";
            this.colSentDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Date;
            this.colSentDate.Name = "colSentDate";
            this.colSentDate.OptionsColumn.AllowFocus = false;
            this.colSentDate.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Value;
            this.colSentDate.Visible = true;
            this.colSentDate.VisibleIndex = 6;
            this.colSentDate.Width = 100;
            // 
            // colPatient
            // 
            this.colPatient.Caption = "Patient";
            this.colPatient.FieldName = "PatientName";
            this.colPatient.Name = "colPatient";
            // 
            // colPriorityName
            // 
            this.colPriorityName.Caption = "Priority";
            this.colPriorityName.FieldName = "PriorityName";
            this.colPriorityName.Name = "colPriorityName";
            // 
            // colDate
            // 
            this.colDate.Caption = "Time/Date";
            this.colDate.DisplayFormat.FormatString = "HH:mm:ss MM/dd/yyyy";
            this.colDate.FieldName = "SentOn";
            this.colDate.Name = "colDate";
            // 
            // colMessageType
            // 
            this.colMessageType.Caption = "Type";
            this.colMessageType.FieldName = "MessageType";
            this.colMessageType.Name = "colMessageType";
            this.colMessageType.Visible = true;
            this.colMessageType.VisibleIndex = 6;
            this.colMessageType.Width = 100;
            // 
            // colMessageStatus
            // 
            this.colMessageStatus.ColumnEdit = this.icbStatus;
            this.colMessageStatus.Caption = "Status";
            this.colMessageStatus.FieldName = "BoxStatus";
            this.colMessageStatus.Name = "colMessageStatus";
            this.colMessageStatus.Visible = true;
            this.colMessageStatus.VisibleIndex = 7;
            // 
            // colFlag
            // 
            this.colFlag.ColumnEdit = this.icbFlag;
            this.colFlag.Caption = "Flag";
            this.colFlag.FieldName = "FlagType";
            this.colFlag.Name = "colFlag";
            this.colFlag.Visible = true;
            this.colFlag.VisibleIndex = 8;
            // 
            // ilColumns
            // 
            this.ilColumns.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilColumns.ImageStream")));
            this.ilColumns.TransparentColor = System.Drawing.Color.Transparent;
            this.ilColumns.Images.SetKeyName(0, "Importance.png");
            this.ilColumns.Images.SetKeyName(1, "Icon.png");
            this.ilColumns.Images.SetKeyName(2, "Attach.png");
            this.ilColumns.Images.SetKeyName(3, "Whatched.png");
            // 
            // imageCollectionMail
            // 
            this.imageCollectionMail.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionMail.ImageStream")));
            this.imageCollectionMail.Images.SetKeyName(0, "messagebox.png");
            this.imageCollectionMail.Images.SetKeyName(1, "Archived.png");
            this.imageCollectionMail.Images.SetKeyName(2, "deleted.png");
            this.imageCollectionMail.Images.SetKeyName(3, "Inbox.png");
            this.imageCollectionMail.Images.SetKeyName(4, "pending.png");
            this.imageCollectionMail.Images.SetKeyName(5, "sent.png");
            // 
            // MessageListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(891, 473);
            this.Controls.Add(this.sccMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "MessageListForm";
            this.Text = "Messaging";
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icEditors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbAttachment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccMain)).EndInit();
            this.sccMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sccMessage)).EndInit();
            this.sccMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
