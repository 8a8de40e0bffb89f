using System;

namespace WinApp.Editors
{
    /// <summary>
    /// Because of Flags, Success | Fail (3) can be combined, and NoAction is the zero value.
    /// </summary>
    [Flags]
    public enum OperationResult
    {
        NoAction = 0,
        Success = 1,
        Fail = 2
    }
}
