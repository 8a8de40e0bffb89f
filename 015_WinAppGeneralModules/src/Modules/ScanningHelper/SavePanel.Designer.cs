namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    partial class SavePanel
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkMultiPage = new System.Windows.Forms.CheckBox();
            this.lbFileName = new System.Windows.Forms.Label();
            this.lbCategory = new System.Windows.Forms.Label();
            this.rdoPDF = new WinApp.GeneralModules.Modules.ScanningHelper.PDFRadioButton();
            this.txtSaveFileName = new System.Windows.Forms.TextBox();
            this.rdoJPG = new WinApp.GeneralModules.Modules.ScanningHelper.JPGRadioButton();
            this.rdoTIFF = new WinApp.GeneralModules.Modules.ScanningHelper.TIFFRadioButton();
            this.picboxSave = new System.Windows.Forms.PictureBox();
            this.rdoPNG = new WinApp.GeneralModules.Modules.ScanningHelper.PNGRadioButton();
            this.lbSaveImageType = new System.Windows.Forms.Label();
            this.lkCategory = new WinApp.GeneralModules.DataControls.MultimediaCategoryLookUpEdit();
            this.rdoBMP = new WinApp.GeneralModules.Modules.ScanningHelper.BMPRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.picboxSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkCategory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkMultiPage
            // 
            this.chkMultiPage.AutoSize = true;
            this.chkMultiPage.Location = new System.Drawing.Point(20, 130);
            this.chkMultiPage.Name = "chkMultiPage";
            this.chkMultiPage.Size = new System.Drawing.Size(76, 17);
            this.chkMultiPage.TabIndex = 71;
            this.chkMultiPage.Text = "Multi-Page";
            this.chkMultiPage.UseVisualStyleBackColor = false;
            this.chkMultiPage.Visible = false;
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new System.Drawing.Point(14, 14);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(53, 13);
            this.lbFileName.TabIndex = 62;
            this.lbFileName.Text = "File Name";
            // 
            // lbCategory
            // 
            this.lbCategory.AutoSize = true;
            this.lbCategory.Location = new System.Drawing.Point(14, 42);
            this.lbCategory.Name = "lbCategory";
            this.lbCategory.Size = new System.Drawing.Size(52, 13);
            this.lbCategory.TabIndex = 62;
            this.lbCategory.Text = "Category";
            // 
            // rdoPDF
            // 
            this.rdoPDF.AutoSize = true;
            this.rdoPDF.Location = new System.Drawing.Point(93, 105);
            this.rdoPDF.Name = "rdoPDF";
            this.rdoPDF.Size = new System.Drawing.Size(44, 17);
            this.rdoPDF.TabIndex = 67;
            this.rdoPDF.Text = "PDF";
            this.rdoPDF.UseVisualStyleBackColor = false;
            this.rdoPDF.CheckedChanged += new System.EventHandler(this.rdoPDFTIFF_CheckedChanged);
            // 
            // txtSaveFileName
            // 
            this.txtSaveFileName.Location = new System.Drawing.Point(73, 12);
            this.txtSaveFileName.Name = "txtSaveFileName";
            this.txtSaveFileName.Size = new System.Drawing.Size(128, 21);
            this.txtSaveFileName.TabIndex = 0;
            this.txtSaveFileName.Text = "noname";
            // 
            // rdoJPG
            // 
            this.rdoJPG.AutoSize = true;
            this.rdoJPG.Location = new System.Drawing.Point(19, 88);
            this.rdoJPG.Name = "rdoJPG";
            this.rdoJPG.Size = new System.Drawing.Size(43, 17);
            this.rdoJPG.TabIndex = 65;
            this.rdoJPG.Text = "JPG";
            this.rdoJPG.UseVisualStyleBackColor = false;
            this.rdoJPG.CheckedChanged += new System.EventHandler(this.rdoJPGPNG_CheckedChanged);
            // 
            // rdoTIFF
            // 
            this.rdoTIFF.AutoSize = true;
            this.rdoTIFF.Location = new System.Drawing.Point(19, 105);
            this.rdoTIFF.Name = "rdoTIFF";
            this.rdoTIFF.Size = new System.Drawing.Size(47, 17);
            this.rdoTIFF.TabIndex = 68;
            this.rdoTIFF.Text = "TIFF";
            this.rdoTIFF.UseVisualStyleBackColor = false;
            this.rdoTIFF.CheckedChanged += new System.EventHandler(this.rdoPDFTIFF_CheckedChanged);
            // 
            // picboxSave
            // 
            this.picboxSave.Image = global::WinApp.GeneralModules.Properties.Resources.picboxSave_Disabled;
            this.picboxSave.Location = new System.Drawing.Point(25, 149);
            this.picboxSave.Name = "picboxSave";
            this.picboxSave.Size = new System.Drawing.Size(180, 38);
            this.picboxSave.TabIndex = 60;
            this.picboxSave.TabStop = false;
            this.picboxSave.Tag = "Save Image";
            // 
            // rdoPNG
            // 
            this.rdoPNG.AutoSize = true;
            this.rdoPNG.Location = new System.Drawing.Point(154, 88);
            this.rdoPNG.Name = "rdoPNG";
            this.rdoPNG.Size = new System.Drawing.Size(45, 17);
            this.rdoPNG.TabIndex = 69;
            this.rdoPNG.Text = "PNG";
            this.rdoPNG.UseVisualStyleBackColor = false;
            this.rdoPNG.CheckedChanged += new System.EventHandler(this.rdoJPGPNG_CheckedChanged);
            // 
            // lbSaveImageType
            // 
            this.lbSaveImageType.AutoSize = true;
            this.lbSaveImageType.Location = new System.Drawing.Point(14, 69);
            this.lbSaveImageType.Name = "lbSaveImageType";
            this.lbSaveImageType.Size = new System.Drawing.Size(58, 13);
            this.lbSaveImageType.TabIndex = 72;
            this.lbSaveImageType.Text = "Save Type";
            // 
            // lkCategory
            // 
            this.lkCategory.HasChanges = false;
            this.lkCategory.Location = new System.Drawing.Point(73, 42);
            this.lkCategory.Name = "lkCategory";
            this.lkCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkCategory.Properties.Appearance.Options.UseFont = true;
            this.lkCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.lkCategory.Properties.NullText = "";
            this.lkCategory.Size = new System.Drawing.Size(128, 20);
            this.lkCategory.TabIndex = 71;
            // 
            // rdoBMP
            // 
            this.rdoBMP.AutoSize = true;
            this.rdoBMP.Location = new System.Drawing.Point(93, 88);
            this.rdoBMP.Name = "rdoBMP";
            this.rdoBMP.Size = new System.Drawing.Size(45, 17);
            this.rdoBMP.TabIndex = 70;
            this.rdoBMP.Text = "BMP";
            this.rdoBMP.UseVisualStyleBackColor = false;
            this.rdoBMP.CheckedChanged += new System.EventHandler(this.rdoJPGPNG_CheckedChanged);
            // 
            // SavePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbFileName);
            this.Controls.Add(this.lbCategory);
            this.Controls.Add(this.rdoPDF);
            this.Controls.Add(this.txtSaveFileName);
            this.Controls.Add(this.rdoJPG);
            this.Controls.Add(this.rdoTIFF);
            this.Controls.Add(this.picboxSave);
            this.Controls.Add(this.rdoPNG);
            this.Controls.Add(this.lbSaveImageType);
            this.Controls.Add(this.lkCategory);
            this.Controls.Add(this.rdoBMP);
            this.Controls.Add(this.chkMultiPage);
            this.Name = "SavePanel";
            this.Size = new System.Drawing.Size(213, 196);
            ((System.ComponentModel.ISupportInitialize)(this.picboxSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkCategory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkMultiPage;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.Label lbCategory;
        private PDFRadioButton rdoPDF;
        private System.Windows.Forms.TextBox txtSaveFileName;
        private JPGRadioButton rdoJPG;
        private TIFFRadioButton rdoTIFF;
        private System.Windows.Forms.PictureBox picboxSave;
        private PNGRadioButton rdoPNG;
        private System.Windows.Forms.Label lbSaveImageType;
        private DataControls.MultimediaCategoryLookUpEdit lkCategory;
        private BMPRadioButton rdoBMP;
    }
}
