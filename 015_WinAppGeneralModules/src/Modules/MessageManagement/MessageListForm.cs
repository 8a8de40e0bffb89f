/*
 * Shows messages in three panes: a box-and-folder tree on the left, a grid of messages in the
 * middle and a read-only preview control on the right. Picking a tree node goes through
 * FocusedMessageBoxTypeChanged into BindGridDataSource, which fills the grid from the shared
 * _messages cache, filtered by folder. RaiseFocusedRowChanged then loads the focused message into
 * the preview, marks it read and turns the toolbar items on or off. Toolbar and context-menu
 * actions all work on the focused row: open for view, reply or forward, delete, flag, print, and
 * move between folders.
 */
using da=WinApp.GeneralModules.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Helpers;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.GeneralModules.Properties;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.Objects;
using WinApp.Resources;
using WinApp.UICommon;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils.Menu;
using da_entities=WinApp.GeneralModules.DataAccess.Entities;
using da_accessor=WinApp.GeneralModules.DataAccess.Accessor;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public partial class MessageListForm : BaseForm
    {
        /// <summary>
        /// Preview pane, built by the message service in CreateMessageControlCore and docked into
        /// the right panel of sccMessage; RaiseFocusedRowChanged loads messages into it and shows
        /// or hides it.
        /// </summary>
        private MessageControl _messageControl;
        /// <summary>
        /// Set only by the second constructor and passed on to the new-message dialog.
        /// </summary>
        private readonly bool _isPermissionAndAudit;
        /// <summary>
        /// Message cache keyed by box type, shared with the tree through DoInit_Common;
        /// BindGridDataSource enlists and indexes it, and DeleteMessage moves entries into its
        /// deleted box.
        /// </summary>
        private readonly SimpleMessageDictionary _messages = new SimpleMessageDictionary();

        public MessageListForm()
        {
            // Must run first, because CreateMessageControlCore adds the preview to
            // sccMessage.Panel2, which InitializeComponent creates.
            InitializeComponent();
            CreateMessageControlCore();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the designer controls and the preview
        /// already exist when the flag is stored.
        /// </summary>
        public MessageListForm(bool isPermissionAndAudit)
            : this()
        {
            _isPermissionAndAudit = isPermissionAndAudit;
        }

        /// <summary>
        /// Gives outside code access to the form's bar manager and its toolbar.
        /// </summary>
        public DevExpress.XtraBars.BarManager BMMain => bmMain;

        protected override bool IgnoreCheckingChangedOnClosing => true;

        public void RefreshMessage()
        {
            // A node's first cell holds its data; for a folder node the parent's cell holds an
            // IDNameChild whose ID is the box type. A top-level node has no parent, so this is
            // null and the node's own box type is used.
            var parentFolderID = treeMessage.SelectedNode?.ParentNode?[0] as IDNameChild;
            if (parentFolderID == null)
            {
                // With no node selected, boxType is null and nothing is rebound.
                var boxType = treeMessage.SelectedNode?.MessageBoxType;
                if (boxType != null) BindGridDataSource(boxType.Value, null, true);
            }
            else
            {
                // For a folder under Inbox, the parent's ID is cast to the box type and the node's
                // own ID becomes the folder filter.
                BindGridDataSource((MessageBoxType)parentFolderID.ID,
                    (treeMessage.SelectedNode[0] as IDName)?.ID, true);
            }
        }

        protected override void DoInit_Common()
        {
            grvMessage.NotToUseDefaultBackColor();
            // A double-click on a row opens the focused message in view mode.
            grvMessage.NewDoubleClick += GridView_DoubleClick;
            // The tree reads the same cache the grid is filled from.
            treeMessage.Messages = _messages;
        }

        protected override void DoLoadData()
        {
            treeMessage.SelectInbox();
        }

        private void CreateMessageControlCore()
        {
            // The control is supplied by the message service and made read-only below, since this
            // pane only previews.
            _messageControl = WinApp.UICommon.L.Get<IMessageService>().CreateMessageControl();
            sccMessage.Panel2.Controls.Add(_messageControl);

            _messageControl.Dock = DockStyle.Fill;
            _messageControl.Location = new System.Drawing.Point(0, 0);
            _messageControl.Margin = new Padding(4);
            _messageControl.Name = "messageControl";
            _messageControl.Size = new System.Drawing.Size(465, 449);
            _messageControl.TabIndex = 0;

            _messageControl.SetReadOnly(true);
        }

        #region message operations

        private void NewMessage()
        {
            // The dialog is shown non-modally, so this form stays usable while it is open.
            L.Get<IMessageService>().CreateNewMessageDialog(_isPermissionAndAudit, String.Empty).Show();
        }

        private void OpenMessage(SimpleMessage msg, MessageOperationType operationType)
        {
            // A null message is ignored; the read and delete callbacks let the opened message act
            // back through this form.
            if (msg != null) msg.OpenMessage(operationType, MarkMessageRead, DeleteMessage);
        }

        private void MarkMessageRead(SimpleMessage msg)
        {
            // OnMarkedRead runs as the callback, so subclasses learn when a message is marked
            // read.
            if (msg != null)
                msg.MarkMessageRead(OnMarkedRead);
        }

        private bool DeleteMessage(SimpleMessage message)
        {
            // A message whose BoxTypeID is already Deleted, the value set below on moving it to the
            // deleted box, asks for confirmation first. Declining leaves everything unchanged and
            // returns false.
            if (message.BoxTypeID == (int)MessageBoxType.Deleted &&
                 L.Get<IMessagerWrapper>().ShowConfirm(this, StringResources.DO_YOU_WANT_TO_DELETE_THE_INFO) != DialogResult.Yes)
                return false;

            // The focused grid row goes first, then the cache entry, the local box type and the
            // database record.
            grvMessage.DeleteRows();
            _messages.MoveToDeletedBox(message);
            message.BoxTypeID = (int)MessageBoxType.Deleted;
            da_accessor.MessageDAO.DeleteMessage(message.MessageID);

            // With refreshDataSource false the grid keeps its current list; only the selection,
            // preview and toolbar state are updated for the new focused row.
            BindGridDataSource(MessageBoxType.Deleted, null, false);

            L.Get<IMessageService>().RefreshMessage(false);
            return true;
        }

        #endregion

        #region Event handling

        private void treeMessage_FocusedNodeChanged(object sender, FocusedBoxTypeChangedEventArgs e)
        {
            FocusedMessageBoxTypeChanged(e.BoxType, e.FolderID);
        }

        private void FocusedMessageBoxTypeChanged(MessageBoxType boxType, int? folderID)
        {
            // The Sent box shows To instead of From and relabels the date column.
            colTo.Visible = (boxType == MessageBoxType.Sent);
            colSentDate.Caption = boxType == MessageBoxType.Sent ? "Sent On" : "Received On";
            colFrom.Visible = (boxType != MessageBoxType.Sent);

            // The focused position is not carried over, because it belonged to the previous box's
            // list.
            BindGridDataSource(boxType, folderID, true, false);
        }

        /// <summary>
        /// Example: with folderID 5 only messages whose FolderID is 5 are listed; Inbox with no
        /// folder lists only messages whose FolderID is null; any other box with no folder lists
        /// its whole list.
        /// </summary>
        protected void BindGridDataSource(MessageBoxType boxType, int? folderID, bool refreshDataSource, bool keepFocusedRowHandle = true)
        {
            // Enlist the box before it is indexed below; a refresh reads it again from the database.
            _messages.Enlist(boxType, refreshDataSource);

            if (refreshDataSource)
            {
                // Negative handles, meaning no row or a group row, are kept as they are; a data
                // row is remembered by its data-source index so it can be found again after
                // rebinding.
                var focusedRowIndex = grvMessage.FocusedRowHandle < 0
                    ? grvMessage.FocusedRowHandle
                    : grvMessage.GetFocusedDataSourceRowIndex();
                var dataSource = _messages[boxType];
                if (folderID != null) dataSource = dataSource.Where(p => p.FolderID == folderID).ToList();
                else if (boxType == MessageBoxType.Inbox) dataSource = dataSource.Where(p => p.FolderID == null).ToList();

                // Unhooked so that rebinding doesn't load and mark read the rows passed over on
                // the way; RaiseFocusedRowChanged at the end does this once.
                grvMessage.FocusedRowChanged -= grvMessage_FocusedRowChanged;

                grdMessage.DataSource = dataSource;
                grdMessage.RefreshDataSource();

                if (keepFocusedRowHandle)
                {
                    // Maps the remembered index back to a handle, since sorting and grouping can
                    // place the same row at a different handle.
                    var rowHandle = focusedRowIndex < 0 ? focusedRowIndex : grvMessage.GetRowHandle(focusedRowIndex);
                    grvMessage.FocusedRowHandle = rowHandle;
                }

                grvMessage.FocusedRowChanged += grvMessage_FocusedRowChanged;
            }
            // Runs whether or not the list was rebound, so the selection, preview and toolbar
            // always match the focused row.
            grvMessage.ClearSelection();
            grvMessage.SelectRow(grvMessage.FocusedRowHandle);

            RaiseFocusedRowChanged(grvMessage.FocusedRowHandle);
        }

        private void LoadEntity(MessageControl control, SimpleMessage msg)
        {
            if (msg != null)
            {
                // An ID of 0 loads the preview from the SimpleMessage itself; any other ID loads
                // it by ID.
                if (msg.MessageID == 0) control.LoadEntity(msg);
                else control.LoadEntity(msg.MessageID);
                OnEntityLoaded(control, msg);
            }
        }

        /// <summary>
        /// Empty here; an override hook called after a message has been marked read.
        /// </summary>
        protected virtual void OnMarkedRead(SimpleMessage readMessage)
        {
        }

        /// <summary>
        /// Empty here; an override hook called after the preview has loaded a message.
        /// </summary>
        protected virtual void OnEntityLoaded(MessageControl messageControl, SimpleMessage msg)
        {
        }

        private void grvMessage_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            // Group rows and negative handles keep the default style.
            if (view == null || e.RowHandle < 0 || !view.IsDataRow(e.RowHandle)) return;
            SimpleMessage msg = view.GetRow(e.RowHandle) as SimpleMessage;

            // A null or read row keeps the default style. Unread rows are bold, and unread rows
            // with Urgent priority also get a red background.
            if (msg?.IsRead ?? true) return;
            e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
            if (msg.PriorityID == (int)MessagePriorities.Urgent)
                e.Appearance.BackColor = System.Drawing.Color.Red;
        }

        private void grvMessage_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RaiseFocusedRowChanged(e.FocusedRowHandle);
        }

        private void RaiseFocusedRowChanged(int focusedRowHandle)
        {
            // Every row action needs a data row, so all of them are enabled or disabled together.
            var isDataRow = grvMessage.IsDataRow(focusedRowHandle);
            mnuView.Enabled = isDataRow;
            mnuDelete.Enabled = isDataRow;
            mnuReply.Enabled = isDataRow;
            mnuReplyToAll.Enabled = isDataRow;
            mnuForward.Enabled = isDataRow;
            mnuPrint.Enabled = isDataRow;
            if (grvMessage.IsDataRow(focusedRowHandle))
            {
                var msg = grvMessage.GetFocusedRow() as SimpleMessage;
                LoadEntity(_messageControl, msg);
                _messageControl.Visible = true;
                MarkMessageRead(msg);
                // Repaints the tree after the read mark.
                treeMessage.Refresh();
                // Moves the focused message's attachments from temporary storage, if the transfer
                // succeeds.
                MultimediaTransfer.TryCopyFromMessageAttachmentTempToStorageSetting(msg.MessageID);
            }
            else
            {
                _messageControl.Visible = false;
            }
        }

        private void mnuNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            NewMessage();
        }

        private void mnuView_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ViewFocusedMessage();
        }


        private void mnuDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            // A null focused row does nothing; DeleteMessage may still stop at its confirmation.
            if (msg != null) DeleteMessage(msg);
        }

        private void mnuReply_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            OpenMessage(msg, MessageOperationType.Reply);
        }

        private void menuReplyToAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            OpenMessage(msg, MessageOperationType.ReplyToAll);
        }

        private void menuForward_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            OpenMessage(msg, MessageOperationType.Forward);
        }

        private void menuFlag_ItemClick(object sender, EventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            if (msg != null)
            {
                da.Accessor.MessageDAO.MarkedFlag(msg.MessageID, GeneralModules.DataAccess.Enums.FlagType.Flag);
                // The local FlagID is set to match the database write, so the row changes without
                // a reload.
                msg.FlagID = 1;
                L.Get<WinApp.GeneralModules.Interfaces.IMessageService>().RefreshMessage(true);
            }
        }

        private void menuUnFlag_ItemClick(object sender, EventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            if (msg != null)
            {
                da.Accessor.MessageDAO.MarkedFlag(msg.MessageID, GeneralModules.DataAccess.Enums.FlagType.UnFlag);
                // Same as flagging, with FlagID set back to 0.
                msg.FlagID = 0;
                L.Get<WinApp.GeneralModules.Interfaces.IMessageService>().RefreshMessage(true);
            }
        }

        private void mnuPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var msg = grvMessage.GetFocusedRow() as SimpleMessage;
            if (msg == null) return;
            var msgList = new List<da_entities.Message>();
            // The full message entity is read by ID through a new data context and wrapped in a
            // list for the report.
            msgList.Add(da.Accessor.MessageDAO.GetSingle(new WinApp.GeneralModules.DataAccess.GMDataContextWrapper(new WinApp.GeneralModules.DataAccess.GMDataContext()), msg.MessageID));
            L.Get<IPrintReportHelper>().PrintReport(this, PrintLayoutType.Message, msgList);
        }

        private void ViewFocusedMessage()
        {
            // Group rows and the empty grid are ignored.
            if (grvMessage.IsDataRow(grvMessage.FocusedRowHandle))
            {
                var msg = grvMessage.GetFocusedRow() as SimpleMessage;
                OpenMessage(msg, MessageOperationType.View);
            }
        }

        private void GridView_DoubleClick(object sender, IDNameCodeEntity entity)
        {
            ViewFocusedMessage();
        }

        private void grvMessage_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                var image = imageCollection16.Images;
                // The menu is built fresh each time; icons reuse the toolbar items' indexes into
                // imageCollection16, with 7 for the flag and 0 for delete.
                var mnuReply = new DXMenuItem("Reply", (o, _) => mnuReply_ItemClick(o, null), image[this.mnuReply.ImageIndex]);
                var mnuReplyToAll = new DXMenuItem("Reply All", (o, _) => menuReplyToAll_ItemClick(o, null), image[this.mnuReplyToAll.ImageIndex]);
                var mnuForward = new DXMenuItem("Forward", (o, _) => menuForward_ItemClick(o, null), image[this.mnuForward.ImageIndex]);
                DXMenuItem flagItem = new DXMenuItem("Flag", menuFlag_ItemClick, image[7]);
                DXMenuItem unFlagItem = new DXMenuItem("UnFlag", menuUnFlag_ItemClick);
                var itemDelete = new DXMenuItem("Delete", (o, _) => mnuDelete_ItemClick(o, null), image[0]);
                e.Menu.Items.Add(mnuReply);
                e.Menu.Items.Add(mnuReplyToAll);
                e.Menu.Items.Add(mnuForward);
                e.Menu.Items.Add(itemDelete);
                e.Menu.Items.Add(flagItem);
                e.Menu.Items.Add(unFlagItem);
                var msg = grvMessage.GetFocusedRow() as SimpleMessage;
                if (msg != null)
                {
                    // A message already in a folder gets Move Back InBox and returns early, so the
                    // Move To submenu appears only for messages not in a folder or when no message
                    // is focused.
                    if (msg.FolderID > 0)
                    {
                        e.Menu.Items.Add(new DXMenuItem("Move Back InBox", GetMoveBackInboxEventHandler(msg.MessageID)));
                        return;
                    }
                }
                e.Menu.Items.Add(MoveToSubMenuItem.CreateInstance(grvMessage, null));
            }
        }

        private void treeMessage_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            MessageTreeNode node = ((DevExpress.XtraTreeList.Menu.TreeListNodeMenu)e.Menu).Node as MessageTreeNode;
            MessageTreeNode parentNode = node?.ParentNode as MessageTreeNode;
            // Folders under Inbox can be renamed or deleted; the Inbox node itself can only get a
            // new folder; other nodes add nothing.
            if (parentNode != null && parentNode.MessageBoxType == MessageBoxType.Inbox)
            {
                e.Menu.Items.Add(new DXMenuItem("Change Folder...", GetChangeFolderEventHandler(node.IDName?.ID)));
                e.Menu.Items.Add(new DXMenuItem("Delete Folder...", GetDeleteFolderEventHandler(node.IDName)));
            }
            else if (node?.MessageBoxType == MessageBoxType.Inbox)
            {
                e.Menu.Items.Add(new DXMenuItem("New Folder...", GetChangeFolderEventHandler(null)));
            }
        }

        private EventHandler GetDeleteFolderEventHandler(IDName folder)
        {
            return (object sender, EventArgs e) =>
            {
                if (Messager.ShowConfirm(this, string.Format("Move '{0}' to your Deleted Items folder?", folder.Name)) == DialogResult.Yes)
                {
                    da.Accessor.UserMessageDAO.DeleteFolder(L.Get<da.IGMDataContextWrapperFactory>().Create(true), folder.ID);
                    // The tree is reloaded and Inbox reselected, since the selected folder may no
                    // longer exist.
                    treeMessage.RefreshFolder();
                    treeMessage.SelectInbox();
                }
            };
        }

        private EventHandler GetMoveBackInboxEventHandler(int? ID)
        {
            // A null ID gives the menu item no click handler.
            if (ID == null) return null;
            return (object sender, EventArgs e) =>
            {
                da.Accessor.UserMessageDAO.MoveBackInbox(L.Get<da.IGMDataContextWrapperFactory>().Create(true), (int)ID);
                // Rebinds the currently selected box or folder so the moved message leaves the
                // list.
                RefreshMessage();
            };
        }

        private EventHandler GetChangeFolderEventHandler(int? ID)
        {
            return (object sender, EventArgs e) =>
            {
                // A null ID opens the dialog for a new folder; the tree is reloaded only when the
                // dialog returns OK.
                using (var dialog = new NewFolderDialog(ID))
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        treeMessage.RefreshFolder();
                }
            };
        }
        #endregion
    }
}
