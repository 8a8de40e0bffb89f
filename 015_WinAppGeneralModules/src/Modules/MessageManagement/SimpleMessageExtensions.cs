/*
 * Opens a message: it optionally marks it read through the caller's callback, then either shows a
 * view dialog, reusing one already open for the same message ID, or opens a new-message dialog for
 * any other operation type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public static class SimpleMessageExtensions
    {
        public static void OpenMessage(this SimpleMessage msg, MessageOperationType operationType, Action<SimpleMessage> markRead, Func<SimpleMessage, bool> deleteMsg)
        {
            // A null message returns early without calling markRead.
            if (msg == null)
            {
                return;
            }
            if (markRead != null)
            {
                markRead(msg);
            }
            if (operationType == MessageOperationType.View)
            {
                // Matching open forms on MessageID avoids opening a second view dialog for the
                // same message.
                var sameView = Application.OpenForms.OfType<ViewMessageDialog>()
                            .FirstOrDefault(x => x.MessageID == msg?.MessageID);
                if (sameView == null)
                {
                    var viewForm = L.Get<IMessageService>().CreateViewMessageDialog(msg, deleteMsg);
                    viewForm.Show();
                }
                else
                {
                    sameView.BringToFront();
                    sameView.Focus();
                }
            }
            else
            {
                // Only the ID and operation type are passed here, and deleteMsg goes only to the
                // view dialog.
                var newMessage = L.Get<IMessageService>().CreateNewMessageDialog(msg.MessageID, operationType);
                newMessage.Show();
            }
        }
    }
}
