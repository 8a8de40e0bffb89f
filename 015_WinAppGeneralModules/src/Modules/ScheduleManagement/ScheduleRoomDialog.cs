/*
 * Edits the list of schedule rooms in a grid inside an OK/Cancel dialog, loading and saving
 * through one data context created when fields are initialized. Each committed row is checked: the
 * name must be non-blank, within the column's length and unique among the grid's other data rows,
 * and a failing row shows the error on its Name column instead of a message box. Removing a saved
 * room that HasAttached reports as in use is stopped with a DeleteAttachedEntityException. Whether
 * OK and Apply are enabled depends on three permissions.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using WinApp.Resources;
using WinApp.Editors.DXUtil;
using WinApp.Editors.Controls;
using DevExpress.XtraEditors;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public sealed partial class ScheduleRoomDialog : OKCancelDialog
    {
        /// <summary>
        /// Shared by DoLoadData, the delete check and DoSave, so rows are loaded, checked and saved
        /// through the same context.
        /// </summary>
        IGMDataContextWrapper _dc;

        public ScheduleRoomDialog()
        {
            this.InitializeComponent();
            this.grvMain.SetEditable(true);
        }

        protected override bool IgnoreCheckingChangedOnClosing => true;

        protected override void Permission()
        {
            bool membership = App.CheckAccess(CheckAccessHelper.Operation.EDIT_MEMBERSHIP_SETTING);
            bool admin = App.CheckAccess(CheckAccessHelper.Operation.SCHEDULE_ADMIN);
            bool edit = App.CheckAccess(CheckAccessHelper.Operation.SCHEDULE_EDIT);
            // OK and Apply are enabled if the user holds any one of the three rights; the grid
            // gets each right separately.
            this.OKCancelPanel.OkButton.Enabled = membership | admin | edit;
            this.OKCancelPanel.ApplyButton.Enabled = membership | admin | edit;
            this.grvMain.SetPermission<ScheduleRoom>(membership, edit, admin);
        }

        protected override void DoInit_Fields()
        {
            this._dc = new GMDataContextWrapper(new GMDataContext(true));
        }

        protected override void DoInit_Common()
        {
            // The Apply-and-new button that the designer shows is hidden at runtime.
            this.OKCancelPanel.ApplyNewButtonVisible = false;
        }

        protected override void DoLoadData()
        {
            this.grdMain.DataSource = ScheduleRoomDAO.Instance.GetList(this._dc);
            base.DoLoadData();
        }

        private void grv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's default error dialog for an invalid row; the column
            // error set in grvMain_ValidateRow is what the user sees, and focus stays on the row.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void grvMain_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            ScheduleRoom row = view.GetRow(e.RowHandle) as ScheduleRoom;
            if (StringHelper.IsBlank(row.Name))
            {
                view.SetColumnError(view.Columns["Name"], "Please enter the name!");
                e.Valid = false;
            }
            else
            {
                // The maximum length comes from the Name column's definition; e.g. with a limit of
                // 50, a 51-character name is rejected with the formatted message.
                int roomLen = DynamicPropertyHelper.GetColumnNameLength<ScheduleRoom>(x => x.Name).Length;
                if (row.Name.Length > roomLen)
                {
                    view.SetColumnError(view.Columns["Name"], string.Format(StringResources.THE_LENGTH_SHOULD_BE_LESS_THAN, roomLen));
                    e.Valid = false;
                    return;
                }
                else
                {
                    var name = row.Name;
                    // Scans visible rows only; negative handles (group, new-item and filter rows)
                    // and the row being validated are skipped. The comparison is exact and
                    // case-sensitive, so 'Room A' and 'room a' both pass.
                    for (Int32 i = 0; i <= view.RowCount - 1; i++)
                    {
                        Int32 rowHandle = view.GetVisibleRowHandle(i);
                        if (rowHandle >= 0 && rowHandle != e.RowHandle)
                        {
                            var m = view.GetRow(rowHandle) as ScheduleRoom;
                            if (m != null && name == m.Name)
                            {
                                view.SetColumnError(view.Columns["Name"], "The room already existed. Please enter another name.");
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                    // Clears any earlier error once the name passes all three checks.
                    view.SetColumnError(view.Columns["Name"], string.Empty);
                }
            }
        }

        private void grdMain_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            // Only Remove on an existing row is checked; a new-item row is removed without the
            // check.
            if (e.Button == this.grdMain.EmbeddedNavigator.Buttons.Remove && !this.grvMain.IsNewItemRow(this.grvMain.FocusedRowHandle))
            {
                ScheduleRoom member = this.grvMain.GetRow(this.grvMain.FocusedRowHandle) as ScheduleRoom;
                // A room with ID 0 or less has not been saved yet, so there is nothing attached to
                // look up.
                if (member != null && member.ID > 0)
                {
                    if (member.HasAttached(_dc))
                    {
                        // Handled stops the grid's removal before the exception reports that the
                        // room is still in use.
                        e.Handled = true;
                        throw new DeleteAttachedEntityException(member.Name, member.ID, string.Empty);
                    }
                    this.grvMain.HasChanges = false;
                }
            }
        }

        protected override OperationResult DoSave(object data = null)
        {
            // Saves through the context that loaded the grid's rows in DoLoadData, then reports
            // success.
            ScheduleRoomDAO.Instance.SaveOrUpdate(this._dc);
            return OperationResult.Success;
        }
    }
}
