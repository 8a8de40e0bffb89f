/*
 * Three file kinds numbered from zero: image, PDF and anything else.
 */
namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    public enum UpdoxMimeType
    {
        Image = 0,
        Pdf,
        Other
    }
}
