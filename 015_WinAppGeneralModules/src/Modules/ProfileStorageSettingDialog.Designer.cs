using System.Windows.Forms;
using WinApp.GeneralModules.Controls;

namespace WinApp.GeneralModules.Modules
{
    partial class ProfileStorageSettingDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucUserProfileStorage = new WinApp.GeneralModules.Controls.UserProfileStorageControl();

            this.SuspendLayout();

            // 
            // ucUserProfileStorage
            // 
            this.ucUserProfileStorage.Dock = DockStyle.Fill;
            this.ucUserProfileStorage.Location = new System.Drawing.Point(0, 0);
            this.ucUserProfileStorage.Name = "ucUserProfileStorage";
            this.ucUserProfileStorage.Size = new System.Drawing.Size(566, 123);
            this.ucUserProfileStorage.TabIndex = 1;

            // 
            // ProfileStorageSettingDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(566, 156);
            this.Controls.Add(this.ucUserProfileStorage);
            this.Name = "ProfileStorageSettingDialog";
            this.Text = "Profile Storage Setting";
            this.Controls.SetChildIndex(this.ucUserProfileStorage, 0);
            this.ResumeLayout(false);
        }
        #endregion

        private UserProfileStorageControl ucUserProfileStorage;
    }
}
