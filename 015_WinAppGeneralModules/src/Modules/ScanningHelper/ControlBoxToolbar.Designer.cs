namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    partial class ControlBoxToolbar
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbMoveBar = new System.Windows.Forms.Label();
            this.picboxMin = new System.Windows.Forms.PictureBox();
            this.picboxClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picboxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMoveBar
            // 
            this.lbMoveBar.BackColor = System.Drawing.Color.Transparent;
            this.lbMoveBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbMoveBar.Location = new System.Drawing.Point(0, 0);
            this.lbMoveBar.Name = "lbMoveBar";
            this.lbMoveBar.Size = new System.Drawing.Size(762, 30);
            this.lbMoveBar.TabIndex = 18;
            this.lbMoveBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbMoveBar_MouseDown);
            this.lbMoveBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbMoveBar_MouseMove);
            // 
            // picboxMin
            // 
            this.picboxMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picboxMin.Image = global::WinApp.GeneralModules.Properties.Resources.picboxMin_Leave;
            this.picboxMin.Location = new System.Drawing.Point(720, 9);
            this.picboxMin.Name = "picboxMin";
            this.picboxMin.Size = new System.Drawing.Size(17, 17);
            this.picboxMin.TabIndex = 73;
            this.picboxMin.TabStop = false;
            this.picboxMin.Visible = false;
            this.picboxMin.Click += new System.EventHandler(this.picboxMin_Click);
            // 
            // picboxClose
            // 
            this.picboxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picboxClose.Image = global::WinApp.GeneralModules.Properties.Resources.picboxClose_Leave;
            this.picboxClose.Location = new System.Drawing.Point(741, 9);
            this.picboxClose.Name = "picboxClose";
            this.picboxClose.Size = new System.Drawing.Size(17, 17);
            this.picboxClose.TabIndex = 74;
            this.picboxClose.TabStop = false;
            this.picboxClose.Click += new System.EventHandler(this.picboxClose_Click);
            // 
            // ControlBoxToolbar
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picboxClose);
            this.Controls.Add(this.picboxMin);
            this.Controls.Add(this.lbMoveBar);
            this.Name = "ControlBoxToolbar";
            this.Size = new System.Drawing.Size(762, 30);
            ((System.ComponentModel.ISupportInitialize)(this.picboxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbMoveBar;
        private System.Windows.Forms.PictureBox picboxMin;
        private System.Windows.Forms.PictureBox picboxClose;
    }
}
