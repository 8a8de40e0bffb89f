namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    partial class SelectWorkflowDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lkpWorkflow = new WinApp.GeneralModules.DataControls.WorkflowLookUpEdit();
            this.lblWorkflow = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.lkpWorkflow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lkpWorkflow
            // 
            this.lkpWorkflow.Location = new System.Drawing.Point(111, 9);
            this.lkpWorkflow.Name = "lkpWorkflow";
            this.lkpWorkflow.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkpWorkflow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lkpWorkflow.Properties.NullText = "";
            this.lkpWorkflow.Size = new System.Drawing.Size(202, 20);
            this.lkpWorkflow.TabIndex = 1;
            // 
            // lblWorkflow
            // 
            this.lblWorkflow.Location = new System.Drawing.Point(21, 12);
            this.lblWorkflow.Name = "lblWorkflow";
            this.lblWorkflow.Size = new System.Drawing.Size(52, 14);
            this.lblWorkflow.TabIndex = 0;
            this.lblWorkflow.Text = "Workflow";
            // 
            // SelectWorkflowDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(326, 69);
            this.Controls.Add(this.lblWorkflow);
            this.Controls.Add(this.lkpWorkflow);
            this.Name = "SelectWorkflowDialog";
            this.Text = "Select Workflow";
            this.Controls.SetChildIndex(this.lkpWorkflow, 0);
            this.Controls.SetChildIndex(this.lblWorkflow, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lkpWorkflow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private WinApp.GeneralModules.DataControls.WorkflowLookUpEdit lkpWorkflow;
        private DevExpress.XtraEditors.LabelControl lblWorkflow;
    }
}
