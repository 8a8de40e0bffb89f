/*
 * Bar button whose visibility or enabled state follows a permission check for an optional
 * operation.
 */
using DevExpress.XtraBars;
using static WinApp.CheckAccessHelper;

namespace MelriRel.DataControls
{
    public class PermissionBarButtonItem : BarButtonItem, IPermissionItem
    {
        protected Operation? _op;
        
        /// <summary>
        /// Setting a value re-checks access at once and always drives Visibility, whatever
        /// PermissionType says; setting null leaves the current state untouched.
        /// </summary>
        public virtual Operation? Op
        {
            get { return _op; }
            set
            {
                _op = value;
                if (value.HasValue)
                {
                    Visibility = WinApp.App.CheckAccess(value.Value) ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
        }

        public virtual void CheckModulePermission()
        {
            if (_op.HasValue)
            {
                if (PermissionType == PermissionType.Visible)
                {
                    Visibility = WinApp.App.CheckAccess(_op.Value) ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
                else
                {
                    Enabled = WinApp.App.CheckAccess(_op.Value);
                }
            }
        }

        /// <summary>
        /// Subclasses override this to switch CheckModulePermission from hiding the item to
        /// disabling it.
        /// </summary>
        protected virtual PermissionType PermissionType
        {
            get { return PermissionType.Visible; }
        }
    }
}
