using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MessageManagement {
    partial class MessageControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.rtfMessage = new DevExpress.XtraRichEdit.RichEditControl();
            this.pnlAttachment = new LabelFileControl();
            this.lblEntity = new LabelHyperLinkEditControl();
            this.lblBcc = new LabelValueControl();
            this.lblCc = new LabelValueControl();
            this.lblTo = new LabelValueControl();
            this.lblSentOn = new LabelValueControl();
            this.lblFrom = new LabelValueControl();
            this.lblSubject = new LabelValueControl();
            this.SuspendLayout();
            // 
            // rtfMessage
            // 
            this.rtfMessage.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.rtfMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfMessage.Location = new System.Drawing.Point(0, 147);
            this.rtfMessage.Name = "rtfMessage";
            this.rtfMessage.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.rtfMessage.Options.MailMerge.KeepLastParagraph = false;
            this.rtfMessage.Size = new System.Drawing.Size(606, 219);
            this.rtfMessage.TabIndex = 9;
            this.rtfMessage.HyperlinkClick += new DevExpress.XtraRichEdit.HyperlinkClickEventHandler(this.rtfMessage_HyperlinkClick);
            // 
            // pnlAttachment
            // 
            this.pnlAttachment.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAttachment.Location = new System.Drawing.Point(0, 119);
            this.pnlAttachment.Name = "pnlAttachment";
            this.pnlAttachment.Size = new System.Drawing.Size(303, 28);
            this.pnlAttachment.TabIndex = 7;
            // 
            // lblEntity
            // 
            this.lblEntity.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEntity.Location = new System.Drawing.Point(0, 102);
            this.lblEntity.Name = "lblEntity";
            this.lblEntity.Size = new System.Drawing.Size(606, 17);
            this.lblEntity.TabIndex = 6;
            // 
            // lblBcc
            // 
            this.lblBcc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBcc.Location = new System.Drawing.Point(0, 85);
            this.lblBcc.Name = "lblBcc";
            this.lblBcc.Size = new System.Drawing.Size(606, 17);
            this.lblBcc.TabIndex = 5;
            // 
            // lblCc
            // 
            this.lblCc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCc.Location = new System.Drawing.Point(0, 68);
            this.lblCc.Name = "lblCc";
            this.lblCc.Size = new System.Drawing.Size(606, 17);
            this.lblCc.TabIndex = 4;
            // 
            // lblTo
            // 
            this.lblTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTo.Location = new System.Drawing.Point(0, 51);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(606, 17);
            this.lblTo.TabIndex = 3;
            // 
            // lblSentOn
            // 
            this.lblSentOn.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSentOn.Location = new System.Drawing.Point(0, 34);
            this.lblSentOn.Name = "lblSentOn";
            this.lblSentOn.Size = new System.Drawing.Size(606, 17);
            this.lblSentOn.TabIndex = 2;
            // 
            // lblFrom
            // 
            this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFrom.Location = new System.Drawing.Point(0, 17);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(606, 17);
            this.lblFrom.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSubject.Location = new System.Drawing.Point(0, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(606, 17);
            this.lblSubject.TabIndex = 0;
            // 
            // MessageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtfMessage);
            this.Controls.Add(this.pnlAttachment);
            this.Controls.Add(this.lblEntity);
            this.Controls.Add(this.lblBcc);
            this.Controls.Add(this.lblCc);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblSentOn);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.lblSubject);
            this.Name = "MessageControl";
            this.Size = new System.Drawing.Size(606, 366);
            this.ResumeLayout(false);
        }

        #endregion

        private LabelValueControl lblSubject;
        private LabelValueControl lblFrom;
        private LabelValueControl lblCc;
        private LabelValueControl lblTo;
        private LabelValueControl lblSentOn;
        private LabelValueControl lblBcc;
        private LabelHyperLinkEditControl lblEntity;
        private LabelFileControl pnlAttachment;
        private DevExpress.XtraRichEdit.RichEditControl rtfMessage;
    }
}
