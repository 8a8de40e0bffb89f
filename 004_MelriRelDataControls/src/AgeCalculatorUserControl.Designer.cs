namespace MelriRel.DataControls
{
    partial class AgeCalculatorUserControl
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
            this.seAge = new DevExpress.XtraEditors.SpinEdit();
            this.deDate = new DevExpress.XtraEditors.DateEdit();
            this.lblAge = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.seAge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // seAge
            // 
            this.seAge.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seAge.Location = new System.Drawing.Point(212, -1);
            this.seAge.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.seAge.Name = "seAge";
            this.seAge.Properties.Appearance.Options.UseTextOptions = true;
            this.seAge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.seAge.Properties.AutoHeight = false;
            this.seAge.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.seAge.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seAge.Properties.MaxLength = 3;
            this.seAge.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.seAge.Size = new System.Drawing.Size(113, 18);
            this.seAge.TabIndex = 5;
            this.seAge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.seAge_KeyDown);
            // 
            // deDate
            // 
            this.deDate.EditValue = null;
            this.deDate.Location = new System.Drawing.Point(3, 0);
            this.deDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deDate.Name = "deDate";
            this.deDate.Properties.AutoHeight = false;
            this.deDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.deDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.deDate.Size = new System.Drawing.Size(155, 18);
            this.deDate.TabIndex = 1;
            // 
            // lblAge
            // 
            this.lblAge.Location = new System.Drawing.Point(171, 4);
            this.lblAge.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(25, 18);
            this.lblAge.TabIndex = 0;
            this.lblAge.Text = "Age";
            // 
            // AgeCalculatorUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAge);
            this.Controls.Add(this.deDate);
            this.Controls.Add(this.seAge);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AgeCalculatorUserControl";
            this.Size = new System.Drawing.Size(332, 28);
            ((System.ComponentModel.ISupportInitialize)(this.seAge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SpinEdit seAge;
        private DevExpress.XtraEditors.DateEdit deDate;
        private DevExpress.XtraEditors.LabelControl lblAge;
    }
}
