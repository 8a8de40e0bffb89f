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
        Fail = 2,
        Succeed = Success,
        Failed = Fail,
        // The failure was already explained to the user.
        Failed_with_known_error_message = Fail,
        // The input did not pass validation.
        Invalid = Fail
    }
}
