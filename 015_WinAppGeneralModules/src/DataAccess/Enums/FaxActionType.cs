/*
 * Actions on a fax: forward, print, or copy to a patient.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum FaxActionType
    {
        Forward = 0,
        Print = 1,
        CopyToPatient = 2
    }
}
