namespace PracticeDatabaseManage.UserControls
{
    partial class ELRATIAPictureControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ELRATIAPictureControl));
            this.peRight = new DevExpress.XtraEditors.PictureEdit();
            this.peLogo = new DevExpress.XtraEditors.PictureEdit();
            this.peLeft = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.peRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peLeft.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // peRight
            // 
            this.peRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.peRight.EditValue = PracticeDatabaseManage.Properties.Resources.Create_Practice_Right;
            this.peRight.Location = new System.Drawing.Point(342, 0);
            this.peRight.Name = "peRight";
            this.peRight.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peRight.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchImage;
            this.peRight.Size = new System.Drawing.Size(107, 108);
            this.peRight.TabIndex = 4;
            // 
            // peLogo
            // 
            this.peLogo.EditValue = ((object)(resources.GetObject("peLogo.EditValue")));
            this.peLogo.Location = new System.Drawing.Point(176, 0);
            this.peLogo.Name = "peLogo";
            this.peLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.peLogo.Size = new System.Drawing.Size(105, 105);
            this.peLogo.TabIndex = 5;
            // 
            // peLeft
            // 
            this.peLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.peLeft.EditValue = PracticeDatabaseManage.Properties.Resources.Create_Practice_Left;
            this.peLeft.Location = new System.Drawing.Point(0, 0);
            this.peLeft.Name = "peLeft";
            this.peLeft.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peLeft.Properties.ReadOnly = true;
            this.peLeft.Properties.ShowMenu = false;
            this.peLeft.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.StretchImage;
            this.peLeft.Size = new System.Drawing.Size(112, 108);
            this.peLeft.TabIndex = 3;
            // 
            // ELRATIAPictureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.peLogo);
            this.Controls.Add(this.peRight);
            this.Controls.Add(this.peLeft);
            this.Name = "ELRATIAPictureControl";
            this.Size = new System.Drawing.Size(449, 108);
            ((System.ComponentModel.ISupportInitialize)(this.peRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peLeft.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit peLogo;
        private DevExpress.XtraEditors.PictureEdit peRight;
        private DevExpress.XtraEditors.PictureEdit peLeft;
    }
}
