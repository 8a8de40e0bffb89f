using System;
using System.Windows.Forms;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules
{
    /// <summary>
    /// Add Lock control for OkCancel Form
    /// derived class overrides LockableConfig if lockable condition is present
    /// </summary>
    public class BaseLockableOKCancelDialog : OKCancelDialog
    {
        public BaseLockableOKCancelDialog()
            : base()
        {
            // Unlock runs on every close, including Cancel; Unlock itself ignores a null config.
            FormClosed += BaseLockableOKCancelDialog_FormClosed;
        }

        private void BaseLockableOKCancelDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            LockableConfig.Unlock(this.LockableConfig);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The designer has no database or lock entity, so locking is skipped there.
            if (DesignMode)
            {
                return;
            }

            LockableConfig config = LockableConfig;
            if (config == null)
            {
                return;
            }

            // DO NOT want to use using (var dataContextWrapper..)
            // lock and transaction for code beside the following should be out of the scope of following code 
            EntityAccessLockDAO.Lock(config.LockableEntity, config.EntityType, config.EntityID);

            // Lock is expected to fill LockedByOther on the same entity instance read here.
            if (config.LockableEntity.LockedByOther)
            {
                SetOkButtonEnabled(false);
                // Disabling the button alone still leaves other save paths; _canSave blocks those
                // too.
                _canSave = false;
                Messager.ShowOk(this, new LockedMessage(config).Message);
            }
            else
            {
                SetOkButtonEnabled(true);
            }
        }

        /// <summary>
        /// Read both on show and on close, so an override should return the same entity and ID each
        /// time.
        /// </summary>
        protected virtual LockableConfig LockableConfig
        {
            get
            {
                return null;
            }
        }

    }
}
