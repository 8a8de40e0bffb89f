/*
 * Displays one message: header fields, a linked entity, attachments and an HTML body. One
 * LoadEntity overload reads a Message by ID inside a data context and fills every header,
 * including Cc and Bcc; the other takes a SimpleMessage, fills fewer fields and passes no message
 * to the attachment panel. Both reuse one lazily built AttachmentContainer, which subclasses can
 * replace by overriding CreateAttachmentContainer. Body hyperlinks that parse as form links open a
 * detail form.
 */
using System;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MessageManagement {
	public partial class MessageControl : UserControl {
		public MessageControl() {
			InitializeComponent();
			lblSubject.Text = "Subject:";
			lblFrom.Text = "From:";
			lblSentOn.Text = "Sent:";
			lblCc.Text = "Cc:";
            lblBcc.Text = "Bcc:";
            lblTo.Text = "To:";
            lblEntity.Text = "[Entity:]";
		}

        /// <summary>
        /// Set only by the ID overload of LoadEntity.
        /// </summary>
        private int _messageId;

		public void SetReadOnly(bool value)
		{
			// Affects only the body editor, not the header labels.
			rtfMessage.ReadOnly = value;
		}


		public void LoadEntity(int messageId) {
			_messageId = messageId;
			// Everything read from the entity must happen before this context is disposed at the
			// end of the block.
			using (var context = L.Get<GeneralModules.DataAccess.IGMDataContextWrapperFactory>().Create(false)) {
				DataAccess.Entities.Message messageEntity = DataAccess.Accessor.MessageDAO.GetSingle(context, messageId); ;
				// On a missing message, the control is hidden and the labels keep their earlier
				// values.
				if (messageEntity == null) {
					Messager.ShowError(this, "The message does not exist anymore");
					this.Visible = false;
					return;
				}
				this.lblSubject.Value = messageEntity.Subject;
				this.lblFrom.Value = messageEntity.CreatedBy;
				this.lblSentOn.Value = DateTimeHelper.FormatDateTime(messageEntity.SentOn);
				this.lblTo.Value = messageEntity.To;
				this.lblCc.Value = messageEntity.Cc;
				this.lblBcc.Value = messageEntity.Bcc;
                lblEntity.LoadEntity(messageEntity.EntityID);

                // Passes the shared container, the entity and its attachment count.
                this.pnlAttachment.CreateAttachments(CreateAttachmentContainerCore(), messageEntity, messageEntity.MessageAttachments.Count);
				this.rtfMessage.HtmlText = messageEntity.Content;

				// Restores visibility after an earlier missing-message hide.
				this.Visible = true;
			}
		}

		private AttachmentContainer attachmentContainer;
        public void LoadEntity(DataAccess.BizEntities.SimpleMessage entity)
        {
            this.lblSubject.Value = entity.Subject;
            this.lblFrom.Value = entity.From;
            this.lblSentOn.Value = DateTimeHelper.FormatDateTime(entity.SentOn);
            this.lblTo.Value = entity.To;
            lblEntity.LoadEntity(entity.EntityID);

            // Content is fetched through a freshly created context rather than one from the
            // factory.
            this.rtfMessage.HtmlText = entity.GetContent(new DataAccess.GMDataContextWrapper(new DataAccess.GMDataContext()));

            // Null and 0 mean no message entity and no attachments.
            this.pnlAttachment.CreateAttachments(CreateAttachmentContainerCore(), null, 0);

            this.Visible = true;
        }

		/// <summary>
		/// Built on first call and reused, so the layout below is applied only once.
		/// </summary>
		AttachmentContainer CreateAttachmentContainerCore() {
			// 注意当绑定比较复杂的时候应考虑重载！
			if (attachmentContainer == null) {
				attachmentContainer = this.CreateAttachmentContainer();
				this.attachmentContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
				this.attachmentContainer.LabelText = "";
				this.attachmentContainer.Location = new System.Drawing.Point(76, 135);
				this.attachmentContainer.Name = "ucAttachmentContainer";
				this.attachmentContainer.Panel1Width = 0;
				this.attachmentContainer.Size = new System.Drawing.Size(525, 33);
			}
			return attachmentContainer;
		}
		/// <summary>
		/// Override hook for containers that need more complex binding.
		/// </summary>
		protected virtual AttachmentContainer CreateAttachmentContainer() {
			// 对绑定比较复杂的需要重载！
			return new AttachmentContainer();
		}

        private void rtfMessage_HyperlinkClick(object sender, DevExpress.XtraRichEdit.HyperlinkClickEventArgs e)
        {
            string entityType;
            int id;
            if(RichTextControlLinkHelper.IsToOpenFormLink(e.Hyperlink.NavigateUri, out entityType, out id))
            {
                // The type name comes from the link and is resolved by Type.GetType before the
                // form opens with the parsed ID.
                Type entityTypeObj = Type.GetType(entityType);
                Entry.OpenDetailForm(this.ParentForm, entityTypeObj, id);
                e.Handled = true;
            }
            else
            {
                // Non-form links are marked handled too, so no link click reaches the editor's
                // default handling.
                e.Handled = true;
            }
        }
    }
}
