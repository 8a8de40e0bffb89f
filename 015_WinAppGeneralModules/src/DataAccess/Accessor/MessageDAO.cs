using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlexPilotti.FTPS.Client;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using Message = WinApp.GeneralModules.DataAccess.Entities.Message;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Email;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.Objects;
using WinApp.UICommon;
using WinApp.UpdateUtil;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// The data accessor object class for the <see cref="Message"/> entity.
    /// </summary>
    public static class MessageDAO
    {
        /// <summary>
        /// Returns faxes that are received since last review date.
        /// </summary>
        /// <returns>Tuple containg receive date & which fax ids are added</returns>
        public static Tuple<DateTime?, IList<long?>> GetSinceLastReview()
        {
            IList<long?> retVal = new List<long?>();
            DateTime? retValReceivedDate = null;
            using (var dc = L.Get<IGMDataContextWrapperFactory>().Create(true))
            {
                // The review date is read inside the same context before the IDs are read, so both
                // values come from one connection.
                retValReceivedDate = GetFaxLastReviewDate(dc);

                // This returns every stored Updox message ID, not only those after the review
                // date, so callers can compare them against incoming faxes.
                retVal = dc.Messages.Where(p => p.UpdoxMessageID != null).Select(p => p.UpdoxMessageID).ToList();
            }

            return new Tuple<DateTime?, IList<long?>>(retValReceivedDate, retVal);
        }

        #region fax logic
        /// <summary>
        /// A faxing box records.
        /// </summary>
        public static IQueryable<SimpleMessage> GetFaxingList(IGMDataContextWrapper dc)
        {
            return GetList(dc, null, true);
        }

        /// <summary>
        /// Returns the message attachment file list
        /// </summary>
        /// <param name="messageID">Unique identifier of message record</param>
        /// <returns>List of attachment file list</returns>
        public static IList<MultimediaFileName> GetAttachmentPaths(IGMDataContextWrapper dc, int messageID)
        {
            var retVal = new List<MultimediaFileName>();
            Message msg = GetSingle(dc, messageID);
            if (msg != null && msg.MessageAttachments != null)
            {
                foreach (var ma in msg.MessageAttachments)
                {
                    MultimediaFileName mfn = MultimediaFileName.CreateInstanceForMessage(dc, ma.FileID);
                    // Attachments whose path is blank or whose file is missing on disk are dropped
                    // silently, so the result can be shorter than MessageAttachments.
                    if (!StringHelper.IsBlank(mfn?.Path))
                    {
                        if (File.Exists(mfn?.Path))
                            retVal.Add(mfn);
                    }
                } 
            }

            return retVal;
        }

        /// <summary>
        /// Gets the fax last review date.
        /// </summary>
        /// <returns>returns last review date or null.</returns>
        public static DateTime? GetFaxLastReviewDate(IGMDataContextWrapper dc)
        {
            DateTime? retVal = null;
            // The newest modification date in the fax box is taken as the last review time. An
            // empty fax box gives null.
            SimpleMessage firstSimpleMsg = GetFaxingList(dc).OrderByDescending(p => p.UserMessageModifiedDate).FirstOrDefault();
            if (firstSimpleMsg != null)
                retVal = firstSimpleMsg.UserMessageModifiedDate;

            return retVal;
        }
        #endregion fax logic

        // The mailbox rows of a user (every user when userID is null); the fax box holds the messages that came in through Updox.
        private static IQueryable<SimpleMessage> GetList(IGMDataContextWrapper dc, Guid? userID, bool isFaxing)
        {
            return from um in dc.UserMessages
                   join m in dc.Messages on um.MessageID equals m.ID
                   where (userID == null || um.UserID == userID) && (!isFaxing || m.UpdoxMessageID != null)
                   select new SimpleMessage
                   {
                       UserMessageID = um.ID,
                       MessageID = m.ID,
                       BoxTypeID = um.BoxTypeID,
                       FolderID = um.FolderID,
                       From = m.FromEmail ?? m.CreatedBy,
                       To = m.To,
                       Subject = m.Subject,
                       SentOn = m.SentOn,
                       IsRead = um.IsRead,
                       HasAttachment = m.MessageAttachments.Any(),
                       PriorityID = m.PriorityID,
                       MessageType = m.MessageType,
                       EntityID = m.EntityID,
                       FlagID = m.FlagID,
                       BoxStatusID = um.BoxStatusID,
                       UserMessageModifiedDate = um.ModifiedDate,
                       MessageModifiedDate = m.ModifiedDate
                   };
        }

        /// <summary>
        /// Gets the box list specifying the message type and user.
        /// </summary>
        /// <param name="boxType">Specifies the box type of message.</param>
        /// <param name="userID">Specifies the owner of message.</param>
        /// <returns>Filtering message and queue.</returns>
        public static IQueryable<SimpleMessage> GetBoxList(MessageBoxType boxType, Guid userID)
        {
            // This context is never disposed, and it must stay open while the returned query is
            // enumerated.
            return GetList(L.Get<IGMDataContextWrapperFactory>().Create(false), userID, false).Where(um => um.BoxTypeID == (int)boxType);
        }

        public static IQueryable<SimpleMessage> GetBoxList(GMDataContextWrapper dc, MessageBoxType boxType, Guid userID)
        {
            return GetList(dc, userID, false).Where(um => um.BoxTypeID == (int)boxType);
        }

        /// <summary>
        /// Gets the new message list specifying the last retrieved time to fetch unread message for newly arrived.
        /// </summary>
        /// <param name="lastRetrievedTime">Specifies the last fetched time interval.</param>
        /// <param name="userID">Specifies the owner of message.</param>
        /// <returns>Filtering message and queue</returns>
        public static IList<SimpleMessage> GetNewList(DateTime lastRetrievedTime, Guid userID)
        {
            using (GMDataContextWrapper dc = new GMDataContextWrapper())
            {
                // The results are materialized before the using block disposes the context.
                // Returning the query instead would fail when it is enumerated later.
                return GetList(dc, userID, false).Where(um => um.BoxTypeID == (int)MessageBoxType.Inbox && um.IsRead == false && um.SentOn > lastRetrievedTime).ToList();
            }
        }

        /// <summary>
        /// Gets the message list specifying last retrieved date
        /// </summary>
        /// <param name="lastRetrievedTime">Specifies the last fetched interval.</param>
        /// <param name="userID">Specifies the owner of message.</param>
        /// <returns>Filtering has any modified messages.</returns>
        public static IQueryable<SimpleMessage> GetModifiedList(DateTime lastRetrievedTime, Guid userID)
        {
            // A message counts as changed if either the per-user row or the shared message was
            // modified after the given time.
            return GetList(L.Get<IGMDataContextWrapperFactory>().Create(), userID, false).Where(um => um.UserMessageModifiedDate > lastRetrievedTime || um.MessageModifiedDate > lastRetrievedTime);
        }

        public static IQueryable<SimpleMessage> GetSentList(bool isNewOnly, DateTime? lastRetrievedTime)
        {
            GMDataContext dc = new GMDataContext();
            // When isNewOnly is false the date filter is skipped. When it is true and
            // lastRetrievedTime is null, the comparison matches no rows.
            return dc.Messages.Where(m => m.SenderID == App.UserGID && m.IsSent == true && (isNewOnly == false || m.ModifiedDate > lastRetrievedTime)).Select(
              m => new SimpleMessage
              {
                  UserMessageID = -1,
                  MessageID = m.ID,
                  BoxTypeID = (int)MessageBoxType.Sent,
                  From = App.UserName,
                  To = m.To,
                  Subject = m.Subject,
                  SentOn = m.SentOn,
                  IsRead = true,
                  HasAttachment = m.MessageAttachments.Any(),
                  PriorityID = m.PriorityID,
                  MessageType = m.MessageType
              });
        }

        //This is for Service
        private static void SentMessage(GMDataContext dc, List<InactiveGuidName> users, Message msg)
        {
            // Single throws unless exactly one matching user row exists, so the pending copy must
            // be unique before it is replaced by recipient rows.
            var userMessage = msg.UserMessages.Single(um => um.MessageID == msg.ID);
            msg.UserMessages.Remove(userMessage);
            msg.AddUserMessagesForToCcBcc(users);
            msg.IsSent = true;

            dc.SubmitChanges();
        }

        public static void SendPendingListForService(GMDataContextWrapper dc, List<InactiveGuidName> liUsers, IQueryable<Message> pendingMessage)
        {
            foreach (Message m in pendingMessage)
            {
                // Each message is submitted separately, so a failure partway leaves the earlier
                // messages already marked as sent.
                SentMessage(dc.GMDataContext, liUsers, m);
            }
        }

        public static IQueryable<Message> CurrentPendingMessages(GMDataContextWrapper dc)
        {
            // Only today's unsent messages from the current user are picked, and a message is
            // dropped after more than five busy attempts.
            return dc.GMDataContext.Messages.Where(m => m.SenderID == App.UserGID && m.IsSent == false
            && m.SentOn.Year == DateTime.Now.Year && m.SentOn.Month == DateTime.Now.Month && m.SentOn.Day == DateTime.Now.Day && m.FaxBusyAttempt <= 5);
        }
        public static Message GetSingle(IGMDataContextWrapper dc, int id)
        {
            return dc.Messages.FirstOrDefault(m => m.ID == id);
        }

        /// <summary>
        /// Send the message specifying the message, box type and send to field. 
        /// </summary>
        /// <param name="msg">Message to be sent.</param>
        /// <param name="boxType">To indicate where the message to be update. Default value is pending.</param>
        public static void SendMessage(IGMDataContextWrapper dc, Message msg, MessageBoxType boxType = MessageBoxType.Pending)
        {
            // The writer's name is the From the mailboxes show. Sent messages get recipient rows for To, Cc and
            // Bcc and their sender. Unsent ones get only the sender's own row in the given box, which defaults
            // to Pending, and no sender: the 009 service, whose user is empty, sends them.
            msg.CreatedBy = App.UserName;
            if (msg.IsSent)
            {
                msg.SenderID = App.UserGID;
                List<InactiveGuidName> users = L.Get<IUserDataHelper>().GetUserNames(dc);

                msg.AddUserMessagesForToCcBcc(users);
            }
            else
            {
                UserMessage um = new UserMessage
                {
                    UserID = App.UserGID,
                    BoxTypeID = (int)boxType,
                    IsRead = false
                };

                msg.UserMessages.Add(um);
            }

            // OrderNo keeps the index of the file in AttachmentFiles, so skipped files leave gaps
            // in the numbering.
            for (int i = 0; i <= msg.AttachmentFiles.Count - 1; i++)
            {
                AttachmentFileInfo attachment = msg.AttachmentFiles[i];
                // Files already attached by media ID are skipped, which keeps a resend from
                // duplicating attachments.
                if (!msg.MessageAttachments.Any(p => p.FileID == attachment.MediaID))
                {
                    MessageAttachment ma = new MessageAttachment
                    {
                        IsAttachPatient = attachment.IsAttachPatient,
                        OrderNo = i
                    };
                    // A media ID of zero or below means the file is not stored yet, so it is saved
                    // first. If saving fails, the attachment is still added without media.
                    if (attachment.MediaID <= 0)
                    {
                        var multimediaWrapper = MultimediaPersister.SaveMessageAttachment(dc, attachment.Path);

                        if (multimediaWrapper?.Multimedia != null) //unsuccessfull if it equals to null
                            ma.Multimedias = multimediaWrapper.Multimedia;
                    }
                    else
                    {
                        ma.FileID = attachment.MediaID;
                    }
                    msg.MessageAttachments.Add(ma);
                }
            }

            // The audit entry must be set before the submit, because the audit records are written
            // as part of that submit.
            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(Message),
                Action = Doddle.Linq.Audit.AuditAction.Insert,
                Entity = msg
            };

            // Only new messages are inserted. An existing message is updated through change
            // tracking.
            if (msg.ID == 0)
                dc.InsertOnSubmit<Message>(msg);

            dc.SubmitChanges();
        }

        public static void UpdateAsRead(int userMessageID)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            // A missing user message is ignored, and the submit then writes nothing.
            UserMessage um = dc.UserMessages.FirstOrDefault(msg => msg.ID == userMessageID);

            if (um != null)
            {
                um.IsRead = true;
                um.ModifiedDate = DateTime.Now;
            }

            dc.SubmitChanges();
        }

        /// <summary>
        /// Mark the message.
        /// </summary>
        /// <param name="messageID">Unique identifier of the message record.</param>
        /// <param name="userName">Current logon user.</param>
        /// <param name="faxActionType">Fax action type.</param>
        public static void MarkedFax(int messageID, string userName, FaxActionType faxActionType)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            // GetSingle can return null, and an unknown ID then throws when the switch sets a
            // field on it.
            Message msg = GetSingle(dc, messageID);

            // Action types that are not listed change nothing, but an update audit entry is still
            // submitted.
            switch (faxActionType)
            {
                case FaxActionType.Forward:
                    msg.IsForwarded = true;
                    msg.ForwardedDate = DateTime.Now;
                    msg.ForwardedBy = userName;
                    break;
                case FaxActionType.Print:
                    msg.IsPrinted = true;
                    msg.PrintedDate = DateTime.Now;
                    msg.PrintedBy = userName;
                    break;
                case FaxActionType.CopyToPatient:
                    msg.IsCopiedToPatient = true;
                    msg.CopiedToPatientDate = DateTime.Now;
                    msg.CopiedToPatientBy = userName;
                    break;
            }

            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(Message),
                Action = Doddle.Linq.Audit.AuditAction.Update,
                Entity = msg
            };
            dc.SubmitChanges();
        }

        public static void MarkedFlag(int messageID, FlagType flagType)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            Message msg = GetSingle(dc, messageID);
            msg.FlagID = (int)flagType;


            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(Message),
                Action = Doddle.Linq.Audit.AuditAction.Update,
                Entity = msg
            };
            dc.SubmitChanges();
        }

        /// <summary>
        /// Delete message.
        /// </summary>
        /// <param name="messageID">Unique identifier of the message record.</param>
        public static void DeleteMessage(int messageID)
        {
            var dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
            UserMessage um = UserMessageDAO.GetSingle(dc, App.UserGID, messageID);

            if (um == null)
                return;

            // The first delete moves the row to the Deleted box. A second delete from that box
            // removes this user's row for good, while the shared message stays.
            if (um.BoxTypeID == (int)MessageBoxType.Deleted)
                dc.DeleteOnSubmit<UserMessage>(um);
            else
            {
                um.BoxTypeID = (int)MessageBoxType.Deleted;
                um.ModifiedDate = DateTime.Now;
            }

            Message msg = GetSingle(dc, messageID);

            dc.MainAuditedTable = new MainAuditedTable
            {
                TableType = typeof(Message),
                Action = Doddle.Linq.Audit.AuditAction.Delete,
                Entity = msg
            };

            dc.SubmitChanges();
        }

        /// <summary>
        /// The caller owns the submit. This only marks the message so it can be part of a larger
        /// change set.
        /// </summary>
        public static void DeleteWithoutSubmit(IGMDataContextWrapper dc, int id)
        {
            Message msg = GetSingle(dc, id);
            if (msg != null)
                dc.DeleteOnSubmit<Message>(msg);
        }
    }
}
