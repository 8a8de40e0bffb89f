/*
 * Sends and receives Updox messages through the IUpdoxExchangeHelper contract.
 * BelneTorUpdoxExchangeHelper splits a message's recipients by type. Each patient recipient gets a
 * separate portal message through UpdoxPortalAction. Provider and referring physician recipients
 * are combined into one direct message through UpdoxMessageAction, and that message's ID is
 * returned. Sending and marking first check IsSettingSetup, which reads the default Updox setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Tools;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataControls.GeneralModuleHelpers;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Email;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.UICommon;
using MelriRel.BussinessManager;
using WinApp.Exceptions;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public interface IUpdoxExchangeHelper
    {
        #region Interface inplemented

        bool IsSettingSetup { get; }
        long? SendUpdoxMessage(IList<Recipient> recipients, Message message);
        bool IsDirectAddressValidate(UpdoxMessageAction updoxMessage, string directName, string directEmail);
        List<MelriRel.DataControls.GeneralModuleHelpers.UpdoxSimpleMessage> UserFetchMessage(DateTime? dateSince);
        void MarkMessage(long messageID);

        #endregion
    }

    public class BelneTorUpdoxExchangeHelper : IUpdoxExchangeHelper
    {
        #region IUpdoxExchangeHelper

        /// <summary>
        /// Returns null without sending when the settings are incomplete, the message is null, or
        /// there are no recipients. Otherwise patients are messaged first, and the returned ID
        /// comes only from the direct message.
        /// </summary>
        public long? SendUpdoxMessage(IList<Recipient> recipients, Message message)
        {
            if (!this.IsSettingSetup || message == null || recipients.Count == 0)
            {
                return null;
            }

            // This overwrites MessageType on the caller's own Message object.
            message.MessageType = "Internal";
            long? result;
            using (IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true))
            {
                this.SendPatientMessage(recipients, message, dc);
                result = this.SendProviderOrReferringMessage(recipients, message, dc);
            }
            return result;
        }

        private void SendPatientMessage(IList<Recipient> recipients, Message message, IDataContextWrapper dc)
        {
            var patientRecipients = recipients.Where(p => p.Type == RecipientType.PatientDirect).ToList();
            var patientMessageAction = new UpdoxPortalAction(dc);
            foreach (var recipient in patientRecipients)
            {
                var patient = PatientMgr.GetSingle(dc, recipient.EntityID, false);
                // A recipient whose patient record is not found gets nothing, and no error is
                // raised.
                if (patient == null)
                {
                    continue;
                }
                PortalSendMessageRequest request = this.Convert2PortalSendMessageRequest(patient, message);
                patientMessageAction.PortalSendMessage(request);
            }
        }

        /// <summary>
        /// Copies the patient's name, gender, email, birth date and chart code onto a portal
        /// request, and always asks for a portal notification.
        /// </summary>
        private PortalSendMessageRequest Convert2PortalSendMessageRequest(Patient patient, Message message)
        {
            var request = new PortalSendMessageRequest()
            {
                message = message.ContentText,
                subject = message.Subject,
            };
            request.patientId = patient.ID.ToString();
            request.patientFirstName = patient.FirstName;
            request.patientLastName = patient.LastName;
            request.patientGender = GetPatientGender(patient);
            request.patientEmail = patient.HomeEmail;
            request.patientMiddleName = patient.MiddleName;
            request.sendPortalNotification = true;
            if (patient.Birthday != null)
            {
                // The birthday is sent as four-digit year, month and day separated by hyphens.
                // With no birthday, patientDob stays unset.
                request.patientDob = ((DateTime)patient.Birthday).ToString("yyyy-MM-dd");
            }
            request.patientChartNumber = patient.Code;
            request.attachments = Convert2FileAttachment(message.AttachmentFiles);
            return request;
        }

        /// <summary>
        /// Compares SexName with the enum names. Male gives m, Female gives f, and anything else,
        /// including null, gives u.
        /// </summary>
        private static string GetPatientGender(Patient patient)
        {
            if (patient.SexName == SexEntity.Male.ToString())
            {
                return "m";
            }
            else if (patient.SexName == SexEntity.Female.ToString())
            {
                return "f";
            }
            return "u";
        }

        /// <summary>
        /// All direct emails go into one request. The result is null when no recipient has a direct
        /// email or when the send is not successful. Otherwise it is the ID of the first message in
        /// the response.
        /// </summary>
        private long? SendProviderOrReferringMessage(IList<Recipient> recipients, Message message, IDataContextWrapper dc)
        {
            long? messageID = null;
            var updoxMessageAction = new UpdoxMessageAction(dc);
            var docRecipients = recipients.Where(p => p.Type == RecipientType.ProviderDirect || p.Type == RecipientType.ReferringPhysicianDirect).ToList();
            var directEmails = this.GetDirectEmails(docRecipients, dc);
            if (directEmails.Length == 0)
            {
                return null;
            }
            DirectMessageSendRequest request = new DirectMessageSendRequest()
            {
                textMessage = message.ContentText,
                subject = message.Subject,
                to = directEmails,
                attachments = Convert2FileAttachment(message.AttachmentFiles)
            };
            DirectMessageSendResponse response = updoxMessageAction.DirectMessageSend(request);
            if (response.successful)
            {
                messageID = response.messages[0].messageId;
            }
            return messageID;
        }

        /// <summary>
        /// Anything that is not ProviderDirect is looked up as a referring physician; the caller
        /// has already filtered the list to those two types. Recipients without a record or with an
        /// empty direct email are dropped. Duplicate addresses are kept.
        /// </summary>
        private string[] GetDirectEmails(List<Recipient> recipients, IDataContextWrapper dc)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < recipients.Count; i++)
            {
                Recipient recipient = recipients[i];
                if (recipient.Type == RecipientType.ProviderDirect)
                {
                    Provider provider = ProviderMgr.GetSingle(dc, recipient.EntityID);
                    if (!string.IsNullOrEmpty(provider?.DirectEmail))
                    {
                        list.Add(provider.DirectEmail);
                    }
                }
                else
                {
                    var referringPhysician = ReferringPhysicianMgr.GetSingle(dc, recipient.EntityID);
                    if (!string.IsNullOrEmpty(referringPhysician?.DirectEmail))
                    {
                        list.Add(referringPhysician.DirectEmail);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// A null list stays null rather than becoming an empty array. Each file is converted by
        /// UpdoxAttachmentFile.CreateInstance.
        /// </summary>
        private static UpdoxAttachmentFile[] Convert2FileAttachment(List<AttachmentFileInfo> attachmentFiles)
        {
            if (attachmentFiles == null)
            {
                return null;
            }
            return attachmentFiles.Select(x => UpdoxAttachmentFile.CreateInstance(x)).ToArray();
        }

        /// <summary>
        /// A valid address returns true at once. An invalid one shows a warning with the name and
        /// email, and returns true only if the dialog ends with OK.
        /// </summary>
        public bool IsDirectAddressValidate(UpdoxMessageAction updoxMessage, string directName, string directEmail)
        {
            bool result = false;
            if (updoxMessage.IsDirectAddressValidate(directEmail))
            {
                result = true;
            }
            else
            {
                using (var warningDialog = new WarningDialog($"Direct address error: invalid direct address.\r\nName: {directName} \r\nDirect Email: {directEmail}"))
                {
                    result = (warningDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK);
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike sending and marking, this does not check IsSettingSetup. It also constructs
        /// DataContextWrapper directly instead of using the factory.
        /// </summary>
        public List<UpdoxSimpleMessage> UserFetchMessage(DateTime? dateSince)
        {
            using (var dc = new DataContextWrapper(true))
            {
                var updoxMessage = new UpdoxMessageAction(dc);
                return updoxMessage.MessageFetch(dateSince);
            }
        }

        /// <summary>
        /// Does nothing when the settings are incomplete. Otherwise it marks the message with the
        /// flag set to true.
        /// </summary>
        public void MarkMessage(long messageID)
        {
            if (!this.IsSettingSetup)
            {
                return;
            }
            using (IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true))
            {
                var updoxMessage = new UpdoxMessageAction(dc);
                updoxMessage.MessageMark(messageID, true);
            }
        }

        /// <summary>
        /// 验证updox setting
        /// </summary>
        public bool IsSettingSetup
        {
            get
            {
                // Each read opens its own data context and loads the default setting again.
                // Nothing is cached, so every send or mark queries the setting afresh.
                using (IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(false))
                {
                    UpdoxSetting setting = UpdoxSettingDAO.GetDefault(dc);
                    if (setting == null)
                    {
                        return false;
                    }
                    // A missing setting counts as not set up. The application ID, password and URL
                    // must all be non-empty.
                    return !string.IsNullOrEmpty(setting.ApplicationID) && 
                        !string.IsNullOrEmpty(setting.ApplicationPassword) && 
                        !string.IsNullOrEmpty(setting.UpdoxUrl);
                }
            }
        }
        #endregion
    }
}
