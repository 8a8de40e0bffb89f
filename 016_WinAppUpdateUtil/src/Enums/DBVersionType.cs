/*
 * Whether an update has a DB script, and if so whether it sits in a folder or is embedded in an
 * MSP.
 */
namespace WinApp.UpdateUtil.Enums
{
    public enum DBVersionType
    {
        WithoutDBVersion = 0,
        DBScriptInFolder,
        DBScriptEmbeddedInMsp
    }
}
