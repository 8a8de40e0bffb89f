/*
 * Lets the user pick one multimedia file from one of three sources chosen by radio-style check
 * edits: a library grid filled from MultimediaDAO, a file picked with an OpenFileDialog, or a new
 * scan. Checking a source enables only that source's controls. DoValidation reads the active
 * source into MultimediaID and FileNameWithPath, and DoSave hands the dialog to the caller's
 * callback. A double-click on a library row does the same and closes the dialog. A View button
 * added in OnShown opens the current choice through a MultimediaCredential.
 */
#region

using System;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.Editors.Panels;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.ScanningHelper;

#endregion

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public sealed class MultimediaBrowserDialog : OKCancelDialog
    {
        /// <summary>
        /// Caller's callback, which may be null; it receives this dialog so it can read
        /// MultimediaID and FileNameWithPath after a choice is made.
        /// </summary>
        private readonly Action<MultimediaBrowserDialog> _applyOKButtonAction;

        private System.ComponentModel.IContainer components;
        private BaseGrid grdMultimedia;
        private BaseGridView grvMultimedia;
        private CheckEdit chkMultimediaLibrary;
        private CheckEdit chkImport;
        private SimpleButton btnImport;
        private ImportFileTextEdit txtImportFile;
        private CheckEdit chkScan;
        private SimpleButton btnScan;
        private BasePanelControl pnlMain;
        private ScanFileTextEdit txtScanFile;
        private OpenFileDialog openFileDialog;
        private GridColumn colID;
        private GridColumn colShowName;
        private GridColumn colSuffix;
        private GridColumn colCategoryID;
        private RepositoryItemLookUpEdit lkpCategory;

        /// <summary>
        /// Written by the import button, by validation and by a row double-click; cancelling resets
        /// it to null.
        /// </summary>
        public string FileNameWithPath { get; private set; }

        /// <summary>
        /// Stays null for the import and scan sources; only a library row supplies an ID.
        /// </summary>
        public int? MultimediaID { get; private set; }

        /// <summary>
        /// Its Folder is the target folder handed to the ScanDialog.
        /// </summary>
        public MultimediaCredential MultimediaCredential { get; set; }

        public MultimediaBrowserDialog(bool showApplyButton, Action<MultimediaBrowserDialog> applyOKButtonAction)
        {
            InitializeComponent();
            _applyOKButtonAction = applyOKButtonAction;
            OKCancelPanel.ApplyButtonVisible = showApplyButton;
            OKCancelPanel.ApplyNewButtonVisible = false;
            chkMultimediaLibrary.Checked = true;
            // The designer already sets EditValue to true, so the assignment may not raise
            // CheckedChanged; the handler is called directly to apply the library-only enablement.
            chkMultimediaSourceType_CheckedChanged(chkMultimediaLibrary, null);

            grvMultimedia.NewDoubleClick += gridView_DoubleClick;

            MultimediaCredential =
                MultimediaCredential.CreateInstance(new GMDataContextWrapper(new GMDataContext()));
        }

        /// <summary>
        /// Ignored unless the library source is active and a row is focused. It builds the path
        /// with two false flags, unlike DoValidation, then runs the callback and closes with OK
        /// without going through DoValidation.
        /// </summary>
        private void gridView_DoubleClick(object sender, Objects.IDNameCodeEntity entity)
        {
            if (!chkMultimediaLibrary.Checked || grvMultimedia.RowCount == 0 || grvMultimedia.GetFocusedRow() == null)
            {
                return;
            }

            var multimedia = grvMultimedia.GetFocusedRow() as Multimedia;
            MultimediaID = multimedia?.ID;
            FileNameWithPath = MultimediaFileName.GetMultimediaFilePath(new GMDataContextWrapper(), MultimediaID,
                false, false);

            _applyOKButtonAction?.Invoke(this);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The lookup is bound to ID/Name pairs so the CategoryID column shows category names
        /// instead of raw IDs.
        /// </summary>
        protected override void DoInit_Common()
        {
            var multimediaCategories =
                MultimediaCategoryDAO.Instance.GetList()
                    .Select(mm => new Objects.IDName(mm.ID, mm.Name))
                    .ToList();
            lkpCategory.BindReDDL(multimediaCategories, "Category");
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();
            grdMultimedia.DataSource = MultimediaDAO.GetCommonList().ToList();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog leaves the earlier path and text unchanged.
            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                FileNameWithPath = openFileDialog.FileName;
                txtImportFile.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// The scan setting is loaded or created before scanning and saved back only when the scan
        /// dialog returns OK. The scanned file's path goes to the read-only text box. A ScanDialog
        /// that is already disposed is never shown.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            var gmdw = new GMDataContextWrapper();
            var setting = ScanSettingDAO.GetFirstOrNewSetting(gmdw);
            using (var dlg = new ScanDialog(MultimediaCredential.Folder, setting))
            {
                if (!dlg.IsDisposed && DialogResult.OK == dlg.ShowDialog(this))
                {
                    ScanSettingDAO.AddOrUpdate(gmdw, dlg.Setting);
                    txtScanFile.Text = dlg.TempSaveFilePath;
                }
            }
        }

        /// <summary>
        /// In the library case the file is named by NameInDisk with a fresh credential. For import
        /// or scan, the full path goes into Folder and the name stays empty. With the library
        /// checked but no row focused, an empty default credential is opened.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            var myMultimediaCredential = new MultimediaCredential();
            string multimediaNameInDisk = "";
            if (chkMultimediaLibrary.Checked)
            {
                var multimedia = grvMultimedia.GetFocusedRow() as Multimedia;
                if (multimedia != null)
                {
                    myMultimediaCredential =
                        MultimediaCredential.CreateInstance(new GMDataContextWrapper(new GMDataContext()));
                    multimediaNameInDisk = multimedia.NameInDisk;
                }
            }
            else if (chkImport.Checked || chkScan.Checked)
            {
                // The text box of the active source always holds the current path, so it is read
                // rather than FileNameWithPath, which may still hold an earlier choice.
                myMultimediaCredential.Folder = chkImport.Checked ? txtImportFile.Text : txtScanFile.Text;
            }

            myMultimediaCredential?.OpenFile(this, multimediaNameInDisk, null, out _);
        }

        /// <summary>
        /// Shared by all three radio items. The unchecked item's event is ignored because the newly
        /// checked one raises its own. A null sender falls through to the scan branch.
        /// </summary>
        private void chkMultimediaSourceType_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as CheckEdit;
            if (chk != null && !chk.Checked)
            {
                return;
            }

            if (chk == chkMultimediaLibrary)
            {
                SetControlEnablity(true, false, false);
            }
            else if (chk == chkImport)
            {
                SetControlEnablity(false, true, false);
            }
            else
            {
                SetControlEnablity(false, false, true);
            }
        }

        private void SetControlEnablity(bool isLibrary, bool isImport, bool isScanner)
        {
            grdMultimedia.Enabled = isLibrary;
            txtImportFile.Enabled = isImport;
            btnImport.Enabled = isImport;
            txtScanFile.Enabled = isScanner;
            btnScan.Enabled = isScanner;
        }

        /// <summary>
        /// Clears the result so a caller reading FileNameWithPath after cancel sees null.
        /// </summary>
        protected override void HandleCancelClick()
        {
            FileNameWithPath = null;
            base.HandleCancelClick();
        }

        /// <summary>
        /// The library branch rejects an empty grid or no focused row before resolving the row's
        /// path. The import and scan branches defer to the text edit's own validation, then take
        /// the trimmed text. MultimediaID is reset to null there so an earlier library pick does
        /// not linger.
        /// </summary>
        protected override bool DoValidation(out string errorText)
        {
            errorText = null;
            if (chkMultimediaLibrary.Checked)
            {
                if (grvMultimedia.RowCount == 0)
                {
                    errorText = "No multimedia in the library.";
                    return false;
                }

                if (grvMultimedia.GetFocusedRow() == null)
                {
                    errorText = "Please select a multimedia";
                    return false;
                }

                var multimedia = grvMultimedia.GetFocusedRow() as Multimedia;
                MultimediaID = multimedia?.ID;
                FileNameWithPath =
                    MultimediaFileName.GetMultimediaFilePath(new GMDataContextWrapper(), MultimediaID);
            }
            else if (chkImport.Checked)
            {
                if (!txtImportFile.DoValidation(out errorText))
                {
                    return false;
                }
                MultimediaID = null;
                FileNameWithPath = txtImportFile.Text.Trim();
            }
            else
            {
                if (!txtScanFile.DoValidation(out errorText))
                {
                    return false;
                }
                MultimediaID = null;
                FileNameWithPath = txtScanFile.Text.Trim();
            }

            return true;
        }

        /// <summary>
        /// Nothing is saved here; the callback alone acts on the choice, and Success is always
        /// returned.
        /// </summary>
        protected override OperationResult DoSave(object data = null)
        {
            _applyOKButtonAction?.Invoke(this);
            return OperationResult.Success;
        }

        /// <summary>
        /// The button is built at show time, after the constructor has set which panel buttons are
        /// visible. It is placed 6 pixels left of the leftmost visible one. For example, a leftmost
        /// button at x=323 that is 75 wide puts View at x=323-6-75=242. Without a visible button it
        /// falls back to (113, 5).
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            var btnView = new SimpleButton
            {
                Text = "View",
                Size = new System.Drawing.Size(75, 23)
            };

            var leftestVisibleButton = OKCancelPanel.GetLeftestVisibleButton();

            var location = new System.Drawing.Point(113, 5);
            if (leftestVisibleButton != null)
            {
                location = leftestVisibleButton.Location;
                location.Offset(-6 - leftestVisibleButton.Width, 0);
            }
            btnView.Location = location;
            btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnView.Name = "btnView";
            btnView.Click += btnView_Click;
            OKCancelPanel.Controls.Add(btnView);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three check edits use radio style with RadioGroupIndex 0, so checking one unchecks
        /// the others.
        /// </summary>
        private void InitializeComponent()
        {
            grdMultimedia = new BaseGrid();
            grvMultimedia = new BaseGridView();
            colID = new GridColumn();
            colShowName = new GridColumn();
            colSuffix = new GridColumn();
            colCategoryID = new GridColumn();
            lkpCategory = new RepositoryItemLookUpEdit();
            chkMultimediaLibrary = new CheckEdit();
            chkImport = new CheckEdit();
            btnImport = new SimpleButton();
            txtImportFile = new ImportFileTextEdit();
            chkScan = new CheckEdit();
            btnScan = new SimpleButton();
            pnlMain = new BasePanelControl();
            txtScanFile = new ScanFileTextEdit();
            openFileDialog = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)pnlOkCancel).BeginInit();
            pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdMultimedia).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grvMultimedia).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lkpCategory).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkMultimediaLibrary.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkImport.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtImportFile.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkScan.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlMain).BeginInit();
            pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtScanFile.Properties).BeginInit();
            SuspendLayout();
            // 
            // pnlOkCancel
            // 
            pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(323, 5);
            pnlOkCancel.ApplyButton.ToolTip = "F2";
            pnlOkCancel.ApplyButtonVisible = true;
            pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(242, 5);
            pnlOkCancel.ApplyNewButtonVisible = true;
            pnlOkCancel.CancelButton.Location = new System.Drawing.Point(485, 5);
            pnlOkCancel.Location = new System.Drawing.Point(0, 298);
            pnlOkCancel.OkButton.Location = new System.Drawing.Point(404, 5);
            pnlOkCancel.OkButton.ToolTip = "F3";
            pnlOkCancel.Size = new System.Drawing.Size(565, 33);
            // 
            // grdMultimedia
            // 
            grdMultimedia.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMultimedia.IsLayoutToBeSaved = false;
            grdMultimedia.Location = new System.Drawing.Point(26, 29);
            grdMultimedia.MainView = grvMultimedia;
            grdMultimedia.Name = "grdMultimedia";
            grdMultimedia.RepositoryItems.AddRange(new RepositoryItem[] { lkpCategory });
            grdMultimedia.Size = new System.Drawing.Size(527, 157);
            grdMultimedia.TabIndex = 1;
            grdMultimedia.ViewCollection.AddRange(new BaseView[] { grvMultimedia });
            // 
            // grvMultimedia
            // 
            grvMultimedia.Columns.AddRange(new GridColumn[] { colID, colShowName, colSuffix, colCategoryID });
            grvMultimedia.GridControl = grdMultimedia;
            grvMultimedia.Name = "grvMultimedia";
            grvMultimedia.OptionsBehavior.Editable = false;
            grvMultimedia.OptionsBehavior.ReadOnly = true;
            grvMultimedia.OptionsDetail.EnableMasterViewMode = false;
            grvMultimedia.OptionsDetail.ShowDetailTabs = false;
            grvMultimedia.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            colID.Caption = "ID";
            colID.FieldName = "ID";
            colID.Name = "colID";
            colID.Visible = true;
            colID.VisibleIndex = 0;
            // 
            // colShowName
            // 
            colShowName.Caption = "Name";
            colShowName.FieldName = "ShowName";
            colShowName.Name = "colShowName";
            colShowName.Visible = true;
            colShowName.VisibleIndex = 1;
            // 
            // colSuffix
            // 
            colSuffix.Caption = "Suffix";
            colSuffix.FieldName = "Suffix";
            colSuffix.Name = "colSuffix";
            colSuffix.Visible = true;
            colSuffix.VisibleIndex = 2;
            // 
            // colCategoryID
            // 
            colCategoryID.Caption = "Category";
            colCategoryID.ColumnEdit = lkpCategory;
            colCategoryID.FieldName = "CategoryID";
            colCategoryID.Name = "colCategoryID";
            colCategoryID.Visible = true;
            colCategoryID.VisibleIndex = 3;
            // 
            // lkpCategory
            // 
            lkpCategory.AutoHeight = false;
            lkpCategory.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lkpCategory.Name = "lkpCategory";
            // 
            // chkMultimediaLibrary
            // 
            chkMultimediaLibrary.EditValue = true;
            chkMultimediaLibrary.Location = new System.Drawing.Point(5, 4);
            chkMultimediaLibrary.Name = "chkMultimediaLibrary";
            chkMultimediaLibrary.Properties.Caption = "Multimedia Library";
            chkMultimediaLibrary.Properties.CheckStyle = CheckStyles.Radio;
            chkMultimediaLibrary.Properties.RadioGroupIndex = 0;
            chkMultimediaLibrary.Size = new System.Drawing.Size(171, 19);
            chkMultimediaLibrary.TabIndex = 0;
            chkMultimediaLibrary.CheckedChanged += chkMultimediaSourceType_CheckedChanged;
            // 
            // chkImport
            // 
            chkImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkImport.Location = new System.Drawing.Point(5, 192);
            chkImport.Name = "chkImport";
            chkImport.Properties.Caption = "Import";
            chkImport.Properties.CheckStyle = CheckStyles.Radio;
            chkImport.Properties.RadioGroupIndex = 0;
            chkImport.Size = new System.Drawing.Size(171, 19);
            chkImport.TabIndex = 2;
            chkImport.TabStop = false;
            chkImport.CheckedChanged += chkMultimediaSourceType_CheckedChanged;
            // 
            // btnImport
            // 
            btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnImport.Location = new System.Drawing.Point(527, 214);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(26, 23);
            btnImport.TabIndex = 4;
            btnImport.Text = "...";
            btnImport.Click += btnImport_Click;
            // 
            // txtImportFile
            // 
            txtImportFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtImportFile.Location = new System.Drawing.Point(26, 217);
            txtImportFile.Name = "txtImportFile";
            txtImportFile.Size = new System.Drawing.Size(495, 20);
            txtImportFile.TabIndex = 3;
            // 
            // chkScan
            // 
            chkScan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkScan.Location = new System.Drawing.Point(4, 243);
            chkScan.Name = "chkScan";
            chkScan.Properties.Caption = "Scan";
            chkScan.Properties.CheckStyle = CheckStyles.Radio;
            chkScan.Properties.RadioGroupIndex = 0;
            chkScan.Size = new System.Drawing.Size(171, 19);
            chkScan.TabIndex = 5;
            chkScan.TabStop = false;
            chkScan.CheckedChanged += chkMultimediaSourceType_CheckedChanged;
            // 
            // btnScan
            // 
            btnScan.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnScan.Location = new System.Drawing.Point(527, 265);
            btnScan.Name = "btnScan";
            btnScan.Size = new System.Drawing.Size(26, 23);
            btnScan.TabIndex = 7;
            btnScan.Text = "...";
            btnScan.Click += btnScan_Click;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(txtScanFile);
            pnlMain.Controls.Add(chkMultimediaLibrary);
            pnlMain.Controls.Add(grdMultimedia);
            pnlMain.Controls.Add(btnScan);
            pnlMain.Controls.Add(chkImport);
            pnlMain.Controls.Add(txtImportFile);
            pnlMain.Controls.Add(chkScan);
            pnlMain.Controls.Add(btnImport);
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(565, 299);
            pnlMain.TabIndex = 0;
            // 
            // txtScanFile
            // 
            txtScanFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtScanFile.Enabled = false;
            txtScanFile.Location = new System.Drawing.Point(26, 268);
            txtScanFile.Name = "txtScanFile";
            txtScanFile.Properties.ReadOnly = true;
            txtScanFile.Size = new System.Drawing.Size(495, 20);
            txtScanFile.TabIndex = 6;
            // 
            // MultimediaBrowserDialog
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(565, 331);
            Controls.Add(pnlMain);
            Name = "MultimediaBrowserDialog";
            Text = "Multimedia Browser...";
            Controls.SetChildIndex(pnlOkCancel, 0);
            Controls.SetChildIndex(pnlMain, 0);
            ((System.ComponentModel.ISupportInitialize)pnlOkCancel).EndInit();
            pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdMultimedia).EndInit();
            ((System.ComponentModel.ISupportInitialize)grvMultimedia).EndInit();
            ((System.ComponentModel.ISupportInitialize)lkpCategory).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkMultimediaLibrary.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkImport.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtImportFile.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkScan.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlMain).EndInit();
            pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtScanFile.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
