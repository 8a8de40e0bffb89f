/*
 * Collects a file name, multimedia category and image format for saving scans, and exposes the
 * save picture box's click as SaveClicked. The format is whichever FileTypeRadioButton is checked;
 * FileType is null when none is. Choosing PDF or TIFF checks and enables the multi-page box, while
 * JPG, PNG or BMP clears and disables it. That box is hidden by the designer, but IsMultiPage
 * still follows it. Initialize and PopulateSetting copy the choices to and from a ScanSetting.
 * Dovalidation checks the name, then the category, then the format.
 */
#region Using Directives

using System;
using System.IO;
using System.Windows.Forms;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

#endregion

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public partial class SavePanel : ToolbarBase
    {
        public event EventHandler SaveClicked { add { Save.Click += value; } remove { Save.Click -= value; } }

        public FileTypeRadioButton FileType => ControlExtensions.FirstOrDefault<FileTypeRadioButton>(this, x => x.Checked);

        public PictureBox Save => picboxSave;

        /// <summary>
        /// Reads the hidden checkbox, whose value is driven only by the format handlers.
        /// </summary>
        public bool IsMultiPage => chkMultiPage.Checked;

        #region Constructors
        public SavePanel()
        {
            InitializeComponent();

            picboxSave.MouseDown += new System.Windows.Forms.MouseEventHandler(picbox_MouseDown);
            picboxSave.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxSave.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxSave.MouseUp += new System.Windows.Forms.MouseEventHandler(picbox_MouseUp);

            // Checking JPG here fires rdoJPGPNG_CheckedChanged, so the panel starts with
            // multi-page cleared and disabled.
            rdoJPG.Checked = true;
            DisableControl(picboxSave);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Shared by PDF and TIFF. It acts only for the button that became checked, because the
        /// button being unchecked also raises CheckedChanged.
        /// </summary>
        private void rdoPDFTIFF_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true)
            {
                chkMultiPage.Enabled = true;
                chkMultiPage.Checked = true;
            }
        }

        /// <summary>
        /// Despite its name, this handler is also wired to BMP.
        /// </summary>
        private void rdoJPGPNG_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked == true)
            {
                chkMultiPage.Enabled = false;
                chkMultiPage.Checked = false;
            }
        }
        #endregion

        #region Methods
        public void Initialize(ScanSetting setting)
        {
            // Setting a radio button true unchecks its siblings, so if several flags are true the
            // last one in this order wins: PDF, TIFF, BMP, PNG, JPG. For example, PDF and JPG both
            // true leaves JPG checked.
            rdoPDF.Checked = setting.PDF;
            rdoTIFF.Checked = setting.TIFF;
            rdoBMP.Checked = setting.BMP;
            rdoPNG.Checked = setting.PNG;
            rdoJPG.Checked = setting.JPG;
            // When every flag is false, the assignment to rdoJPG unchecks the JPG button the
            // constructor checked, leaving nothing selected; JPG is then checked again here.
            if (FileType == null)
            {
                rdoJPG.Checked = true;
            }
            lkCategory.EditValue = setting.CategoryID;
        }

        public bool Dovalidation(out string fileNameWithoutExtension)
        {
            // The out value is the trimmed text and is set even when validation fails.
            fileNameWithoutExtension = txtSaveFileName.Text.Trim();

            if (!IsValidFileName(fileNameWithoutExtension))
            {
                txtSaveFileName.Focus();
                return false;
            }
            if (lkCategory.EditValue == null)
            {
                Messager.ShowWarning(FindForm(), "Please select a multimedia category.");
                lkCategory.Focus();
                return false;
            }

            if (FileType == null)
            {
                Messager.ShowWarning(FindForm(), "Please select file format.");
                return false;
            }
            return true;
        }

        private bool IsValidFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                Messager.ShowOk(this, "The file name can not be empty!", "Save Image To File");
                return false;
            }

            // A name such as "a/b" is rejected because '/' is among Path.GetInvalidFileNameChars.
            if (fileName.LastIndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                Messager.ShowWarning(this, "The file name contains invalid chars!");
                return false;
            }
            return true;
        }

        public void PopulateSetting(ScanSetting Setting)
        {
            Setting.PNG = rdoPNG.Checked;
            Setting.PDF = rdoPDF.Checked;
            Setting.BMP = rdoBMP.Checked;
            Setting.TIFF = rdoTIFF.Checked;
            Setting.JPG = rdoJPG.Checked;
            // Writes lkCategory.EntityID, while Initialize restores the category through
            // EditValue.
            Setting.CategoryID = lkCategory.EntityID;
        }

        public void DisableButtons()
        {
            DisableControl(picboxSave);
        }

        public void EnableButtons()
        {
            EnableControl(picboxSave);
        }

        #endregion
    }
}
