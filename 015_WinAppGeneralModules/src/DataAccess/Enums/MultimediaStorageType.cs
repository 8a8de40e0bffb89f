/*
 * Storage locations numbered 1 to 3; settings store these numbers as text.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum MultimediaStorageType
    {
        SharedServer = 1,

        Database = 2,
        LocalComputer = 3
    }
}
