/*
 * Extends the module permission check with a separate group permission method.
 */
namespace MelriRel.DataControls
{
    public interface IGroupPermissionItem : IPermissionItem
    {
        void PermissionGroup();
    }
}
