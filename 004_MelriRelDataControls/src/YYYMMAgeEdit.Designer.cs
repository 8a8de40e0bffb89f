namespace MelriRel.DataControls
{
    
    public partial class YYYMMAgeEdit : AnyControlEditBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.lblYears = new DevExpress.XtraEditors.LabelControl();
            this.txtYears = new WinApp.Editors.Controls.IntTextEdit();
            this.txtMonths = new WinApp.Editors.Controls.IntTextEdit();
            this.lblMonths = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtYears.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonths.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblYears
            // 
            this.lblYears.Location = new System.Drawing.Point(6, 4);
            this.lblYears.Name = "lblYears";
            this.lblYears.Size = new System.Drawing.Size(27, 13);
            this.lblYears.TabIndex = 0;
            this.lblYears.Text = "Years";
            // 
            // txtYears
            // 
            this.txtYears.Location = new System.Drawing.Point(41, 0);
            this.txtYears.Name = "txtYears";
            this.txtYears.Properties.Mask.EditMask = "###";
            this.txtYears.Properties.MaxLength = 3;
            this.txtYears.Size = new System.Drawing.Size(28, 20);
            this.txtYears.TabIndex = 1;
            this.txtYears.EditValueChanged += new System.EventHandler(this.txtYears_EditValueChanged);
            // 
            // txtMonths
            // 
            this.txtMonths.Location = new System.Drawing.Point(115, 0);
            this.txtMonths.Name = "txtMonths";
            this.txtMonths.Properties.Mask.EditMask = "##";
            this.txtMonths.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtMonths.Properties.MaxLength = 2;
            this.txtMonths.Size = new System.Drawing.Size(24, 20);
            this.txtMonths.TabIndex = 2;
            this.txtMonths.EditValueChanged += new System.EventHandler(this.txtMonths_EditValueChanged);
            // 
            // lblMonths
            // 
            this.lblMonths.Location = new System.Drawing.Point(76, 4);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(35, 13);
            this.lblMonths.TabIndex = 3;
            this.lblMonths.Text = "Months";
            // 
            // YYYMMAgeEdit
            // 
            this.Controls.Add(this.lblMonths);
            this.Controls.Add(this.txtMonths);
            this.Controls.Add(this.txtYears);
            this.Controls.Add(this.lblYears);
            this.Name = "YYYMMAgeEdit";
            this.Size = new System.Drawing.Size(141, 20);
            ((System.ComponentModel.ISupportInitialize)(this.txtYears.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMonths.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblYears;
        private WinApp.Editors.Controls.IntTextEdit txtYears;
        private WinApp.Editors.Controls.IntTextEdit txtMonths;
        private DevExpress.XtraEditors.LabelControl lblMonths;
    }
}
