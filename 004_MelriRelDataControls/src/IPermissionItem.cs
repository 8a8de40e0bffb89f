/*
 * Declares the single method an item uses to check module permission.
 */
namespace MelriRel.DataControls
{
    public interface IPermissionItem
    {
        void CheckModulePermission();
    }
}
