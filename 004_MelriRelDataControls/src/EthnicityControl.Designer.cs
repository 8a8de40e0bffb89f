namespace MelriRel.DataControls
{
    partial class EthnicityControl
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
            this.rdNonHispanic = new DevExpress.XtraEditors.CheckEdit();
            this.rdEthnicityDeclined = new DevExpress.XtraEditors.CheckEdit();
            this.rdHispanic = new DevExpress.XtraEditors.CheckEdit();
            this.rdUnknown = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.rdNonHispanic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdEthnicityDeclined.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdHispanic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdUnknown.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rdNonHispanic
            // 
            this.rdNonHispanic.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdNonHispanic.Location = new System.Drawing.Point(75, 0);
            this.rdNonHispanic.Name = "rdNonHispanic";
            this.rdNonHispanic.Properties.Caption = "Non-Hispanic      ";
            this.rdNonHispanic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdNonHispanic.Properties.RadioGroupIndex = 0;
            this.rdNonHispanic.Size = new System.Drawing.Size(94, 19);
            this.rdNonHispanic.TabIndex = 16;
            this.rdNonHispanic.TabStop = false;
            // 
            // rdEthnicityDeclined
            // 
            this.rdEthnicityDeclined.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdEthnicityDeclined.Location = new System.Drawing.Point(169, 0);
            this.rdEthnicityDeclined.Name = "rdEthnicityDeclined";
            this.rdEthnicityDeclined.Properties.Caption = "Declined";
            this.rdEthnicityDeclined.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdEthnicityDeclined.Properties.RadioGroupIndex = 0;
            this.rdEthnicityDeclined.Size = new System.Drawing.Size(72, 19);
            this.rdEthnicityDeclined.TabIndex = 15;
            this.rdEthnicityDeclined.TabStop = false;
            // 
            // rdHispanic
            // 
            this.rdHispanic.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdHispanic.Location = new System.Drawing.Point(0, 0);
            this.rdHispanic.Name = "rdHispanic";
            this.rdHispanic.Properties.Caption = "Hispanic";
            this.rdHispanic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdHispanic.Properties.RadioGroupIndex = 0;
            this.rdHispanic.Size = new System.Drawing.Size(75, 19);
            this.rdHispanic.TabIndex = 14;
            this.rdHispanic.TabStop = false;
            // 
            // rdUnknown
            // 
            this.rdUnknown.Dock = System.Windows.Forms.DockStyle.Left;
            this.rdUnknown.Location = new System.Drawing.Point(241, 0);
            this.rdUnknown.Name = "rdUnknown";
            this.rdUnknown.Properties.Caption = "Unknown";
            this.rdUnknown.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdUnknown.Properties.RadioGroupIndex = 0;
            this.rdUnknown.Size = new System.Drawing.Size(69, 19);
            this.rdUnknown.TabIndex = 17;
            this.rdUnknown.TabStop = false;
            // 
            // EthnicityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdUnknown);
            this.Controls.Add(this.rdEthnicityDeclined);
            this.Controls.Add(this.rdNonHispanic);
            this.Controls.Add(this.rdHispanic);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "EthnicityControl";
            this.Size = new System.Drawing.Size(314, 22);
            ((System.ComponentModel.ISupportInitialize)(this.rdNonHispanic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdEthnicityDeclined.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdHispanic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdUnknown.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit rdNonHispanic;
        private DevExpress.XtraEditors.CheckEdit rdEthnicityDeclined;
        private DevExpress.XtraEditors.CheckEdit rdHispanic;
        private DevExpress.XtraEditors.CheckEdit rdUnknown;
    }
}
