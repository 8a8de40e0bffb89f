/*
 * Shows one message read-only. The constructor records the message and an optional delete
 * callback, and DoLoadData loads the message into the embedded MessageControl by ID. Toolbar items
 * open new, reply, reply-all or forward dialogs through the resolved IMessageService, print a
 * freshly loaded copy, or delete the message. Closing the dialog asks the message service to
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Helpers;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;
using Message = WinApp.GeneralModules.DataAccess.Entities.Message;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public partial class ViewMessageDialog : BaseDialog
    {
        private readonly int _messageID;
        private readonly SimpleMessage _message;
        /// <summary>
        /// The delete callback returns true when the message was deleted, and that result closes
        /// the dialog.
        /// </summary>
        private readonly Func<SimpleMessage, bool> _deletedMessage;
        public int MessageID
        {
            get
            {
                return this._messageID;
            }
        }

        /// <summary>
        /// This constructor is private, so instances go through the public constructor, which
        /// chains here to build the designer layout first.
        /// </summary>
        private ViewMessageDialog()
        {
            this.InitializeComponent();
            this.messageControl.SetReadOnly(true);
        }

        public ViewMessageDialog(SimpleMessage message, Func<SimpleMessage, bool> deletedMessage)
            : this()
        {
            this._messageID = message.MessageID;
            this._message = message;
            this._deletedMessage = deletedMessage;
            // Without a callback, Delete is hidden from the toolbar.
            if (deletedMessage == null)
            {
                this.mnuDelete.Visibility = BarItemVisibility.Never;
            }
        }

        protected override void DoLoadData()
        {
            this.messageControl.LoadEntity(this._messageID);
        }

        #region ----- Event Handlers -----

        private void mnuNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            L.Get<IMessageService>().CreateNewMessageDialog().Show();
        }

        private void mnuDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null callback or a false result keeps the dialog open.
            if (this._deletedMessage?.Invoke(_message) == true)
            {
                this.Close();
            }
        }

        private void mnuReply_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.NewMessage(MessageOperationType.Reply);
        }

        private void menuReplyToAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.NewMessage(MessageOperationType.ReplyToAll);
        }

        private void menuForward_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.NewMessage(MessageOperationType.Forward);
        }

        private void mnuPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reloads the full Message entity by ID from a new data context rather than printing
            // the SimpleMessage held here.
            var message = MessageDAO.GetSingle(new GMDataContextWrapper(new GMDataContext()), this._messageID);
            L.Get<IPrintReportHelper>().PrintReport(this, PrintLayoutType.Message, new List<Message> { message });
        }

        #endregion

        #region ----- Common Methods -----

        private void NewMessage(MessageOperationType operationType)
        {
            L.Get<IMessageService>().CreateNewMessageDialog(this._messageID, operationType).Show();
        }

        #endregion

        private void ViewMessageDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including after a successful delete.
            L.Get<IMessageService>().RefreshMessage(true);
        }
    }
}
