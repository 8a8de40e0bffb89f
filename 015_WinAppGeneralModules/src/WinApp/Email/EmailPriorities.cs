/*
 * Email priorities from Urgent at 1 to Low at 4, the same numbering as MessagePriorities.
 */
namespace WinApp.Email
{
    public enum EmailPriorities
    {
        Urgent = 1,
        High = 2,
        Normal = 3,
        Low = 4
    }
}
