/*
 * Contract for a control that carries a contact name and call number.
 */
namespace WinApp.Editors.Controls
{
    public interface ICallNumber
    {
        string ContactName { get; set; }
        string CallNumber { get; set; }
    }
}
