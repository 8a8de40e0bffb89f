/*
 * Outcome of running one script file. ErrorMessage is empty on success; otherwise it is the
 * resource message with the file name filled in.
 */
using WinApp.Resources;

namespace WinApp.GeneralModules.Interfaces
{
    public class ScriptResult
    {
        public bool IsSuccess { get; private set; }
        public string FileName { get; private set; }

        public string ErrorMessage
        {
            get
            {
                if (IsSuccess)
                    return string.Empty;
                return string.Format(StringResources.THERE_ARE_ERRORS_IN_SQLSCRIPTS, FileName);
            }
        }

        public ScriptResult(bool isSuccess, string fileName)
        {
            IsSuccess = isSuccess;
            FileName = fileName;
        }
    }
}
