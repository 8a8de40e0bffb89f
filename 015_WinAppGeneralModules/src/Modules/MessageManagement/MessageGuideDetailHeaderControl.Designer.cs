namespace WinApp.GeneralModules.Modules.MessageManagement
{
    partial class MessageGuideDetailHeaderControl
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

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTO = new DevExpress.XtraEditors.SimpleButton();
            this.txtTO = new DevExpress.XtraEditors.TextEdit();
            this.btnCC = new DevExpress.XtraEditors.SimpleButton();
            this.btnBcc = new DevExpress.XtraEditors.SimpleButton();
            this.txtCC = new DevExpress.XtraEditors.TextEdit();
            this.txtBcc = new DevExpress.XtraEditors.TextEdit();
            this.lblEntity = new DevExpress.XtraEditors.LabelControl();
            this.lblEntityName = new WinApp.Editors.Controls.LabelTextEdit();
            this.deSentOn = new DevExpress.XtraEditors.DateEdit();
            this.lblSentOn = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntityName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(7, 116);
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(56, 113);
            this.txtSubject.Size = new System.Drawing.Size(809, 20);
            // 
            // btnTO
            // 
            this.btnTO.Location = new System.Drawing.Point(7, 35);
            this.btnTO.Name = "btnTO";
            this.btnTO.Size = new System.Drawing.Size(43, 20);
            this.btnTO.TabIndex = 2;
            this.btnTO.Text = "To...";
            this.btnTO.Click += new System.EventHandler(this.btnChooseReceivers_Click);
            // 
            // txtTO
            // 
            this.txtTO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTO.Location = new System.Drawing.Point(56, 35);
            this.txtTO.Name = "txtTO";
            this.txtTO.Size = new System.Drawing.Size(500, 20);
            this.txtTO.TabIndex = 3;
            this.txtTO.Click += new System.EventHandler(this.txtReceiver_Click);
            // 
            // btnCC
            // 
            this.btnCC.Location = new System.Drawing.Point(7, 61);
            this.btnCC.Name = "btnCC";
            this.btnCC.Size = new System.Drawing.Size(42, 20);
            this.btnCC.TabIndex = 8;
            this.btnCC.Text = "Cc...";
            this.btnCC.Click += new System.EventHandler(this.btnChooseReceivers_Click);
            // 
            // btnBcc
            // 
            this.btnBcc.Location = new System.Drawing.Point(7, 87);
            this.btnBcc.Name = "btnBcc";
            this.btnBcc.Size = new System.Drawing.Size(42, 20);
            this.btnBcc.TabIndex = 10;
            this.btnBcc.Text = "Bcc...";
            this.btnBcc.Click += new System.EventHandler(this.btnChooseReceivers_Click);
            // 
            // txtCC
            // 
            this.txtCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCC.Location = new System.Drawing.Point(56, 61);
            this.txtCC.Name = "txtCC";
            this.txtCC.Size = new System.Drawing.Size(500, 20);
            this.txtCC.TabIndex = 9;
            this.txtCC.Click += new System.EventHandler(this.txtReceiver_Click);
            // 
            // txtBcc
            // 
            this.txtBcc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBcc.Location = new System.Drawing.Point(56, 87);
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.Size = new System.Drawing.Size(500, 20);
            this.txtBcc.TabIndex = 11;
            this.txtBcc.Click += new System.EventHandler(this.txtReceiver_Click);
            // 
            // lblEntity
            // 
            this.lblEntity.Location = new System.Drawing.Point(7, 143);
            this.lblEntity.Name = "lblEntity";
            this.lblEntity.Size = new System.Drawing.Size(36, 13);
            this.lblEntity.TabIndex = 14;
            this.lblEntity.Text = "[Entity]";
            // 
            // lblEntityName
            // 
            this.lblEntityName.Enabled = false;
            this.lblEntityName.Location = new System.Drawing.Point(570, 140);
            this.lblEntityName.Name = "lblEntityName";
            this.lblEntityName.Properties.ReadOnly = true;
            this.lblEntityName.Size = new System.Drawing.Size(192, 20);
            this.lblEntityName.TabIndex = 16;
            // 
            // deSentOn
            // 
            this.deSentOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deSentOn.EditValue = null;
            this.deSentOn.Location = new System.Drawing.Point(765, 35);
            this.deSentOn.Name = "deSentOn";
            this.deSentOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deSentOn.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deSentOn.Size = new System.Drawing.Size(100, 20);
            this.deSentOn.TabIndex = 18;
            // 
            // lblSentOn
            // 
            this.lblSentOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSentOn.Location = new System.Drawing.Point(722, 38);
            this.lblSentOn.Name = "lblSentOn";
            this.lblSentOn.Size = new System.Drawing.Size(39, 13);
            this.lblSentOn.TabIndex = 17;
            this.lblSentOn.Text = "Send on";
            // 
            // MessageGuideDetailHeaderControl
            // 
            this.Appearance.Options.UseFont = true;
            this.Controls.Add(this.deSentOn);
            this.Controls.Add(this.lblSentOn);
            this.Controls.Add(this.lblEntityName);
            this.Controls.Add(this.btnTO);
            this.Controls.Add(this.txtTO);
            this.Controls.Add(this.lblEntity);
            this.Controls.Add(this.btnCC);
            this.Controls.Add(this.btnBcc);
            this.Controls.Add(this.txtCC);
            this.Controls.Add(this.txtBcc);
            this.Name = "MessageGuideDetailHeaderControl";
            this.Size = new System.Drawing.Size(870, 167);
            this.Controls.SetChildIndex(this.txtBcc, 0);
            this.Controls.SetChildIndex(this.txtCC, 0);
            this.Controls.SetChildIndex(this.btnBcc, 0);
            this.Controls.SetChildIndex(this.btnCC, 0);
            this.Controls.SetChildIndex(this.lblEntity, 0);
            this.Controls.SetChildIndex(this.txtTO, 0);
            this.Controls.SetChildIndex(this.btnTO, 0);
            this.Controls.SetChildIndex(this.lblEntityName, 0);
            this.Controls.SetChildIndex(this.lkpPriority, 0);
            this.Controls.SetChildIndex(this.lblPriority, 0);
            this.Controls.SetChildIndex(this.lblSubject, 0);
            this.Controls.SetChildIndex(this.txtSubject, 0);
            this.Controls.SetChildIndex(this.beCode, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.lblSentOn, 0);
            this.Controls.SetChildIndex(this.deSentOn, 0);
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntityName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deSentOn.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnTO;
        private DevExpress.XtraEditors.TextEdit txtTO;
        private DevExpress.XtraEditors.SimpleButton btnCC;
        private DevExpress.XtraEditors.SimpleButton btnBcc;
        private DevExpress.XtraEditors.TextEdit txtCC;
        private DevExpress.XtraEditors.TextEdit txtBcc;
        private DevExpress.XtraEditors.LabelControl lblEntity;
        private Editors.Controls.LabelTextEdit lblEntityName;
        private DevExpress.XtraEditors.LabelControl lblSentOn;
        private DevExpress.XtraEditors.DateEdit deSentOn;
    }
}
