/*
 * Adds entity-lock handling to a user control: a derived class supplies a LockableConfig,
 * CheckLock acquires the lock and enables the control only when no other user holds it, and the
 * lock is released when the hosting form closes. With the default null config, both steps do
 * nothing.
 */
using System;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules
{
    public class BaseLockableUserControl : BaseUserControl
    {
        protected override void OnVisibleChanged(EventArgs e)
        {
            // In the designer the base handler is skipped too, and no close hook is attached.
            if (this.DesignMode)
            {
                return;
            }

            base.OnVisibleChanged(e);

            if (!Visible)
            {
                return;
            }

            // FindForm returns null until the control sits inside a form; in that case no release
            // hook is attached.
            Form form = this.FindForm();
            if (form != null)
            {
                form.FormClosed += BaseLockableUserControl_FormClosed;
            }
        }
        private void BaseLockableUserControl_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            LockableConfig.Unlock(this.LockableConfig);
        }


        protected virtual LockableConfig LockableConfig
        {
            get
            {
                return null;
            }
        }

        public virtual void CheckLock()
        {
            LockableConfig config = LockableConfig;
            if (config != null)
            {
                // DO NOT want to use using (var dataContextWrapper..)
                // lock and transaction for code beside the following should be out of the scope of following code 
                EntityAccessLockDAO.Lock(config.LockableEntity
                    , config.EntityType
                    , config.EntityID);

                // When another user holds the lock, the message names the entity by the prefix
                // plus LockEntityName, or by the prefix plus the ID when the name is blank; for
                // example, ID 42 gives the prefix followed by 42.
                if (config.LockableEntity.LockedByOther)
                {
                    Enabled = false;
                    string message = config.MessagePrefix;
                    if (StringHelper.IsBlank(config.LockableEntity.LockEntityName))
                    {
                        message = message + config.EntityID.ToString();
                    }
                    else
                    { 
                        message = message + config.LockableEntity.LockEntityName;
                    }
                    Messager.ShowOk(this.FindForm(), new LockedMessage(message, config.LockableEntity).Message);
                }
                else
                {
                    Enabled = true;
                }
            }
        }

    }
}
