/*
 * Lists backup files in a grid and lets the user pick one as the default for a single backup type
 * via a radio column. DoLoadData fills the grid, preselects the row whose Name matches the stored
 * file name, and remembers that row object in _checkedRow. The unbound column is never stored: it
 * is computed as "row equals _checkedRow", so clicking a radio just swaps _checkedRow and
 * refreshes. DoSave writes the Name of the checked row or reports that none is set.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Enums;
using WinApp.UICommon;

namespace WinApp.Editors.Forms {
    public sealed partial class DefaultDBBackupDialog : OKCancelDialog {
        /// <summary>
        /// Row handle whose Name matched the stored default; stays 0 when nothing matches.
        /// </summary>
        int _prevCheckedRowHandle;
        /// <summary>
        /// Row object shown as checked; compared by reference, so it must be the same instance the
        /// grid returns.
        /// </summary>
        object _checkedRow;

        readonly DatabaseBackupTypes _databaseBackupTypes = DatabaseBackupTypes.Database;

        public DefaultDBBackupDialog(DatabaseBackupTypes databaseBackupType) {
            this.InitializeComponent();

            this.OKCancelPanel.ApplyButtonVisible = false;
            this._databaseBackupTypes = databaseBackupType;
        }

        protected override void DoLoadData() {
            string folder;

            this.grdFile.DataSource = DBBackupSettingBase.GetDatabaseBackupFiles(out folder);
            this.grdFile.DataMember = DBBackupSettingBase.BackupTable;
            this.txtFolder.Text = folder;

            // With no folder, _checkedRow stays null, no radio is checked and saving asks for a
            // choice.
            if ( !System.IO.Directory.Exists(folder) ) return;
            var backupFileName = DBBackupSettingBase.GetBackupFileName(_databaseBackupTypes);
            if ( !backupFileName.IsBlank() ) {
                // Group rows are skipped; Name is compared case-insensitively, e.g. "DB.BAK"
                // matches "db.bak".
                for ( int i = 0; i <= grvFile.RowCount - 1; i++ ) {
                    if ( !this.grvFile.IsDataRow(i) ) continue;
                    var val = this.grvFile.GetRowCellDisplayText(i, "Name");
                    if ( string.Compare(backupFileName, val, StringComparison.OrdinalIgnoreCase) == 0 ) {
                        this._prevCheckedRowHandle = i;
                        break;
                    }
                }
            }

            // If no row matched, handle 0 selects the first row as the default.
            this._checkedRow = this.grvFile.GetRow(_prevCheckedRowHandle);
        }

        protected override OperationResult DoSave( object data = null ) {
            for ( int i = 0; i <= grvFile.RowCount - 1; i++ ) {
                if ( !this.grvFile.IsDataRow(i) ) continue;
                // Only the row equal to _checkedRow yields true here, so at most one row is saved.
                var val = this.grvFile.GetRowCellValue(i,"UnboundChecked").GetBool();
                if ( val ) {
                    DBBackupSettingBase.Save(_databaseBackupTypes,this.grvFile.GetRowCellDisplayText(i,"Name"));
                    return OperationResult.Success;
                }
            }
            Messager.ShowOk(this,@"Please set the default backup file.");

            return OperationResult.Fail;
        }


        private void grvFile_Click(object sender, EventArgs e) {
            GridView view = sender as GridView;
            if ( view == null ) return;
            // Click carries no position, so the current mouse position is converted to grid
            // coordinates for the hit test.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = view.CalcHitInfo(view.GridControl.PointToClient(MousePosition));
            if ( hi.InRowCell && hi.Column.FieldName == "UnboundChecked" ) {
                var clickedRow = view.GetRow(hi.RowHandle);
                if ( clickedRow == this._checkedRow ) return;
                this._checkedRow = clickedRow;

                // Every row is repainted so exactly one radio shows checked.
                view.RefreshData();
            }
        }

        private void grvFile_CustomUnboundColumnData( object sender, CustomColumnDataEventArgs e ) {
            if ( e.Column.FieldName == "UnboundChecked" ) {
                if ( e.IsGetData ) {
                    // The list index is mapped to a row handle to fetch the row object for the
                    // reference check.
                    e.Value = this.grvFile.GetRow(this.grvFile.GetRowHandle(e.ListSourceRowIndex))==this._checkedRow;
                }
            }
        }
    }
}
