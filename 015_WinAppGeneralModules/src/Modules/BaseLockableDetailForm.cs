using System;
using System.Windows.Forms;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules
{
    /// <summary>
    /// Add Lock control for Detail Form
    /// derived class overrides LockableConfig if lockable condition is present
    /// </summary>
    public class BaseLockableDetailForm : DetailForm
    {
        public BaseLockableDetailForm()
            : base()
        {
            // Unlock runs on every close, including Cancel; Unlock itself ignores a null config.
            FormClosed += BaseLockableDetailForm_FormClosed;
        }

        private void BaseLockableDetailForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            LockableConfig.Unlock(this.LockableConfig);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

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
                SetOKApplyButtonEnabled(false);
                // Lets derived forms make their own fields read-only; the base does nothing.
                DisableControlOnLocked();
                _canSave = false;
                // FindForm is used as the owner so the message is parented to the containing form.
                Messager.ShowOk(this.FindForm(), new LockedMessage(config).Message);
            }
            else
            {
                SetOKApplyButtonEnabled(true);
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

        protected virtual void DisableControlOnLocked()
        { 
        }
    
    }
}
