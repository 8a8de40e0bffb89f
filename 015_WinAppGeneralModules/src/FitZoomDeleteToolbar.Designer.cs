namespace WinApp.GeneralModules
{
    partial class FitZoomDeleteToolbar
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FitZoomDeleteToolbar));
            this.picboxZoomOut = new System.Windows.Forms.PictureBox();
            this.picboxResample = new System.Windows.Forms.PictureBox();
            this.picboxZoomIn = new System.Windows.Forms.PictureBox();
            this.picboxZoom = new System.Windows.Forms.PictureBox();
            this.lblZoom = new System.Windows.Forms.Label();
            this.lblFitScale = new System.Windows.Forms.Label();
            this.picboxFit = new System.Windows.Forms.PictureBox();
            this.picboxOriginalSize = new System.Windows.Forms.PictureBox();
            this.lblDelete = new System.Windows.Forms.Label();
            this.picboxDeleteAll = new System.Windows.Forms.PictureBox();
            this.picboxDelete = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picboxZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxResample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxFit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxOriginalSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDeleteAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // picboxZoomOut
            // 
            this.picboxZoomOut.Image = global::WinApp.GeneralModules.Properties.Resources.picboxZoomOut_Leave;
            this.picboxZoomOut.Location = new System.Drawing.Point(60, 139);
            this.picboxZoomOut.Name = "picboxZoomOut";
            this.picboxZoomOut.Size = new System.Drawing.Size(61, 36);
            this.picboxZoomOut.TabIndex = 34;
            this.picboxZoomOut.TabStop = false;
            this.picboxZoomOut.Tag = "Zoom Out";
            this.picboxZoomOut.Click += new System.EventHandler(this.picboxZoomOut_Click);
            // 
            // picboxResample
            // 
            this.picboxResample.Image = global::WinApp.GeneralModules.Properties.Resources.picboxResample_Leave;
            this.picboxResample.InitialImage = ((System.Drawing.Image)(resources.GetObject("picboxResample.InitialImage")));
            this.picboxResample.Location = new System.Drawing.Point(60, 96);
            this.picboxResample.Name = "picboxResample";
            this.picboxResample.Size = new System.Drawing.Size(61, 36);
            this.picboxResample.TabIndex = 33;
            this.picboxResample.TabStop = false;
            this.picboxResample.Tag = "Resample Image";
            this.picboxResample.Click += new System.EventHandler(this.picboxResample_Click);
            // 
            // picboxZoomIn
            // 
            this.picboxZoomIn.Image = global::WinApp.GeneralModules.Properties.Resources.picboxZoomIn_Leave;
            this.picboxZoomIn.Location = new System.Drawing.Point(0, 139);
            this.picboxZoomIn.Name = "picboxZoomIn";
            this.picboxZoomIn.Size = new System.Drawing.Size(61, 36);
            this.picboxZoomIn.TabIndex = 32;
            this.picboxZoomIn.TabStop = false;
            this.picboxZoomIn.Tag = "Zoom In";
            this.picboxZoomIn.Click += new System.EventHandler(this.picboxZoomIn_Click);
            // 
            // picboxZoom
            // 
            this.picboxZoom.Image = global::WinApp.GeneralModules.Properties.Resources.picboxZoom_Leave;
            this.picboxZoom.Location = new System.Drawing.Point(0, 96);
            this.picboxZoom.Name = "picboxZoom";
            this.picboxZoom.Size = new System.Drawing.Size(61, 36);
            this.picboxZoom.TabIndex = 31;
            this.picboxZoom.TabStop = false;
            this.picboxZoom.Tag = "Zoom Detail";
            this.picboxZoom.Click += new System.EventHandler(this.picboxZoom_Click);
            // 
            // lblZoom
            // 
            this.lblZoom.AutoSize = true;
            this.lblZoom.Location = new System.Drawing.Point(2, 72);
            this.lblZoom.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(77, 13);
            this.lblZoom.TabIndex = 30;
            this.lblZoom.Text = "Zoom && Resize";
            // 
            // lblFitScale
            // 
            this.lblFitScale.AutoSize = true;
            this.lblFitScale.Location = new System.Drawing.Point(2, 2);
            this.lblFitScale.Name = "lblFitScale";
            this.lblFitScale.Size = new System.Drawing.Size(57, 13);
            this.lblFitScale.TabIndex = 86;
            this.lblFitScale.Text = "Fit && Scale";
            // 
            // picboxFit
            // 
            this.picboxFit.Image = global::WinApp.GeneralModules.Properties.Resources.picboxFit_Leave;
            this.picboxFit.Location = new System.Drawing.Point(0, 26);
            this.picboxFit.Name = "picboxFit";
            this.picboxFit.Size = new System.Drawing.Size(61, 36);
            this.picboxFit.TabIndex = 88;
            this.picboxFit.TabStop = false;
            this.picboxFit.Tag = "Fit Window Size";
            this.picboxFit.Click += new System.EventHandler(this.picboxFit_Click);
            // 
            // picboxOriginalSize
            // 
            this.picboxOriginalSize.Image = global::WinApp.GeneralModules.Properties.Resources.picboxOriginalSize_Leave;
            this.picboxOriginalSize.Location = new System.Drawing.Point(61, 26);
            this.picboxOriginalSize.Name = "picboxOriginalSize";
            this.picboxOriginalSize.Size = new System.Drawing.Size(61, 36);
            this.picboxOriginalSize.TabIndex = 87;
            this.picboxOriginalSize.TabStop = false;
            this.picboxOriginalSize.Tag = "Original Size";
            this.picboxOriginalSize.Click += new System.EventHandler(this.picboxOriginalSize_Click);
            // 
            // lblDelete
            // 
            this.lblDelete.AutoSize = true;
            this.lblDelete.Location = new System.Drawing.Point(0, 187);
            this.lblDelete.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(96, 13);
            this.lblDelete.TabIndex = 89;
            this.lblDelete.Text = "Delete && Delete All";
            // 
            // picboxDeleteAll
            // 
            this.picboxDeleteAll.Image = global::WinApp.GeneralModules.Properties.Resources.picboxDeleteAll_Leave;
            this.picboxDeleteAll.Location = new System.Drawing.Point(60, 211);
            this.picboxDeleteAll.Name = "picboxDeleteAll";
            this.picboxDeleteAll.Size = new System.Drawing.Size(61, 36);
            this.picboxDeleteAll.TabIndex = 91;
            this.picboxDeleteAll.TabStop = false;
            this.picboxDeleteAll.Tag = "Delete All";
            this.picboxDeleteAll.Click += new System.EventHandler(this.picboxDeleteAll_Click);
            // 
            // picboxDelete
            // 
            this.picboxDelete.Image = global::WinApp.GeneralModules.Properties.Resources.picboxDelete_Leave;
            this.picboxDelete.Location = new System.Drawing.Point(0, 211);
            this.picboxDelete.Name = "picboxDelete";
            this.picboxDelete.Size = new System.Drawing.Size(61, 36);
            this.picboxDelete.TabIndex = 90;
            this.picboxDelete.TabStop = false;
            this.picboxDelete.Tag = "Delete Current Image";
            this.picboxDelete.Click += new System.EventHandler(this.picboxDelete_Click);
            // 
            // FitZoomDeleteToolbar
            // 
            this.Controls.Add(this.lblDelete);
            this.Controls.Add(this.picboxDeleteAll);
            this.Controls.Add(this.picboxDelete);
            this.Controls.Add(this.picboxFit);
            this.Controls.Add(this.picboxOriginalSize);
            this.Controls.Add(this.lblFitScale);
            this.Controls.Add(this.lblZoom);
            this.Controls.Add(this.picboxZoomOut);
            this.Controls.Add(this.picboxResample);
            this.Controls.Add(this.picboxZoomIn);
            this.Controls.Add(this.picboxZoom);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FitZoomDeleteToolbar";
            this.Size = new System.Drawing.Size(122, 248);
            ((System.ComponentModel.ISupportInitialize)(this.picboxZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxResample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxFit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxOriginalSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDeleteAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDelete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picboxZoomOut;
        private System.Windows.Forms.PictureBox picboxResample;
        private System.Windows.Forms.PictureBox picboxZoomIn;
        private System.Windows.Forms.PictureBox picboxZoom;
        private System.Windows.Forms.Label lblZoom;
        private System.Windows.Forms.Label lblFitScale;
        private System.Windows.Forms.PictureBox picboxFit;
        private System.Windows.Forms.PictureBox picboxOriginalSize;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.PictureBox picboxDeleteAll;
        private System.Windows.Forms.PictureBox picboxDelete;
    }
}
