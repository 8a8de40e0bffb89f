/*
 * Database check outcome: invalid, already existing, or valid.
 */
namespace WinApp.Editors.Controls
{
    public enum ValidateDatabaseResultType
    {
        Invalid,
        AlreadyExist,
        Valid,
    }
}
