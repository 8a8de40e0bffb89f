using DevExpress.XtraEditors;
using WinApp.Editors.Controls;

namespace WinApp.UpdateUtil
{
    public partial class AutoUpdateSettingDialog
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnValidate = new DevExpress.XtraEditors.SimpleButton();
            this.ppValidate = new WinApp.Editors.Controls.CenterProgressPanel();
            this.gbProxy = new System.Windows.Forms.GroupBox();
            this.ucProxy = new WinApp.UpdateUtil.Controls.ProxyControl();
            this.ucUpdateSetting = new WinApp.UpdateUtil.Controls.UpdateSettingControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            this.gbProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(179, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(98, 5);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(341, 5);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 325);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(260, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(421, 33);
            // 
            // btnValidate
            // 
            this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidate.Location = new System.Drawing.Point(98, 330);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 23);
            this.btnValidate.TabIndex = 2;
            this.btnValidate.Text = "Validate";
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // ppValidate
            // 
            this.ppValidate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ppValidate.Appearance.Options.UseBackColor = true;
            this.ppValidate.Description = "Validating ...";
            this.ppValidate.Location = new System.Drawing.Point(122, 160);
            this.ppValidate.Name = "ppValidate";
            this.ppValidate.Size = new System.Drawing.Size(148, 66);
            this.ppValidate.TabIndex = 12;
            this.ppValidate.TabStop = false;
            // 
            // gbProxy
            // 
            this.gbProxy.Controls.Add(this.ucProxy);
            this.gbProxy.Location = new System.Drawing.Point(5, 151);
            this.gbProxy.Name = "gbProxy";
            this.gbProxy.Size = new System.Drawing.Size(412, 169);
            this.gbProxy.TabIndex = 1;
            this.gbProxy.TabStop = false;
            this.gbProxy.Text = "Proxy";
            // 
            // ucProxy
            // 
            this.ucProxy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucProxy.Location = new System.Drawing.Point(3, 17);
            this.ucProxy.Name = "ucProxy";
            this.ucProxy.Size = new System.Drawing.Size(406, 149);
            this.ucProxy.TabIndex = 0;
            // 
            // ucUpdateSetting
            // 
            this.ucUpdateSetting.Location = new System.Drawing.Point(8, 5);
            this.ucUpdateSetting.Name = "ucUpdateSetting";
            this.ucUpdateSetting.Size = new System.Drawing.Size(401, 140);
            this.ucUpdateSetting.TabIndex = 0;
            // 
            // AutoUpdateSettingDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 358);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.ppValidate);
            this.Controls.Add(this.gbProxy);
            this.Controls.Add(this.ucUpdateSetting);
            this.Name = "AutoUpdateSettingDialog";
            this.Text = "Update Setting";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.ucUpdateSetting, 0);
            this.Controls.SetChildIndex(this.gbProxy, 0);
            this.Controls.SetChildIndex(this.ppValidate, 0);
            this.Controls.SetChildIndex(this.btnValidate, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.gbProxy.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
