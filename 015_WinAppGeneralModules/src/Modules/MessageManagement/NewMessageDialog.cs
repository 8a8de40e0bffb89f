/*
 * Composes and sends a message from a dialog, either new or as a reply or forward of an existing
 * message. Constructors record the recipient, the source message ID and the operation;
 * DoInit_Fields then builds the extra controls, opens the data context and prefills the entity
 * from the source message, and DoLoadData copies the entity into the editors. DoValidation checks
 * the recipient, subject and body fields, and DoSave writes the editors back to the entity, stores
 * it, and marks the source message as replied or forwarded. Virtual hooks with empty or neutral
 * bodies let subclasses add a CCDA checkbox, extra validation, an external send and follow-up
 * actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.Email;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.Editors.DXUtil;
using WinApp.UICommon;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using Message = WinApp.GeneralModules.DataAccess.Entities.Message;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public partial class NewMessageDialog : BaseDialog
    {
        /// <summary>
        /// Created by the parameterless constructor, which every other constructor chains into, so
        /// it is never null; all edits and the save go through this one instance.
        /// </summary>
        protected readonly Message _entity;
        private readonly MessageOperationType _operationType;

        /// <summary>
        /// Only set in DoInit_Fields, so any method that reads or writes data must run after field
        /// initialisation.
        /// </summary>
        protected IGMDataContextWrapper _dc;
        /// <summary>
        /// Defaults to true; only the two-argument constructor changes it, and DoInit_Fields passes
        /// it to the data-context factory.
        /// </summary>
        private readonly bool _isPermissionAndAudit = true;

        /// <summary>
        /// Holds the source message ID for a reply or forward; zero for a new message. DoSave
        /// replaces it with the saved message's ID after submitting.
        /// </summary>
        private int _messageID;
        private NewMessageDialogData _data;

        /// <summary>
        /// Created at runtime by CreateEntityButtonEdit rather than by the designer.
        /// </summary>
        protected BaseButtonEdit beEntity;
        /// <summary>
        /// Stays null unless a subclass overrides CreateCheckCCDA, so every use checks for null
        /// first.
        /// </summary>
        protected CheckEdit chkCCDA;

        /// <summary>
        /// Initializes the NewMessageDialog class.
        /// </summary>
        public NewMessageDialog()
        {
            InitializeComponent();
            _operationType = MessageOperationType.New;
            _entity = new Message();
        }
        /// <summary>
        /// Initializes the NewMessageDialog class.
        /// </summary>
        /// <param name="isPermissionAndAudit">To decide if only display the messages that I can see. When it's TRUE, will use the current user id to display the message. Otherwise, will display all messages.</param>
        /// <param name="to">Specify the recipient of the message.</param>
        public NewMessageDialog(bool isPermissionAndAudit, string to) : this(to)
        {
            // Runs after the chained constructors, so the recipient and the New operation are
            // already set.
            _isPermissionAndAudit = isPermissionAndAudit;
        }
        /// <summary>
        /// Initializes the NewMessageDialog class.
        /// </summary>
        /// <param name="to">Specify the recipient of the message.</param>
        public NewMessageDialog(string to) : this()
        {
            _entity.To = to;
        }
        /// <summary>
        /// Initializes the NewMessageDialog class.
        /// </summary>
        /// <param name="messgeID">The message entity's ID. When it's greater than 0, it will be the reply mail or forward mail.</param>
        /// <param name="operationType">Operation type. If it's MessageOperationType.Reply or MessageOperationType.Forward, the body of the message will be quote.</param>
        public NewMessageDialog(int messgeID, MessageOperationType operationType) : this()
        {
            // A value of zero or less makes DoInit_Fields skip loading a source message.
            _messageID = messgeID;
            _operationType = operationType;
        }

        /// <summary>
        /// Add subcontrol to window.
        /// </summary>
        protected override void DoInit_Fields()
        {
            // The checkbox is created before the entity control because CreateEntityControl
            // receives it.
            chkCCDA = CreateCheckCCDA();
            if (chkCCDA != null)
            {
                // Places the checkbox 5 pixels to the right of the entity name box and 3 pixels
                // above the entity label's top.
                chkCCDA.Location = new System.Drawing.Point(lblEntityName.Location.X + lblEntityName.Width + 5, lblEntity.Location.Y - 3);
                pnlTop.Controls.Add(chkCCDA);
            }
            CreateEntityButtonEdit(); //this must be last process from Add subcontrol, because the result of Anchor sequence

            // Created here rather than in a constructor, after the permission flag has been fixed.
            _dc = L.Get<IGMDataContextWrapperFactory>().Create(_isPermissionAndAudit);
            lblEntity.Text = Entry.Instance.EntityDetailHelper?.EntityTypeName;

            _data = NewMessageDialogData.CreateInstance(_dc);

            // For a reply or forward, recipients, subject and attachments come from the source
            // message, and its body is quoted as the new content.
            if (_messageID > 0)
            {
                Message incMsg = MessageDAO.GetSingle(_dc, _messageID);
                _entity.AssignToCCSubjectAttaches(_dc, _operationType, incMsg, _data.Users);
                if (_operationType == MessageOperationType.Reply && !string.IsNullOrEmpty(_entity.To))
                {
                    // In a reply, the recipient codes are split on spaces; if they resolve to a
                    // patient, the To text becomes the patient's name and the entity is linked to
                    // that patient.
                    string[] tosUserCode = _entity.To.Split(' ');
                    var patient = _data.GetPatient(tosUserCode);
                    if (patient != null)
                    {
                        _entity.To = patient.Name;
                        _entity.EntityID = patient.ID;
                        SetEntityButtonEditValue_ChkCCDAReadOnly();
                    }
                }
                _entity.Content = MessageHelper.CreateIncludedMessage(incMsg);
            }
        }
        private void CreateEntityButtonEdit()
        {
            beEntity = MessageHelper.CreateEntityControl(lblEntityName, chkCCDA, null);
            // Lines the control up with the Bcc box on the left and the entity label vertically,
            // and gives it the Cc box's size.
            beEntity.AlignLeft(txtBcc).AlignMiddle(lblEntity).MakeSameSize(txtCc);
            pnlTop.Controls.Add(beEntity);
        }

        protected override void DoInit_Common()
        {
            // Multiselect lets one dialog pick several files, which btnAttachExternalFile_Click
            // loops over.
            ofdFile.FileName = null;
            ofdFile.Multiselect = true;

            ucAttachmentContainer.MaxLineCount = 2;
            ucAttachmentContainer.LabelText = "External Attachments";
            // Sets the first panel to 135 pixels, replacing the 177 set in the designer.
            ucAttachmentContainer.Panel1Width = 135;

            // Starts at Normal priority and the current time; DoLoadData then sets the priority
            // from the entity.
            lkpPriority.EditValue = (int)MessagePriorities.Normal;
            deSentOn.DateTime = DateTime.Now;
            beGuide.Focus();
        }

        /// <summary>
        /// Load the data and then bound it to the controls.
        /// </summary>
        protected override void DoLoadData()
        {
            if (_entity == null)
            {
                return;
            }
            // Each editor is filled from the entity, so calling this again, as
            // beGuide_EntitySelected does, replaces anything typed that has not been copied back
            // to the entity.
            SetEntityButtonEditValue_ChkCCDAReadOnly();
            txtTo.Text = _entity.To;
            txtCc.Text = _entity.Cc;
            txtBcc.Text = _entity.Bcc;
            lkpPriority.EditValue = _entity.PriorityID;
            txtSubject.Text = _entity.Subject;
            txtMessage.HtmlText = _entity.Content;

            LoadExternalFiles(false);
        }

        /// <summary>
        /// Validate the receiver's information.
        /// </summary>
        /// <param name="errorText">out, Specify the error message if the result is FALSE. Otherwise, it's EmptyString.</param>
        /// <returns>True if successful, otherwise false.</returns>
        protected override bool DoValidation(out string errorText)
        {
            // This first check only looks for text; the later recipient check catches text that
            // does not resolve to any recipient.
            if (txtTo.IsEmpty() && txtCc.IsEmpty() && txtBcc.IsEmpty())
            {
                errorText = "There must be at least one name in the To, Cc or Bcc box.";
                return false;
            }
            // The hooks return true on failure, so a true result stops validation with the hook's
            // error text.
            if (ValidateSubject(txtSubject.Text, out errorText))
            {
                return false;
            }

            if (string.IsNullOrEmpty(txtMessage.Text))
            {
                errorText = "The message body can't be empty";
                return false;
            }

            if (ValidateDirectAddress(_data.GetRecipients(txtTo.Text, txtCc.Text, txtBcc.Text), out errorText))
            {
                return false;
            }
            // Each field is resolved separately; if none yields a recipient, for example all three
            // hold only unknown names, the same error as the empty case is returned.
            if (_data.GetRecipients(txtTo.Text).Count == 0 && _data.GetRecipients(txtCc.Text).Count == 0 && _data.GetRecipients(txtBcc.Text).Count == 0)
            {
                errorText = "There must be at least one name in the To, Cc or Bcc box.";
                return false;
            }

            // DoSave casts this value straight to int, so an empty priority is set to Normal here
            // first.
            if (lkpPriority.EditValue == null)
            {
                lkpPriority.EditValue = (int)MessagePriorities.Normal;
            }
            return base.DoValidation(out errorText);
        }

        /// <summary>
        /// Save the data.
        /// </summary>
        /// <returns>True if successful, otherwise false.</returns>
        protected override OperationResult DoSave(object data = null)
        {
            try
            {
                MainWaitForm.ShowWaitForm(this, "Send the message...");
                // An entity that already has an ID has been saved, for example by an earlier Send,
                // so no second copy is written.
                if (_entity != null && _entity.ID>0)
                {
                    return OperationResult.Success;
                }
                if (_entity != null)
                {
                    _entity.PriorityID = (int)lkpPriority.EditValue;
                    // When CompareDate reports the chosen date as later than now, the message is
                    // stored as unsent and scheduled for that date; otherwise it is marked sent at
                    // the current time.
                    if (DateTimeHelper.CompareDate(deSentOn.DateTime,DateTime.Now) > 0)
                    {
                        _entity.IsSent = false;
                        _entity.SentOn = deSentOn.DateTime;
                    }
                    else
                    {
                        _entity.IsSent = true;
                        _entity.SentOn = DateTime.Now;
                    }
                    _entity.Subject = txtSubject.Text;
                    // A subclass can reject the message at this point, after priority, send time
                    // and subject are set but before the body and recipients are copied.
                    if (!EvalMessageOnSaving(_entity))
                        return OperationResult.Invalid;

                    _entity.Content = txtMessage.HtmlText;
                    _entity.ContentText = txtMessage.Text;
                    _entity.To = txtTo.Text;
                    _entity.Cc = txtCc.Text;
                    _entity.Bcc = txtBcc.Text;
                    _entity.EntityID = beEntity.NullableEntityID;
                    if (chkCCDA != null && chkCCDA.Checked)
                        AttachmentCCDA(_entity);

                    // A failure in the external send is shown and logged but does not stop saving;
                    // the external ID then stays null.
                    long? updoxMessageID = null;
                    try
                    {
                        updoxMessageID = SendUpdoxMessage(_data.GetRecipients(txtTo.Text, txtCc.Text, txtBcc.Text), _entity);
                    }
                    catch (Exception ex) { ExceptionHelper.ShowAndLogException(this, ex); }
                    _entity.UpdoxMessageID = updoxMessageID;

                    MessageDAO.SendMessage(_dc, _entity, MessageBoxType.Pending);
                }
                // _messageID still holds the source message's ID here; it is only replaced after
                // SubmitChanges.
                Message incMsg = MessageDAO.GetSingle(_dc,_messageID);
                if (incMsg != null)
                {
                    incMsg.BoxStatusID = GetBoxStatus();
                }

                // One submit stores both the new message and the source message's new box status.
                _dc.SubmitChanges();
                // After this the entity has an ID, so a later DoSave returns early.
                if (_entity != null) _messageID = _entity.ID;
                OnMessageSaved(_entity);
                // The Outlook mail and OpenOtherForm run only after the database submit has
                // succeeded.
                _entity?.CreateOutlookMail()?.Send();
                OpenOtherForm(_entity?.EntityID);
            }
            catch (Exception ex)
            {
                // Hides the wait form before the error UI is shown; the finally block hides it
                // again.
                MainWaitForm.HidenWaitForm(this);
                ExceptionHelper.HandleUI(this, ex);
                return OperationResult.Invalid;
            }
            finally
            {
                // The CCDA attachment is removed whether the save succeeded or failed.
                if (chkCCDA != null && chkCCDA.Checked)
                    DeleteAttachmentCCDA();
                MainWaitForm.HidenWaitForm(this);
            }
            return OperationResult.Success;
        }
        private int GetBoxStatus()
        {
            // Reply and ReplyToAll give Replied, Forward gives Forwarded, and every other
            // operation falls back to the Inbox value of MessageBoxType.
            if(_operationType == MessageOperationType.Reply || _operationType == MessageOperationType.ReplyToAll)
            {
                return (int)BoxStatus.Replied;
            }
            else if(_operationType == MessageOperationType.Forward)
            {
                return (int)BoxStatus.Forwarded;
            }
            return (int)MessageBoxType.Inbox;
        }
        /// <summary>
        /// Create checkbox for TestSubject and Content changed to CCDA.
        /// </summary>
        /// <returns>Returns null</returns>
        protected virtual CheckEdit CreateCheckCCDA()
        {
            // Returning null leaves the CCDA checkbox out, which every CCDA step checks for.
            return null;
        }
        /// <summary>
        /// Determine whether Subject or Content is not empty when checkedit is checked.
        /// </summary>
        /// <param name="errorText">Varaible - Returns Message which received from Messager.</param>
        /// <returns>If it's true and return message, otherwise return false with empty message.</returns>
        protected virtual bool ValidateSubject(string subject, out string errorText)
        {
            // These validation hooks use false to mean no error, so the base versions never block
            // sending.
            errorText = string.Empty;
            return false;
        }

        /// <summary>
        /// When the attachment is CCDA receiver must be DirectInbox.
        /// </summary>
        /// <param name="errorText">Varaible - Returns Message which received from Messager.</param>
        /// <returns>If it's true and return message, otherwise return false with empty message.</returns>
        protected virtual bool ValidateDirectAddress(IList<Recipient> liRecipient, out string errorText)
        {
            errorText = string.Empty;
            return false;
        }

        /// <summary>
        /// Recorded Operation.
        /// </summary>
        /// <param name="currentMsg">Variable - returns current Message data.</param>
        protected virtual void OnMessageSaved(Message currentMsg)
        {
        }
        /// <summary>
        /// Show DirectMessage form.
        /// </summary>
        /// <param name="entityID">Patient entityID.</param>
        protected virtual void OpenOtherForm(int? entityID)
        {
        }
        /// <summary>
        /// Delete attachment.
        /// </summary>
        protected virtual void DeleteAttachmentCCDA()
        {
        }
        /// <summary>
        /// Attach CCDA.
        /// </summary>
        /// <param name="msg">Send message.</param> 
        protected virtual void AttachmentCCDA(Message msg)
        {
        }
        /// <summary>
        /// Send message to proprietary hospital software
        /// </summary>
        /// <param name="liRecipient">recipients</param>
        /// <param name="msg">message</param>
        /// <returns>message id of proprietary hospital software</returns>
        protected virtual long? SendUpdoxMessage(List<Recipient> liRecipient, Message msg)
        {
            // Null means no external send took place; DoSave stores it on the entity either way.
            return default(long?);
        }
        protected virtual bool EvalMessageOnSaving(Message msg)
        {
            return true;
        }
        protected void SetEntityValue(int? entityID)
        {
            MessageHelper.SetEntityButtonEditValue(beEntity, lblEntityName, _dc, entityID);
        }
        #region Control Event
        private void btnChooseReceivers_Click(object sender, EventArgs e)
        {
            // Shared by the To, Cc and Bcc buttons; the picker starts from the three current texts
            // and replaces all three on OK.
            using (var dlg = new SelectRecipientDialog(txtTo.Text, txtCc.Text, txtBcc.Text))
            {
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    txtTo.Text = dlg.To;
                    txtCc.Text = dlg.Cc;
                    txtBcc.Text = dlg.Bcc;

                    // The To text from the picker is split on commas; if it resolves to a patient,
                    // the message is linked to that patient.
                    string[] tosUserCode = txtTo.Text.Split(',');
                    var patient = _data.GetPatient(tosUserCode);
                    if (patient != null)
                    {
                        _entity.EntityID = patient.ID;
                        SetEntityButtonEditValue_ChkCCDAReadOnly();
                    }

                }
            }
        }

        /// <summary>
        /// Passed to the attachment container as its delete callback; fileID is matched against
        /// each attachment's MediaID, and the list is redrawn whether or not a match was found.
        /// </summary>
        private void Attachment_FileDeleted(object sender, int fileID)
        {
            AttachmentFileInfo file = _entity.AttachmentFiles.FirstOrDefault(f => f.MediaID == fileID);
            if (file != null)
                _entity.AttachmentFiles.Remove(file);
            LoadExternalFiles(false);
        }

        private void btnAttachExternalFile_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != ofdFile.ShowDialog())
                return;

            for (int i = 0; i <= ofdFile.FileNames.Length - 1; i++)
            {
                var filePath = ofdFile.FileNames[i];

                var fileInfo = new System.IO.FileInfo(filePath);
                long fileBytes = fileInfo.Length;
                // Integer division rounds down: 6,291,456 bytes gives 6144 KB and 6 MB, which is
                // rejected, while 6,000,000 bytes gives 5859 KB and 5 MB, which passes.
                long fileKBytes = fileBytes / 1024;
                long fileMBytes = fileKBytes / 1024;
                if (fileMBytes > 5)
                {
                    Messager.ShowOk(this, "The attachment size exceeds the allowable limit (5M).", "Message Box");
                    // Stops at the first file that is too large; files earlier in the selection
                    // have already been added to the entity.
                    return;
                }

                // SafeFileNames and FileNames share an index, so each short name is paired with
                // its full path.
                _entity.AddAttachmentFile(ofdFile.SafeFileNames[i], filePath);
            }

            LoadExternalFiles(true);
        }

        public void AddAttachmentFile(string fileName)
        {            
            // The given string is used both as the display name and as the file path.
            _entity.AddAttachmentFile(fileName, fileName);
        }

        private void LoadExternalFiles(bool scrollToLast)
        {
            // Redraws the container from the entity's list each time, so the entity's list is the
            // only record of the attachments.
            ucAttachmentContainer.LoadFiles(_entity.ID, _entity.AttachmentFiles, Attachment_FileDeleted, scrollToLast);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // On success the message list is refreshed and the dialog closes with OK; on failure
            // it stays open.
            if (Save() == OperationResult.Success)
            {
                L.Get<WinApp.GeneralModules.Interfaces.IMessageService>().RefreshMessage(true);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txtReceiver_Click(object sender, EventArgs e)
        {
            MessageHelper.SelectRecipient(sender as  TextEdit);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void NewMessageDialog_SizeChanged(object sender, EventArgs e)
        {
            // Reloads the attachments on resize so they lay out to the new width; skipped while
            // the dialog is not yet shown.
            if (this.Visible)
                LoadExternalFiles(false);
        }

        private void beGuide_EntitySelected(object sender, Objects.IDNameCodeEntity entity)
        {
            // An empty or non-positive selection only clears the guide box and leaves the message
            // as it is.
            if (entity == null || entity.ID <= 0)
            {
                this.beGuide.SetValues(null);
                return;
            }
            beGuide.SetValues(entity);
            // Copies the template's content into the entity, then DoLoadData pushes it into every
            // editor.
            this._entity.CopyFromGuide(_dc, entity.ID);
            _entity.MessageTemplate = MessageTemplateDAO.GetSingle(_dc, entity.ID);
            DoLoadData();
        }
        private void SetEntityButtonEditValue_ChkCCDAReadOnly()
        {
            SetEntityValue(_entity.EntityID);
            if (chkCCDA != null)
            {
                // Only makes the checkbox editable when an entity is linked; nothing here makes it
                // read-only again.
                if (_entity.EntityID.HasValue)
                {
                    chkCCDA.Properties.ReadOnly = false;
                }
            }
        }
        #endregion
    }
}
