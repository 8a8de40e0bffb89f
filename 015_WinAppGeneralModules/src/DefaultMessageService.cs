/*
 * Supplies the message-management UI pieces: factory methods that build the new, edit and view
 * dialogs and the message control, a refresh that reaches every open message list form, and a
 * lookup that turns a stored message template into its business-data form through AutoMapper. The
 * view dialog receives the caller's onDeleted callback unchanged, and the lookup returns null when
 * no template has the given ID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AutoMapper;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MessageManagement;
using DM = WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules
{
    public class DefaultMessageService : IMessageService
    {
        public NewMessageDialog CreateNewMessageDialog()
        {
            return new NewMessageDialog();
        }

        public NewMessageDialog CreateNewMessageDialog(int messageID, MessageOperationType operationType)
        {
            return new NewMessageDialog(messageID, operationType);
        }

        public NewMessageDialog CreateNewMessageDialog(bool isPermissionAndAudit, string to)
        {
            return new NewMessageDialog(isPermissionAndAudit, to);
        }

        public ViewMessageDialog CreateViewMessageDialog(SimpleMessage message, Func<SimpleMessage, bool> onDeleted)
        {
            return new ViewMessageDialog(message, onDeleted);
        }

        public Modules.MessageManagement.MessageControl CreateMessageControl()
        {
            return new Modules.MessageManagement.MessageControl();
        }

        /// <summary>
        /// Reloads the shown box of each open Messages window when includeMessageListForm is set.
        /// </summary>
        public void RefreshMessage(bool includeMessageListForm)
        {
            // ToList copies the open forms first, so the loop works over that copy rather than the
            // live Application.OpenForms collection.
            if (includeMessageListForm)
                foreach (var form in Application.OpenForms.OfType<MessageListForm>().ToList()) form.RefreshMessage();
        }

        public MessageTemplateDataBase GetGuide(IGMDataContextWrapper dc, int guideID)
        {
            // FirstOrDefault yields null for an unknown ID, which the check below turns into a
            // null result instead of a mapping call.
            DM.MessageTemplate messageTemplate = dc.GetEntities<DM.MessageTemplate>().FirstOrDefault(x => x.ID == guideID);
            if (messageTemplate != null)
            {
                // The template is mapped into a fresh MessageTemplateData, which is returned typed
                // as its base class.
                return Mapper.Map<DM.MessageTemplate, MessageTemplateData>(messageTemplate, new MessageTemplateData());
            }
            return null;
        }
    }
}
