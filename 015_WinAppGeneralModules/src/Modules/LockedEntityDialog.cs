/*
 * Lists current entity locks and custom-field locks in two grids, each with an Unlock button
 * column. The constructor fills each grid's type lookup from the enum type passed in, DoLoadData
 * loads both grids from their DAOs, and each button handler releases the focused row's lock
 * through its DAO and then removes that row from its grid.
 */
using System;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules
{
    public partial class LockedEntityDialog : WinApp.Editors.Forms.CloseDialog
    {
        private LockedEntityDialog()
        {
            InitializeComponent();
        }

        public LockedEntityDialog(Type lockableEntityEnumType,Type customFieldEnumType) : this()
        {
            // The click handlers act only when the view has an active ButtonEdit editor, so
            // editing is switched on here although the designer turns it off.
            this.grvMain.SetEditable(true);
            this.lkpType.BindReDDL(EnumHelper.GetMembers(lockableEntityEnumType), "Type");

            this.grvCF.SetEditable(true);
            this.lkpCFEntityType.BindReDDL(EnumHelper.GetMembers(customFieldEnumType), "Type");
        }

        protected override void DoLoadData()
        {
            grdMain.DataSource = EntityAccessLockDAO.GetList();
            grdCF.DataSource = CustomFieldAccessLockDAO.GetList();
            base.DoLoadData();
        }

        private void btnUnlock_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Ignores the click unless the view's active editor is a ButtonEdit.
            if (!(grvMain.ActiveEditor is ButtonEdit))
            {
                return;
            }

            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                EntityAccessLock entityAccess = grvMain.GetFocusedRow() as EntityAccessLock;

                if (entityAccess != null)
                {
                    EntityAccessLockDAO.UnLock(entityAccess.EntityID, entityAccess.EntityTypeID, App.UserName);
                }

                // Drops the row locally, so the grid reflects the unlock without calling
                // DoLoadData again.
                grvMain.DeleteRow(grvMain.FocusedRowHandle);
            }
        }

        private void btnCFUnlock_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!(grvCF.ActiveEditor is ButtonEdit))
            {
                return;
            }

            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                VirtualCustomFieldAccessLock cfAccess = grvCF.GetFocusedRow() as VirtualCustomFieldAccessLock;

                if (cfAccess != null)
                {
                    // A custom-field lock is keyed by entity, type, tab and row, not by user name
                    // as in the entity unlock.
                    CustomFieldAccessLockDAO.UnLock(cfAccess.EntityID, cfAccess.EntityTypeID,cfAccess.TabID,cfAccess.RowID);
                }

                grvCF.DeleteRow(grvCF.FocusedRowHandle);
            }
        }

    }
    
}
