/*
 * Update sources, where Unknown is 0 so an unset value reads as Unknown.
 */
namespace WinApp.UpdateUtil.Enums
{
    public enum UpdateMethod
    {
        Unknown = 0,
        FTP = 2,
        Folder = 3
    }
}
