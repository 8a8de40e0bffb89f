/*
 * Message box kinds numbered one to five; each Description attribute gives the display text, such
 * as Sent Items for Sent.
 */
using System.ComponentModel;

namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum MessageBoxType
    {
        [Description("Information")]
        Info = 1,
        [Description("Deleted Items")]
        Deleted = 2,
        [Description("Inbox")]
        Inbox = 3,
        [Description("Pending Items")]
        Pending = 4,
        [Description("Sent Items")]
        Sent = 5
    }
}
