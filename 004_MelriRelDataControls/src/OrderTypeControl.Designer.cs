using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.Editors.Panels;

namespace MelriRel.DataControls
{
    partial class OrderTypeControl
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
            this.pnlOrderType = new WinApp.Editors.Panels.BasePanelControl();
            this.rdAll = new DevExpress.XtraEditors.CheckEdit();
            this.rdWritten = new DevExpress.XtraEditors.CheckEdit();
            this.rdPrinted = new DevExpress.XtraEditors.CheckEdit();
            this.rdElectronic = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrderType)).BeginInit();
            this.pnlOrderType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdWritten.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdPrinted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdElectronic.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOrderType
            // 
            this.pnlOrderType.Controls.Add(this.rdAll);
            this.pnlOrderType.Controls.Add(this.rdWritten);
            this.pnlOrderType.Controls.Add(this.rdPrinted);
            this.pnlOrderType.Controls.Add(this.rdElectronic);
            this.pnlOrderType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderType.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlOrderType.Name = "pnlOrderType";
            this.pnlOrderType.Size = new System.Drawing.Size(378, 36);
            this.pnlOrderType.TabIndex = 19;
            // 
            // rdAll
            // 
            this.rdAll.Location = new System.Drawing.Point(310, 4);
            this.rdAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdAll.Name = "rdAll";
            this.rdAll.Properties.Caption = "All";
            this.rdAll.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.CheckBox | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rdAll.Properties.RadioGroupIndex = 1;
            this.rdAll.Size = new System.Drawing.Size(63, 22);
            this.rdAll.TabIndex = 21;
            this.rdAll.TabStop = false;
            // 
            // rdWritten
            // 
            this.rdWritten.Location = new System.Drawing.Point(223, 4);
            this.rdWritten.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdWritten.Name = "rdWritten";
            this.rdWritten.Properties.Caption = "Written";
            this.rdWritten.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.CheckBox | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rdWritten.Properties.RadioGroupIndex = 1;
            this.rdWritten.Size = new System.Drawing.Size(86, 22);
            this.rdWritten.TabIndex = 20;
            this.rdWritten.TabStop = false;
            // 
            // rdPrinted
            // 
            this.rdPrinted.Location = new System.Drawing.Point(119, 4);
            this.rdPrinted.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdPrinted.Name = "rdPrinted";
            this.rdPrinted.Properties.Caption = "Printed";
            this.rdPrinted.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.CheckBox | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rdPrinted.Properties.RadioGroupIndex = 1;
            this.rdPrinted.Size = new System.Drawing.Size(79, 22);
            this.rdPrinted.TabIndex = 19;
            this.rdPrinted.TabStop = false;
            // 
            // rdElectronic
            // 
            this.rdElectronic.EditValue = true;
            this.rdElectronic.Location = new System.Drawing.Point(6, 4);
            this.rdElectronic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdElectronic.Name = "rdElectronic";
            this.rdElectronic.Properties.Caption = "Electronic";
            this.rdElectronic.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.CheckBox | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rdElectronic.Properties.RadioGroupIndex = 1;
            this.rdElectronic.Size = new System.Drawing.Size(107, 22);
            this.rdElectronic.TabIndex = 18;
            // 
            // OrderTypeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOrderType);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OrderTypeControl";
            this.Size = new System.Drawing.Size(378, 36);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrderType)).EndInit();
            this.pnlOrderType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdWritten.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdPrinted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdElectronic.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BasePanelControl pnlOrderType;
        public CheckEdit rdWritten;
        public CheckEdit rdPrinted;
        public CheckEdit rdElectronic;
        public CheckEdit rdAll;
    }
}
