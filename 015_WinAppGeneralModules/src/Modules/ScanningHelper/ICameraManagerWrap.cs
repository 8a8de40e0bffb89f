using System.Collections.Generic;
using Dynamsoft.UVC;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    // What the scanning screens use of the webcam manager (CameraManagerWrap wraps the device library).
    public interface ICameraManagerWrap : System.IDisposable
    {
        Camera SelectCamera(short cameraIndex);
        List<string> GetCameraNames();
        string CurrentSourceName { get; }
        string DefaultSourceName { get; }
    }
}
