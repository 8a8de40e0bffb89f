namespace WinApp.Editors.Controls
{
    partial class LoginNameControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PopupContainerEdit pceUser;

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
            this.pceUser = new DevExpress.XtraEditors.PopupContainerEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pceUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pceUser
            // 
            this.pceUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pceUser.Location = new System.Drawing.Point(0, 0);
            this.pceUser.Name = "pceUser";
            this.pceUser.Properties.PopupSizeable = false;
            this.pceUser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.pceUser.Size = new System.Drawing.Size(194, 20);
            this.pceUser.TabIndex = 1;
            this.pceUser.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.pceUser_EditValueChanging);
            // 
            // LoginNameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pceUser);
            this.Name = "LoginNameControl";
            ((System.ComponentModel.ISupportInitialize)(this.pceUser.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
