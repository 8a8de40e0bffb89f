/*
 * Flag set of what is new, where Both combines the NewApplication and NewDBVersion bits.
 */
using System;

namespace WinApp.UpdateUtil.Enums
{
    [Flags]
    public enum NewVersionType
    {
        None = 0,
        NewApplication = 1,
        NewDBVersion = 2,
        Both = NewApplication | NewDBVersion
    }
}
