/*
 * The object kind a sequence number is drawn for, numbered one to three.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum SequenceNumberType
    {
        CustomTab = 1,
        Workflow = 2,
        MessageTemplate = 3,
    }
}
