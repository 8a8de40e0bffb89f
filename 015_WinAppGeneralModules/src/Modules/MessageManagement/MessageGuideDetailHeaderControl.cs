/*
 * Edits the recipients, linked entity and send time of a message template header, on top of what
 * the base header already handles. LoadEntity copies To, Cc, Bcc, the send time and the entity
 * from the template into the editors, and PopulateEntity writes them back. Both use beEntity, a
 * button edit that DoInit_Common builds in code, so that init has to run before either method is
 * called. The To, Cc and Bcc buttons share one handler that edits all three lists in a single
 * dialog.
 */
using System;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public partial class MessageGuideDetailHeaderControl : MessageGuideDetailHeaderBase
    {
        #region Private Fields

        private BaseButtonEdit beEntity;

        #endregion Private Fields

        #region Public Constructors

        public MessageGuideDetailHeaderControl()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Methods

        public override void LoadEntity(IGMDataContextWrapper dc, MessageTemplate entity)
        {
            Guard.ArgumentNotNull(dc, "dc");
            Guard.ArgumentNotNull(entity, "entity");

            base.LoadEntity(dc, entity);

            txtTO.Text = entity.To;
            txtCC.Text = entity.Cc;
            txtBcc.Text = entity.Bcc;
            // A template with no stored send time shows the current time instead of an empty
            // editor.
            deSentOn.EditValue = entity.SentOn ?? DateTime.Now;

            MessageHelper.SetEntityButtonEditValue(beEntity, lblEntityName, dc, entity.EntityID);
        }

        public override void PopulateEntity(MessageTemplate entity)
        {
            base.PopulateEntity(entity);

            entity.To = txtTO.Text;
            entity.Cc = txtCC.Text;
            entity.Bcc = txtBcc.Text;
            entity.EntityID = beEntity.NullableEntityID;
            // A picked time that CompareDate ranks after now is kept. A result of zero or less
            // stores the current time instead.
            entity.SentOn = DateTimeHelper.CompareDate(deSentOn.DateTime, DateTime.Now) > 0 ? deSentOn.DateTime : DateTime.Now;
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            // The null-conditional gives the label null text when no entity detail helper is set,
            // rather than throwing.
            lblEntity.Text = Entry.Instance.EntityDetailHelper?.EntityTypeName;
            // beEntity is created here rather than in the designer part, and LoadEntity and
            // PopulateEntity both read it.
            CreateEntityButtonEdit();
            deSentOn.DateTime = DateTime.Now;
            // No beCode.Focus() here: the form focuses the Code box once shown. Focused while the form loads (as Mono
            // allows), the box was entered before its code was loaded, so leaving it looked the code up as a change.
        }

        #endregion Protected Methods

        #region Private Methods

        private void btnChooseReceivers_Click(object sender, EventArgs e)
        {
            // All three buttons use this handler. The dialog starts from the current To, Cc and
            // Bcc text and returns all three lists.
            using (var dlgReceivers = new SelectRecipientDialog(txtTO.Text, txtCC.Text, txtBcc.Text))
            {
                // Only OK writes the lists back, and a cancel leaves the boxes unchanged. The
                // using block disposes the dialog in either case.
                if (System.Windows.Forms.DialogResult.OK == dlgReceivers.ShowDialog(this))
                {
                    txtTO.Text = dlgReceivers.To;
                    txtCC.Text = dlgReceivers.Cc;
                    txtBcc.Text = dlgReceivers.Bcc;
                }
            }
        }

        private void CreateEntityButtonEdit()
        {
            beEntity = MessageHelper.CreateEntityControl(lblEntityName, null, null);

            // The edit is added to Controls before it is placed. It takes its left edge from
            // txtBcc, its vertical centre from lblEntity and its size from txtCC.
            Controls.Add(beEntity);
            beEntity.AlignLeft(txtBcc).AlignMiddle(lblEntity).MakeSameSize(txtCC);
        }

        private void txtReceiver_Click(object sender, EventArgs e)
        {
            // The as cast passes null to the helper when the sender is not a TextEdit.
            MessageHelper.SelectRecipient(sender as TextEdit);
        }

        #endregion Private Methods
    }
}
