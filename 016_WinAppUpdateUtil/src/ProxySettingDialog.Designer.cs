using DevExpress.XtraEditors;
using WinApp.Editors.Controls;

namespace WinApp.UpdateUtil
{
    public partial class ProxySettingDialog
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UpdateUtil.Controls.ProxyControl ucProxy;
        private SimpleButton btnValidate;
        private CenterProgressPanel ppValidate;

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
            this.ucProxy = new WinApp.UpdateUtil.Controls.ProxyControl();
            this.btnValidate = new DevExpress.XtraEditors.SimpleButton();
            this.ppValidate = new WinApp.Editors.Controls.CenterProgressPanel();
            this.SuspendLayout();
            // 
            // ucProxy
            // 
            this.ucProxy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucProxy.Location = new System.Drawing.Point(0, 0);
            this.ucProxy.Name = "ucProxy";
            this.ucProxy.Size = new System.Drawing.Size(392, 198);
            this.ucProxy.TabIndex = 20;
            // 
            // btnValidate
            // 
            this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidate.Location = new System.Drawing.Point(69, 170);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 23);
            this.btnValidate.TabIndex = 21;
            this.btnValidate.Text = "Validate";
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // ppValidate
            // 
            this.ppValidate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ppValidate.Appearance.Options.UseBackColor = true;
            this.ppValidate.Description = "Validating ...";
            this.ppValidate.Location = new System.Drawing.Point(100, 51);
            this.ppValidate.Name = "ppValidate";
            this.ppValidate.Size = new System.Drawing.Size(148, 66);
            this.ppValidate.TabIndex = 22;
            // 
            // ProxySettingDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 198);
            this.Controls.Add(this.ppValidate);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.ucProxy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProxySettingDialog";
            this.Text = "Proxy";
            this.Controls.SetChildIndex(this.ucProxy, 0);
            this.Controls.SetChildIndex(this.btnValidate, 0);
            this.Controls.SetChildIndex(this.ppValidate, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
