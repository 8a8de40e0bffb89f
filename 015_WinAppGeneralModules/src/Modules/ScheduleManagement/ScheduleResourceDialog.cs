/*
 * A dialog for editing schedule resources in a grid and saving them through a shared data context.
 * DoInit_Fields creates that context, and DoLoadData, the delete check, the rules dialog and
 * DoSave all use it. A constructor flag decides whether grid permission checks run and how the
 * context is built. Rows are validated by name, and deleting a saved resource that is still
 * attached to other data is blocked by throwing an exception.
 */
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public sealed partial class ScheduleResourceDialog : OKCancelDialog
    {
        /// <summary>
        /// Created in DoInit_Fields and shared by loading, deleting, the rules dialog and saving.
        /// </summary>
        private GMDataContextWrapper _dc;
        /// <summary>
        /// Defaults to true; only the one-argument constructor can turn it off.
        /// </summary>
        private readonly bool _isPermissionAndAudit = true;

        public ScheduleResourceDialog()
        {
            InitializeComponent();
            // The designer marks the view read-only, so the grid is made editable here after
            // InitializeComponent.
            grvMain.SetEditable(true);
        }

        public ScheduleResourceDialog(bool isPermissionAndAudit)
            : this()
        {
            _isPermissionAndAudit = isPermissionAndAudit;            
        }

        protected override bool IgnoreCheckingChangedOnClosing
        {
            get { return true; }
        }

        protected override void Permission()
        {
            // When the flag is false, the grid gets no read, write or delete permission checks.
            if (!_isPermissionAndAudit)
            {
                return;
            }
            grvMain.SetPermission<DataAccess.Entities.ScheduleResource>(CheckAccessHelper.Operation.Read,
                CheckAccessHelper.Operation.Write,
                CheckAccessHelper.Operation.Delete);
        }

        protected override void DoInit_Fields()
        {
            // The context is built with the same flag, and hiding ApplyNew overrides the designer
            // setting that makes it visible.
            _dc = new GMDataContextWrapper(new GMDataContext(_isPermissionAndAudit));
            OKCancelPanel.ApplyNewButtonVisible = false;
        }

        protected override void DoLoadData()
        {
            // The grid is bound to the list from the shared context before base.DoLoadData runs.
            grdMain.DataSource = DataAccess.Accessor.ScheduleResourceDAO.GetList(_dc);
            base.DoLoadData();
        }
        
        private void grv_InvalidRowException(object sender,
            DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's default error handling for a row that fails
            // validation.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void grvMain_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            Helpers.UIValidator.ValidateGridNameColumn<DataAccess.Entities.ScheduleResource>(sender as DevExpress.XtraGrid.Views.Grid.GridView, e,"Name");
        }
        private void grdMain_EmbeddedNavigatorButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // The new-item row and unsaved rows (ID 0 or below) are skipped; Handled is set before
            // throwing so the navigator does not remove the row.
            if (e.Button == grdMain.EmbeddedNavigator.Buttons.Remove && !grvMain.IsNewItemRow(grvMain.FocusedRowHandle))
            {
                var entity = grvMain.GetRow(grvMain.FocusedRowHandle) as DataAccess.Entities.ScheduleResource;
                if (entity != null && entity.ID > 0 && entity.HasAttached(_dc))
                {
                    e.Handled = true;
                    throw new Exceptions.DeleteAttachedEntityException(entity.Name,entity.ID, string.Empty);                    
                }
            }
        }      

        protected override OperationResult DoSave(object data = null)
        {
            // Saves through the shared context and reports Success whenever SaveOrUpdate returns.
            DataAccess.Accessor.ScheduleResourceDAO.Instance.SaveOrUpdate(_dc);
            return OperationResult.Success;
        }

        private void BtnRules_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The rules dialog gets the same context _dc and the focused entity; the new-item row
            // is skipped.
            if (!grvMain.IsNewItemRow(grvMain.FocusedRowHandle))
            {
                var entity = grvMain.GetRow(grvMain.FocusedRowHandle) as DataAccess.Entities.ScheduleResource;
                using (var frm = new ScheduleRulesDialog(_dc,entity))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        #region Designer Generated Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
