using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    // One row of a mailbox list: the user's copy of a message (UserMessage) with the message's header fields.
    public class SimpleMessage
    {
        public int UserMessageID { get; set; }
        public int MessageID { get; set; }
        public int BoxTypeID { get; set; }
        public int? FolderID { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public DateTime SentOn { get; set; }
        public bool IsRead { get; set; }
        public bool HasAttachment { get; set; }
        public int PriorityID { get; set; }
        public string MessageType { get; set; }
        public int? EntityID { get; set; }
        public string PatientName { get; set; }
        public int? FlagID { get; set; }
        public int? BoxStatusID { get; set; }
        public DateTime? UserMessageModifiedDate { get; set; }
        public DateTime? MessageModifiedDate { get; set; }

        public string PriorityName => PriorityID > 0 ? EnumHelper.GetDescription((MessagePriorities)PriorityID) : string.Empty;

        public FlagType FlagType => (FlagType)(FlagID ?? 0);

        public BoxStatus BoxStatus => (BoxStatus)(BoxStatusID ?? 0);

        // Marks the user's copy read (once) and tells the caller.
        public void MarkMessageRead(Action<SimpleMessage> onMarkedRead)
        {
            if (IsRead) return;
            Accessor.MessageDAO.UpdateAsRead(UserMessageID);
            IsRead = true;
            onMarkedRead?.Invoke(this);
        }

        // The message body, read from the stored message.
        public string GetContent(IGMDataContextWrapper dc)
        {
            return dc.Messages.Where(m => m.ID == MessageID).Select(m => m.Content).FirstOrDefault();
        }
    }

    // The mailbox lists of the current user, each box loaded on first use and again when reloaded.
    public class SimpleMessageDictionary : Dictionary<MessageBoxType, List<SimpleMessage>>
    {
        public void Enlist(MessageBoxType boxType, bool reload = false)
        {
            if (ContainsKey(boxType) && !reload) return;
            this[boxType] = boxType == MessageBoxType.Sent
                ? Accessor.MessageDAO.GetSentList(false, null).ToList()
                : Accessor.MessageDAO.GetBoxList(boxType, App.UserGID).ToList();
        }

        // A message deleted from the deleted box leaves the lists; otherwise it moves there.
        public void MoveToDeletedBox(SimpleMessage message)
        {
            bool wasDeleted = message.BoxTypeID == (int)MessageBoxType.Deleted;
            foreach (var list in Values)
            {
                list.RemoveAll(m => m.MessageID == message.MessageID && m.UserMessageID == message.UserMessageID);
            }
            if (!wasDeleted && TryGetValue(MessageBoxType.Deleted, out var deleted))
            {
                deleted.Add(message);
            }
        }
    }
}
