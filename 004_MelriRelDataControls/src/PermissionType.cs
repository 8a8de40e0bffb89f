/*
 * Lists the two permission effects, visibility (0) and enablement (1).
 */
namespace MelriRel.DataControls
{
    public enum PermissionType
    {
        Visible = 0,
        Enabled = 1
    }
}
