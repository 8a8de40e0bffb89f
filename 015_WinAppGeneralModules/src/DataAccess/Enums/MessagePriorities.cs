/*
 * Message priorities from Urgent at 1 to Low at 4, each with a Description attribute holding its
 * display text.
 */
using System.ComponentModel;

namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum MessagePriorities
    {
        [Description("Urgent")]
        Urgent = 1,

        [Description("High")]
        High = 2,

        [Description("Normal")]
        Normal = 3,

        [Description("Low")]
        Low = 4
    }
}
