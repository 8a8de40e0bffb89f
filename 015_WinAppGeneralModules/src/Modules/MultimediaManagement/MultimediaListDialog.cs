/*
 * Shows the multimedia records of one category in a grid and lets the user import, scan, edit,
 * view and delete them. DoInit_Fields builds the data context and storage credential, then sets
 * the category lookup. That fires EditValueChanged, so ReLoadData fills the grid with EntityMedia
 * rows. With an entity ID, rows are that entity's media of the chosen multimedia type, filtered by
 * category; without one, they are the common list for the category. Import and scan add saved
 * items straight into the bound list, while edit reloads the whole list afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.DataControls;
using WinApp.Objects;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using System.Collections.Generic;
using System.Linq;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public sealed class MultimediaListDialog : OKCancelDialog, IShortcutNewDeleteForm
    {
        /// <summary>
        /// Created in DoInit_Fields rather than in a constructor, and shared by the import, scan,
        /// edit and delete actions.
        /// </summary>
        private GMDataContextWrapper _dc;
        private readonly MultimediaType _multimediaType;
        /// <summary>
        /// Null selects the common media list in ReLoadData; only the entity constructors set it.
        /// </summary>
        private readonly int? _entityID;
        /// <summary>
        /// Created once in DoInit_Fields and handed to every EntityMedia row built by this dialog.
        /// </summary>
        private MultimediaCredential _multimediaStorageFolder;
        /// <summary>
        /// Stays 0 unless a category-ID constructor sets it, so the other constructors open with an
        /// empty grid.
        /// </summary>
        private readonly int _catId;

        private IContainer components;
        private MultimediaCategoryLookUpEdit lkpCategory;
        private LabelControl lblCategory;
        private BaseGrid grdMain;
        private BaseGridView grvMain;
        private GridColumn colID;
        private GridColumn colShowName;
        private GridColumn colSuffix;
        private SimpleButton btnImport;
        private SimpleButton btnScan;
        private SimpleButton btnProperties;
        private SimpleButton btnDelete;
        private SimpleButton btnView;
        private SimpleButton btnEdit;
        private OpenFileDialog ofdFile;
        private SimpleButton btnClose;

        #region Constructors

        public MultimediaListDialog()
        {
            InitializeComponent();
            // The view is made editable, but the loop below locks every column, so no cell can be
            // edited; a double-click raises NewDoubleClick, which runs Edit.
            grvMain.SetEditable(true);
            grvMain.NewDoubleClick += gridView_DoubleClick;

            foreach (GridColumn column in grvMain.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
                column.OptionsColumn.ReadOnly = true;
            }

            ofdFile.FileName = null;
            ofdFile.Multiselect = false;

            // These defaults mean the common list is loaded unless the entity constructors replace
            // them.
            _multimediaType = MultimediaType.Common;
            _entityID = null;
        }

        public MultimediaListDialog(int catID): this()
        {
            lkpCategory.EditValue = catID;
            _catId = catID;
        }

        /// <summary>
        /// With isEdit false, the import, scan, edit, view, delete and OK buttons are hidden,
        /// leaving a browse-only list. The lookup is still set later from _catId in DoInit_Fields.
        /// </summary>
        public MultimediaListDialog(int catID, bool isEdit) : this()
        {
            btnImport.Visible = isEdit;
            btnScan.Visible = isEdit;
            btnEdit.Visible = isEdit;
            btnView.Visible = isEdit;
            btnDelete.Visible = isEdit;

            OKCancelPanel.OkButton.Visible = isEdit;
            _catId = catID;
        }

        public MultimediaListDialog(MultimediaType multimediaType, int entityID) : this()
        {
            _multimediaType = multimediaType;
            _entityID = entityID;
        }

        /// <summary>
        /// Defaults to true and is passed to GMDataContext when DoInit_Fields creates the data
        /// context.
        /// </summary>
        private readonly bool _isPermissionAndAudit = true;
        public MultimediaListDialog(MultimediaType multimediaType, int entityID, bool isPermissionAndAudit) : this(multimediaType, entityID)
        {
            _isPermissionAndAudit = isPermissionAndAudit;
        }

        #endregion

        private void gridView_DoubleClick(object sender, IDNameCodeEntity entity)
        {
            btnEdit.PerformClick();
        }

        protected override void DoInit_Fields()
        {
            _dc = new GMDataContextWrapper(new GMDataContext(_isPermissionAndAudit));
            _multimediaStorageFolder = MultimediaCredential.CreateInstance(_dc);
            // Assigning the category fires EditValueChanged, which reloads the grid. _catId stays
            // 0 unless a category-ID constructor set it, and 0 leaves the grid empty and
            // read-only.
            lkpCategory.EditValue = _catId;
        }

        protected override void DoInit_Common()
        {
            OKCancelPanel.ApplyButtonVisible = false;
        }

        protected override bool IgnoreCheckingChangedOnClosing => true;

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != ofdFile.ShowDialog()) { return; }

            using (var dialog = new ImportOrEditMediaDialog(ofdFile.SafeFileName, lkpCategory.NullableEntityID))
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    // The record is saved under the category picked in the import dialog, which
                    // can differ from the category shown in the lookup.
                    var multimedia = MultimediaPersister.Instance.Save(_dc, ofdFile.FileName, _multimediaType.ID, dialog.CategoryID, _entityID, null, dialog.SafeFileName, true);

                    //import when no category selection OR selected category is the same as the imported new category
                    if (lkpCategory.NullableEntityID == multimedia.Multimedia.CategoryID)
                    {
                        (grdMain.DataSource as List<EntityMedia> ?? new List<EntityMedia>()).Add(new EntityMedia(multimedia.Multimedia, _multimediaStorageFolder));
                        grdMain.RefreshDataSource();
                    }
                    // Set even when the new item is not shown, because the record has already been
                    // saved.
                    grvMain.HasChanges = true;
                }
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            // A null result ends the handler without touching the grid. When no category is
            // loaded, the data source is null and the ?. below skips the add.
            var scannedMultimedia = MultimediaScanner.ScanThenSave(this, _dc, _multimediaType, _entityID, MultimediaCredential.CreateInstance(_dc));
            if (scannedMultimedia == null) { return; }

            (grdMain.DataSource as List<EntityMedia>)?.Add(new EntityMedia(scannedMultimedia, _multimediaStorageFolder));
            grdMain.RefreshDataSource();
            grvMain.HasChanges = true;
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            // Does nothing when no EntityMedia row has focus.
            if (grvMain.GetFocusedRow() is EntityMedia multimedia)
            {
                using (var dialog = new MediaPropertiesDialog(multimedia))
                {
                    dialog.ShowDialog(this);
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            MultimediaEditDeleteView.Edit(_dc, grdMain, grvMain);
            // Rebuilds the list from the database so the rows show what Edit saved; Delete below
            // does no such reload.
            ReLoadData();
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            MultimediaEditDeleteView.View(this, grvMain);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            MultimediaEditDeleteView.Delete(this, _dc, grvMain);
        }

        private void lkpCategory_EditValueChanged(object sender, EventArgs e)
        {
            ReLoadData();
        }

        private void ReLoadData()
        {
            var catID = NumericHelper.GetInt(lkpCategory.EditValue);
            // A category ID of zero or less clears the grid and locks the view instead of
            // querying.
            if (catID <= 0)
            {
                grdMain.DataSource = null;
                grvMain.SetEditable(false);
                return;
            }

            List<EntityMedia> list = new List<EntityMedia>();
            // Example: for entity 42 and catID 5, all media of that entity and multimedia type are
            // fetched, and only rows with CategoryID 5 are kept.
            foreach (var media in (_entityID.HasValue ? MultimediaDAO.GetList(_multimediaType.ID, _entityID.Value).Where(mm => mm.CategoryID == catID) : MultimediaDAO.GetCommonList(catID)).ToList())
            {
                var entityMedia = new EntityMedia(media, _multimediaStorageFolder);
                list.Add(entityMedia);
            }

            grdMain.DataSource = list;
            grvMain.SetEditable(true);
        }

        /// <summary>
        /// The New shortcut maps to Scan, not Import.
        /// </summary>
        public IShortcutButton NewButton => new SimpleShortcutButton(btnScan);

        public IShortcutButton DeleteButton => new SimpleShortcutButton(btnDelete);

        protected override IButtonControl CloseButton => OKCancelPanel.CancelButton;

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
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
        /// The designer shows the Apply button, but DoInit_Common hides it; the Properties button
        /// starts hidden and no code here shows it.
        /// </summary>
        private void InitializeComponent()
        {
            lkpCategory = new MultimediaCategoryLookUpEdit();
            lblCategory = new LabelControl();
            grdMain = new BaseGrid();
            grvMain = new BaseGridView();
            colID = new GridColumn();
            colShowName = new GridColumn();
            colSuffix = new GridColumn();
            btnImport = new SimpleButton();
            btnScan = new SimpleButton();
            btnProperties = new SimpleButton();
            btnDelete = new SimpleButton();
            btnView = new SimpleButton();
            btnEdit = new SimpleButton();
            ofdFile = new OpenFileDialog();
            btnClose = new SimpleButton();
            ((ISupportInitialize)pnlOkCancel).BeginInit();
            pnlOkCancel.SuspendLayout();
            ((ISupportInitialize)lkpCategory.Properties).BeginInit();
            ((ISupportInitialize)grdMain).BeginInit();
            ((ISupportInitialize)grvMain).BeginInit();
            SuspendLayout();
            // 
            // pnlOkCancel
            // 
            pnlOkCancel.ApplyButton.Location = new Point(1017, 5);
            pnlOkCancel.ApplyButton.Margin = new Padding(2);
            pnlOkCancel.ApplyButton.ToolTip = "F2";
            pnlOkCancel.ApplyButtonVisible = true;
            pnlOkCancel.ApplyNewButton.Location = new Point(935, 5);
            pnlOkCancel.ApplyNewButton.Margin = new Padding(2);
            pnlOkCancel.ApplyNewButtonVisible = true;
            pnlOkCancel.CancelButton.Location = new Point(1179, 5);
            pnlOkCancel.CancelButton.Margin = new Padding(2);
            pnlOkCancel.Controls.Add(btnProperties);
            pnlOkCancel.Controls.Add(btnDelete);
            pnlOkCancel.Controls.Add(btnView);
            pnlOkCancel.Controls.Add(btnEdit);
            pnlOkCancel.Controls.Add(btnScan);
            pnlOkCancel.Controls.Add(btnImport);
            pnlOkCancel.Controls.Add(btnClose);
            pnlOkCancel.Location = new Point(0, 446);
            pnlOkCancel.Margin = new Padding(2);
            pnlOkCancel.OkButton.Location = new Point(1097, 5);
            pnlOkCancel.OkButton.Margin = new Padding(2);
            pnlOkCancel.OkButton.ToolTip = "F3";
            pnlOkCancel.Size = new Size(847, 33);
            pnlOkCancel.Controls.SetChildIndex(btnClose, 0);
            pnlOkCancel.Controls.SetChildIndex(btnImport, 0);
            pnlOkCancel.Controls.SetChildIndex(btnScan, 0);
            pnlOkCancel.Controls.SetChildIndex(btnEdit, 0);
            pnlOkCancel.Controls.SetChildIndex(btnView, 0);
            pnlOkCancel.Controls.SetChildIndex(btnDelete, 0);
            pnlOkCancel.Controls.SetChildIndex(btnProperties, 0);
            // 
            // lkpCategory
            // 
            lkpCategory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lkpCategory.HasChanges = false;
            lkpCategory.Location = new Point(75, 12);
            lkpCategory.Name = "lkpCategory";
            lkpCategory.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lkpCategory.Properties.NullText = "";
            lkpCategory.Size = new Size(760, 20);
            lkpCategory.TabIndex = 1;
            lkpCategory.EditValueChanged += lkpCategory_EditValueChanged;
            // 
            // lblCategory
            // 
            lblCategory.Location = new Point(12, 15);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new Size(45, 13);
            lblCategory.TabIndex = 0;
            lblCategory.Text = "Category";
            // 
            // grdMain
            // 
            grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMain.IsLayoutToBeSaved = false;
            grdMain.Location = new Point(12, 38);
            grdMain.MainView = grvMain;
            grdMain.Name = "grdMain";
            grdMain.Size = new Size(823, 402);
            grdMain.TabIndex = 2;
            grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grvMain });
            // 
            // grvMain
            // 
            grvMain.Columns.AddRange(new GridColumn[] { colID, colShowName, colSuffix });
            grvMain.GridControl = grdMain;
            grvMain.Name = "grvMain";
            grvMain.OptionsBehavior.Editable = false;
            grvMain.OptionsBehavior.ReadOnly = true;
            grvMain.OptionsDetail.EnableMasterViewMode = false;
            grvMain.OptionsNavigation.AutoFocusNewRow = true;
            grvMain.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            colID.Caption = "ID";
            colID.FieldName = "ID";
            colID.Name = "colID";
            colID.OptionsColumn.AllowEdit = false;
            colID.OptionsColumn.ReadOnly = true;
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
            colSuffix.OptionsColumn.AllowEdit = false;
            colSuffix.OptionsColumn.ReadOnly = true;
            colSuffix.Visible = true;
            colSuffix.VisibleIndex = 2;
            // 
            // btnImport
            // 
            btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnImport.Location = new Point(12, 5);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(75, 23);
            btnImport.TabIndex = 4;
            btnImport.Text = "Import";
            btnImport.Click += btnImport_Click;
            // 
            // btnScan
            // 
            btnScan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnScan.Location = new Point(95, 5);
            btnScan.Name = "btnScan";
            btnScan.Size = new Size(75, 23);
            btnScan.TabIndex = 5;
            btnScan.Text = "Scan";
            btnScan.Click += btnScan_Click;
            // 
            // btnProperties
            // 
            btnProperties.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnProperties.Location = new Point(187, 5);
            btnProperties.Name = "btnProperties";
            btnProperties.Size = new Size(75, 23);
            btnProperties.TabIndex = 6;
            btnProperties.Text = "Properties";
            btnProperties.Visible = false;
            btnProperties.Click += btnProperties_Click;
            // 
            // btnDelete
            // 
            btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDelete.Location = new Point(430, 5);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 23);
            btnDelete.TabIndex = 9;
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;
            // 
            // btnView
            // 
            btnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnView.Location = new Point(349, 5);
            btnView.Name = "btnView";
            btnView.Size = new Size(75, 23);
            btnView.TabIndex = 8;
            btnView.Text = "View";
            btnView.Click += btnView_Click;
            // 
            // btnEdit
            // 
            btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEdit.Location = new Point(268, 5);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 7;
            btnEdit.Text = "Edit";
            btnEdit.Click += btnEdit_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.Location = new Point(760, 5);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 82;
            btnClose.Text = "Close";
            btnClose.Click += btnClose_Click;
            // 
            // MultimediaListDialog
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(847, 479);
            Controls.Add(grdMain);
            Controls.Add(lblCategory);
            Controls.Add(lkpCategory);
            Margin = new Padding(7);
            Name = "MultimediaListDialog";
            Text = "Multimedia";
            Controls.SetChildIndex(pnlOkCancel, 0);
            Controls.SetChildIndex(lkpCategory, 0);
            Controls.SetChildIndex(lblCategory, 0);
            Controls.SetChildIndex(grdMain, 0);
            ((ISupportInitialize)pnlOkCancel).EndInit();
            pnlOkCancel.ResumeLayout(false);
            ((ISupportInitialize)lkpCategory.Properties).EndInit();
            ((ISupportInitialize)grdMain).EndInit();
            ((ISupportInitialize)grvMain).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
