namespace WinApp.GeneralModules.Modules.MessageManagement
{
    partial class NewMessageDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewMessageDialog));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.btnTo = new DevExpress.XtraEditors.SimpleButton();
            this.txtTo = new DevExpress.XtraEditors.TextEdit();
            this.btnCc = new DevExpress.XtraEditors.SimpleButton();
            this.btnBcc = new DevExpress.XtraEditors.SimpleButton();
            this.txtCc = new DevExpress.XtraEditors.TextEdit();
            this.txtBcc = new DevExpress.XtraEditors.TextEdit();
            this.lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblSentOn = new DevExpress.XtraEditors.LabelControl();
            this.deSentOn = new DevExpress.XtraEditors.DateEdit();
            this.lblPriority = new DevExpress.XtraEditors.LabelControl();
            this.txtMessage = new WinApp.Editors.Controls.RichTextboxControl();
            this.lblEntity = new DevExpress.XtraEditors.LabelControl();
            this.btnAttachExternalFile = new DevExpress.XtraEditors.SimpleButton();
            this.ofdFile = new System.Windows.Forms.OpenFileDialog();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.pnlTop = new WinApp.Editors.Panels.BasePanelControl();
            this.beGuide = new MessageTemplateButtonEdit();
            this.lblEntityName = new WinApp.Editors.Controls.LabelTextEdit();
            this.lblGuide = new DevExpress.XtraEditors.LabelControl();
            this.lkpPriority = new WinApp.GeneralModules.DataControls.MessagePriorityLookUpEdit();
            this.pnlButton = new WinApp.Editors.Panels.BasePanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ucAttachmentContainer = new AttachmentContainer();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beGuide.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntityName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTo
            // 
            this.btnTo.Location = new System.Drawing.Point(7, 34);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(43, 20);
            this.btnTo.TabIndex = 2;
            this.btnTo.Text = "To...";
            this.btnTo.Click += new System.EventHandler(this.btnChooseReceivers_Click);
            // 
            // txtTo
            // 
            this.txtTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTo.Location = new System.Drawing.Point(56, 34);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(500, 20);
            this.txtTo.TabIndex = 3;
            this.txtTo.Click += new System.EventHandler(this.txtReceiver_Click);
            // 
            // btnCc
            // 
            this.btnCc.Location = new System.Drawing.Point(7, 60);
            this.btnCc.Name = "btnCc";
            this.btnCc.Size = new System.Drawing.Size(42, 20);
            this.btnCc.TabIndex = 8;
            this.btnCc.Text = "Cc...";
            this.btnCc.Click += new System.EventHandler(this.btnChooseReceivers_Click);
            // 
            // btnBcc
            // 
            this.btnBcc.Location = new System.Drawing.Point(7, 86);
            this.btnBcc.Name = "btnBcc";
            this.btnBcc.Size = new System.Drawing.Size(42, 20);
            this.btnBcc.TabIndex = 10;
            this.btnBcc.Text = "Bcc...";
            this.btnBcc.Click += new System.EventHandler(this.btnChooseReceivers_Click);
            // 
            // txtCc
            // 
            this.txtCc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCc.Location = new System.Drawing.Point(56, 60);
            this.txtCc.Name = "txtCc";
            this.txtCc.Size = new System.Drawing.Size(500, 20);
            this.txtCc.TabIndex = 9;
            this.txtCc.Click += new System.EventHandler(this.txtReceiver_Click);
            // 
            // txtBcc
            // 
            this.txtBcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBcc.Location = new System.Drawing.Point(56, 86);
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.Size = new System.Drawing.Size(500, 20);
            this.txtBcc.TabIndex = 11;
            this.txtBcc.Click += new System.EventHandler(this.txtReceiver_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(8, 115);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(42, 14);
            this.lblSubject.TabIndex = 12;
            this.lblSubject.Text = "Subject";
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(56, 112);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(809, 20);
            this.txtSubject.TabIndex = 13;
            // 
            // lblSentOn
            // 
            this.lblSentOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSentOn.Location = new System.Drawing.Point(715, 37);
            this.lblSentOn.Name = "lblSentOn";
            this.lblSentOn.Size = new System.Drawing.Size(46, 14);
            this.lblSentOn.TabIndex = 6;
            this.lblSentOn.Text = "Send on";
            // 
            // deSentOn
            // 
            this.deSentOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deSentOn.EditValue = null;
            this.deSentOn.Location = new System.Drawing.Point(765, 34);
            this.deSentOn.Name = "deSentOn";
            this.deSentOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deSentOn.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deSentOn.Size = new System.Drawing.Size(100, 20);
            this.deSentOn.TabIndex = 7;
            // 
            // lblPriority
            // 
            this.lblPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPriority.Location = new System.Drawing.Point(563, 37);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(37, 14);
            this.lblPriority.TabIndex = 4;
            this.lblPriority.Text = "Priority";
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Location = new System.Drawing.Point(0, 257);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Padding = new System.Windows.Forms.Padding(2);
            this.txtMessage.ReadOnly = false;
            this.txtMessage.Size = new System.Drawing.Size(870, 269);
            this.txtMessage.TabIndex = 2;
            // 
            // lblEntity
            // 
            this.lblEntity.Location = new System.Drawing.Point(7, 142);
            this.lblEntity.Name = "lblEntity";
            this.lblEntity.Size = new System.Drawing.Size(42, 14);
            this.lblEntity.TabIndex = 14;
            this.lblEntity.Text = "[Entity]";
            // 
            // btnAttachExternalFile
            // 
            this.btnAttachExternalFile.Location = new System.Drawing.Point(167, 5);
            this.btnAttachExternalFile.Name = "btnAttachExternalFile";
            this.btnAttachExternalFile.Size = new System.Drawing.Size(113, 23);
            toolTipTitleItem1.Text = "Attach a File";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnAttachExternalFile.SuperTip = superToolTip1;
            this.btnAttachExternalFile.TabIndex = 3;
            this.btnAttachExternalFile.Text = "External File...";
            this.btnAttachExternalFile.Click += new System.EventHandler(this.btnAttachExternalFile_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(5, 5);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.beGuide);
            this.pnlTop.Controls.Add(this.lblEntityName);
            this.pnlTop.Controls.Add(this.lblGuide);
            this.pnlTop.Controls.Add(this.btnTo);
            this.pnlTop.Controls.Add(this.deSentOn);
            this.pnlTop.Controls.Add(this.txtTo);
            this.pnlTop.Controls.Add(this.lblSentOn);
            this.pnlTop.Controls.Add(this.lblEntity);
            this.pnlTop.Controls.Add(this.btnCc);
            this.pnlTop.Controls.Add(this.txtSubject);
            this.pnlTop.Controls.Add(this.btnBcc);
            this.pnlTop.Controls.Add(this.lblSubject);
            this.pnlTop.Controls.Add(this.txtCc);
            this.pnlTop.Controls.Add(this.txtBcc);
            this.pnlTop.Controls.Add(this.lblPriority);
            this.pnlTop.Controls.Add(this.lkpPriority);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 35);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(870, 168);
            this.pnlTop.TabIndex = 1;
            // 
            // beGuide
            // 
            this.beGuide.IgnoreCheckingCodeOnChanging = false;
            this.beGuide.HideQuickAddButton = false;
            this.beGuide.Location = new System.Drawing.Point(56, 7);
            this.beGuide.Name = "beGuide";
            this.beGuide.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("beGuide.Properties.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Browse", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("beGuide.Properties.Buttons1"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Clear", null, null, true)});
            this.beGuide.Size = new System.Drawing.Size(500, 22);
            this.beGuide.TabIndex = 1;
            this.beGuide.EntitySelected += new WinApp.UICommon.GridRowSeletedEventHandler(this.beGuide_EntitySelected);
            // 
            // lblEntityName
            // 
            this.lblEntityName.Enabled = false;
            this.lblEntityName.Location = new System.Drawing.Point(563, 138);
            this.lblEntityName.Name = "lblEntityName";
            this.lblEntityName.Properties.ReadOnly = true;
            this.lblEntityName.Size = new System.Drawing.Size(192, 20);
            this.lblEntityName.TabIndex = 18;
            // 
            // lblGuide
            // 
            this.lblGuide.Location = new System.Drawing.Point(8, 12);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new System.Drawing.Size(31, 14);
            this.lblGuide.TabIndex = 0;
            this.lblGuide.Text = "Guide";
            // 
            // lkpPriority
            // 
            this.lkpPriority.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpPriority.Location = new System.Drawing.Point(606, 34);
            this.lkpPriority.Name = "lkpPriority";
            this.lkpPriority.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkpPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right)});
            this.lkpPriority.Properties.NullText = "";
            this.lkpPriority.Size = new System.Drawing.Size(100, 20);
            this.lkpPriority.TabIndex = 5;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnSend);
            this.pnlButton.Controls.Add(this.btnAttachExternalFile);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(870, 35);
            this.pnlButton.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(88, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ucAttachmentContainer
            // 
            this.ucAttachmentContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucAttachmentContainer.LabelText = "External Attachments";
            this.ucAttachmentContainer.Location = new System.Drawing.Point(0, 203);
            this.ucAttachmentContainer.MaxLineCount = 2;
            this.ucAttachmentContainer.Name = "ucAttachmentContainer";
            this.ucAttachmentContainer.Panel1Width = 177;
            this.ucAttachmentContainer.Size = new System.Drawing.Size(870, 27);
            this.ucAttachmentContainer.TabIndex = 0;
            // 
            // NewMessageDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(870, 526);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.ucAttachmentContainer);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = true;
            this.Name = "NewMessageDialog";
            this.ShowInTaskbar = true;
            this.Text = "New Message";
            this.SizeChanged += new System.EventHandler(this.NewMessageDialog_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.txtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beGuide.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntityName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnTo;
        private DevExpress.XtraEditors.TextEdit txtTo;
        private DevExpress.XtraEditors.SimpleButton btnCc;
        private DevExpress.XtraEditors.SimpleButton btnBcc;
        private DevExpress.XtraEditors.TextEdit txtCc;
        private DevExpress.XtraEditors.TextEdit txtBcc;
        private DevExpress.XtraEditors.LabelControl lblSubject;
        private DevExpress.XtraEditors.TextEdit txtSubject;
        private DevExpress.XtraEditors.LabelControl lblSentOn;
        private DevExpress.XtraEditors.DateEdit deSentOn;
        private DevExpress.XtraEditors.LabelControl lblPriority;
        private WinApp.GeneralModules.DataControls.MessagePriorityLookUpEdit lkpPriority;
        protected WinApp.Editors.Controls.RichTextboxControl txtMessage;
        private DevExpress.XtraEditors.LabelControl lblEntity;
        private DevExpress.XtraEditors.SimpleButton btnAttachExternalFile;
        private System.Windows.Forms.OpenFileDialog ofdFile;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private WinApp.Editors.Panels.BasePanelControl pnlTop;
        private WinApp.Editors.Panels.BasePanelControl pnlButton;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private AttachmentContainer ucAttachmentContainer;
        private DevExpress.XtraEditors.LabelControl lblGuide;
        private WinApp.Editors.Controls.LabelTextEdit lblEntityName;
        private MessageTemplateButtonEdit beGuide;
    }
}
