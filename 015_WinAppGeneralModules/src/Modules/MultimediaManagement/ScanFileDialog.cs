/*
 * Scans one image, previews it, and saves it as a JPEG into the storage folder of a
 * MultimediaCredential. DoLoadData runs the scan and fills in a default name. DoSave normalizes
 * the entered name, writes the file, and fills the public properties. Callers read these
 * properties after a successful save.
 */
namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    using DataAccess.BizEntities;
    using DataControls;
    using DevExpress.XtraEditors;
    using System;
    using System.Windows.Forms;
    using WinApp.DataHelpers;
    using WinApp.Editors;
    using WinApp.Editors.Forms;
    using WinApp.UICommon;

    public sealed class ScanFileDialog : OKCancelDialog
    {
        private static readonly string Default_File_Name = "NoName.jpg";
        private static readonly string Default_File_Ext = ".jpg";
        /// <summary>
        /// Static field, so each newly constructed dialog replaces the credential for every
        /// instance.
        /// </summary>
        private static MultimediaCredential _folderToSave;
        private readonly ImageScanner _imageScanner;
        private System.ComponentModel.IContainer components = null;
        private LabelControl lblCategory;
        private LabelControl lblFileName;
        private MultimediaCategoryLookUpEdit lkpCategory;
        private PictureEdit peScannedFile;
        private TextEdit txtFileName;

        public string SafeFileName { get; private set; }

        public string NameInDisk { get; private set; }

        public string FullPathFileName { get; private set; }

        public string Suffix { get; private set; }

        public int? CategoryID { get; private set; }

        private ScanFileDialog(MultimediaCredential folderFullPathToSave)
        {
            this.InitializeComponent();
            _folderToSave = folderFullPathToSave;
            this._imageScanner = new ImageScanner(this);
        }

        public static ScanFileDialog CreateScanFileDialog(MultimediaCredential folderFullPathToSave)
        {
            return new ScanFileDialog(folderFullPathToSave);
        }

        protected override void DoLoadData()
        {
            Messager.ShowOk(this, "It may take several minutes to load the scanned file; please be patient.");
            // When TryScan returns false, the dialog closes without loading an image.
            if (!this._imageScanner.TryScan())
            {
                this.Close();
                return;
            }

            this.peScannedFile.Image = this._imageScanner.Scan();
            this.txtFileName.Text = Default_File_Name;
        }

        protected override OperationResult DoSave(object data = null)
        {
            // Without a scanned image, nothing is written and the save fails.
            if (this.peScannedFile.Image == null)
            {
                return OperationResult.Fail;
            }

            string input = this.txtFileName.Text;
            // A blank name becomes NoName.jpg. Forward slashes become backslashes, so either
            // separator triggers the path error below.
            input = StringHelper.IsBlank(input) ? Default_File_Name : input.Trim();
            input = input.Replace('/', '\\');
            if (input.IndexOf('\\') > -1)
            {
                Messager.ShowError(this, "Please do not include path in the name.");
                return OperationResult.Failed_with_known_error_message;
            }

            // Names shorter than four characters always get .jpg appended, for example "ab"
            // becomes "ab.jpg".
            if (input.Length < Default_File_Ext.Length)
            {
                input += Default_File_Ext;
            }
            else
            {
                // The check is case-insensitive and matches anywhere in the name. "scan" becomes
                // "scan.jpg", but "Photo.JPG.bak" stays as it is.
                if (input.ToUpper().IndexOf(Default_File_Ext.ToUpper(), StringComparison.Ordinal) == -1)
                {
                    input += Default_File_Ext;
                }
            }

            // The normalized name is shown back in the text box.
            this.txtFileName.Text = input;
            var internalFileName = TimestampFileName.GenerateFileName(input);
            var originalFolder = _folderToSave.Folder;
            try
            {
                // The shared credential's Folder is set to the full file path for the write, which
                // then becomes FullPathFileName; the folder is restored afterwards.
                _folderToSave.Folder = originalFolder + "\\" + internalFileName;
                this._imageScanner.SaveFile(_folderToSave);
                this.FullPathFileName = _folderToSave.Folder;
            }
            catch (Exception ex)
            {
                Messager.ShowError(this, ex);
                return OperationResult.Failed_with_known_error_message;
            }
            finally
            {
                // Runs even when the save throws, so the shared credential never keeps pointing at
                // a file path.
                _folderToSave.Folder = originalFolder;
            }

            this.SafeFileName = input;
            this.NameInDisk = internalFileName;
            // Suffix is always JPG, whatever extension was typed.
            this.Suffix = "JPG";
            // CategoryID stays null when no category is chosen.
            if (this.lkpCategory.EditValue != null)
            {
                this.CategoryID = this.lkpCategory.EditValue.GetInt();
            }

            // The image and scanner are disposed only on success; the failure paths above leave
            // them in place.
            this.peScannedFile.Image.Dispose();
            this._imageScanner.Dispose();
            return OperationResult.Success;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.peScannedFile = new PictureEdit();
            this.lblFileName = new LabelControl();
            this.txtFileName = new TextEdit();
            this.lkpCategory = new MultimediaCategoryLookUpEdit();
            this.lblCategory = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.peScannedFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCategory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(311, 7);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(203, 7);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(527, 7);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 559);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(419, 7);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(633, 43);
            // 
            // peScannedFile
            // 
            this.peScannedFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.peScannedFile.Location = new System.Drawing.Point(0, -3);
            this.peScannedFile.Margin = new System.Windows.Forms.Padding(4);
            this.peScannedFile.Name = "peScannedFile";
            this.peScannedFile.Properties.ShowMenu = false;
            this.peScannedFile.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.peScannedFile.Size = new System.Drawing.Size(636, 488);
            this.peScannedFile.TabIndex = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileName.Location = new System.Drawing.Point(13, 497);
            this.lblFileName.Margin = new System.Windows.Forms.Padding(4);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(64, 18);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = "File Name";
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtFileName.Location = new System.Drawing.Point(83, 493);
            this.txtFileName.Margin = new System.Windows.Forms.Padding(4);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(281, 24);
            this.txtFileName.TabIndex = 2;
            this.txtFileName.ToolTip = "No need to enter the extension";
            // 
            // lkpCategory
            // 
            this.lkpCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lkpCategory.Location = new System.Drawing.Point(83, 527);
            this.lkpCategory.Margin = new System.Windows.Forms.Padding(4);
            this.lkpCategory.Name = "lkpCategory";
            this.lkpCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lkpCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lkpCategory.Properties.NullText = "";
            this.lkpCategory.Size = new System.Drawing.Size(281, 24);
            this.lkpCategory.TabIndex = 4;
            // 
            // lblCategory
            // 
            this.lblCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCategory.Location = new System.Drawing.Point(13, 531);
            this.lblCategory.Margin = new System.Windows.Forms.Padding(4);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(59, 18);
            this.lblCategory.TabIndex = 3;
            this.lblCategory.Text = "Category";
            // 
            // ScanFileDialog
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.ClientSize = new System.Drawing.Size(633, 602);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.lkpCategory);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.peScannedFile);
            this.Margin = new System.Windows.Forms.Padding(9);
            this.Name = "ScanFileDialog";
            this.Text = "Scan File";
            this.Controls.SetChildIndex(this.peScannedFile, 0);
            this.Controls.SetChildIndex(this.lblFileName, 0);
            this.Controls.SetChildIndex(this.txtFileName, 0);
            this.Controls.SetChildIndex(this.lkpCategory, 0);
            this.Controls.SetChildIndex(this.lblCategory, 0);
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.peScannedFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpCategory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
