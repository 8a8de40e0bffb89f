/*
 * Lets the user pick a multimedia file, either by browsing for an existing file or by scanning
 * one, and exposes its full path in FileNameWithPath. Two radio check edits switch modes, enabling
 * only the matching box and button. Browse and scan store the path when it is chosen, validation
 * replaces it with the trimmed text of the active box, and cancel clears it to null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.Editors;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.Editors.Panels;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    /// <summary>
    /// Open file into musimedia without library
    /// </summary>
    public sealed partial class MultimediaBrowserWithoutLibraryDialog : OKCancelDialog 
    {
        /// <summary>
        /// The new filename with full path if import or scan
        /// </summary>
        public string FileNameWithPath { get; private set; }

        /// <summary>
        /// Created in the constructor and passed to the scanner; the public setter lets a caller
        /// replace it before a scan.
        /// </summary>
        public MultimediaCredential MultimediaCredential { get; set; }

        public MultimediaBrowserWithoutLibraryDialog()
        {
            InitializeComponent();
            chkImport.Checked = true;
            // The direct call with chkImport as sender makes the dialog start with the import pair
            // enabled and the scan pair disabled.
            chkMultimediaSourceType_CheckedChanged(chkImport, null);
            MultimediaCredential = MultimediaCredential.CreateInstance(new GMDataContextWrapper(new GMDataContext()));
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Only an OK result changes the path, so cancelling the file dialog keeps any earlier
            // choice.
            if (DialogResult.OK == this.openFileDialog.ShowDialog())
            {
                this.FileNameWithPath = this.openFileDialog.FileName;
                txtImportFile.Text = this.FileNameWithPath;
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            this.FileNameWithPath = MultimediaScanner.ShowScanDialog(this, MultimediaCredential);
            // The box shows the full path returned by the scanner, as its validation checks that
            // the file exists.
            txtScanFile.Text = this.FileNameWithPath;
        }

        private void chkMultimediaSourceType_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            // Both check edits share radio group 0, so the one being unchecked returns here
            // without change; a null sender falls through to scan mode.
            if (checkEdit == null || checkEdit.Checked)
            {
                if (checkEdit == chkImport)
                {
                    SetControlEnablity(true, false);
                }
                else
                {
                    SetControlEnablity(false, true);
                }
            }
        }

        private void SetControlEnablity(bool isImport, bool isScanner)
        {
            //import
            txtImportFile.Enabled = isImport;
            btnBrowse.Enabled = isImport;
            
            //Scanner
            txtScanFile.Enabled = isScanner;
            btnScan.Enabled = isScanner;
        }

        protected override void HandleCancelClick() 
        {
            // A cancelled dialog yields null, not a path picked earlier.
            this.FileNameWithPath = null;
            base.HandleCancelClick();
        }
        protected override bool DoValidation(out string errorText) 
        {
            errorText = null;
            if (chkImport.Checked)
            {
                if (!this.txtImportFile.DoValidation(out errorText))
                {
                    return false;
                }
                // The trimmed box text overrides the path stored by Browse, so a hand-typed path
                // wins.
                this.FileNameWithPath = this.txtImportFile.Text.Trim();
            }
            else
            {
                if (!this.txtScanFile.DoValidation(out errorText))
                {
                    return false;
                }
                // In scan mode FileNameWithPath is the trimmed box text, the full path set in
                // btnScan_Click.
                this.FileNameWithPath = txtScanFile.Text.Trim();
            }
            return true;
        }
        
        protected override OperationResult DoSave(object data = null)
        {
            // Nothing is written here; the dialog's outcome is the path set during validation.
            return OperationResult.Success;
        }
    }
}
