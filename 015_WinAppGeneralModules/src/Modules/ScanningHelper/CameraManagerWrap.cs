/*
 * Wraps the SDK's CameraManager behind ICameraManagerWrap. Camera selection, the camera name list
 * and the current and default source names all go to one manager, which the constructor creates
 * and Dispose releases.
 */
using System;
using Dynamsoft.UVC;
using System.Collections.Generic;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class CameraManagerWrap : ICameraManagerWrap, IDisposable
    {
        private readonly CameraManager _cameraManager;

        public CameraManagerWrap()
        {
            // The manager is built with a license key string as soon as the wrapper is
            // constructed.
            _cameraManager = new CameraManager("YOUR-DYNAMSOFT-LICENSE-KEY");
        }
        public void Dispose()
        {
            _cameraManager?.Dispose();
        }

        /// <summary>
        /// Each member forwards straight to _cameraManager with no extra checks, so results and
        /// exceptions are the SDK's own.
        /// </summary>
        public Camera SelectCamera(short cameraIndex)
        {
            return _cameraManager.SelectCamera(cameraIndex);
        }

        public List<string> GetCameraNames()
        {
            return _cameraManager.GetCameraNames();
        }

        public string CurrentSourceName => _cameraManager.CurrentSourceName;

        public string DefaultSourceName => _cameraManager.DefaultSourceName;
    }
}
