/*
 * Lets the user pick a webcam resolution and grab one frame into an ImageCore. The grab button
 * starts disabled and is enabled only when Initialize sees at least one camera name.
 * GrabCameraImage runs a single guarded grab: it checks that the button is enabled and disables
 * it. It then applies the chosen resolution and loads the frame, turning a camera-occupied error
 * into a warning. Whatever the outcome, it closes the camera UI and camera, re-enables the button
 * and runs the caller's callback.
 */
#region Using Directives

using WinApp.GeneralModules.DataAccess.Entities;
using Dynamsoft.Common;
using Dynamsoft.Core;
using Dynamsoft.UVC;
using System;
using System.Drawing;
using System.Windows.Forms;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.UICommon;

#endregion

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public partial class GrabCameraPanel : ToolbarBase
    {
        /// <summary>
        /// Forwards subscriptions to the picture box's Click, so handlers receive the picture box
        /// as sender.
        /// </summary>
        public event EventHandler GrabClick
        {
            add { picboxGrab.Click += value; }
            remove { picboxGrab.Click -= value; }
        }

        public CamResolution Resolution => cbxResolutionForWebcam.SelectedResolution;

        #region Constructors

        public GrabCameraPanel()
        {
            InitializeComponent();

            picboxGrab.MouseDown += new System.Windows.Forms.MouseEventHandler(picbox_MouseDown);
            picboxGrab.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxGrab.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxGrab.MouseUp += new System.Windows.Forms.MouseEventHandler(picbox_MouseUp);

            DisableControl(picboxGrab);
            // The checkbox is forced checked and then hidden; Initialize can still enable it.
            chkShowUIForWebcam.Checked = true;

            chkShowUIForWebcam.Visible = false;
        }

        #endregion

        #region Methods

        public void Initialize(ICameraManagerWrap _cameraManager)
        {
            // A null name list makes the ?.Count comparison false, the same as an empty list.
            // Nothing here ever disables controls again.
            if (_cameraManager.GetCameraNames()?.Count > 0)
            {
                chkShowUIForWebcam.Enabled = true;
                cbxResolutionForWebcam.Enabled = true;
                EnableControl(picboxGrab);
            }
        }

        public void PopulateSetting(ScanSetting setting)
        {
            // Stores the combo's index, not the resolution value itself; -1 when nothing is
            // selected.
            setting.ResolutionForCam = cbxResolutionForWebcam.SelectedIndex;
        }

        public void InitializeResolution(Camera camera, ScanSetting setting)
        {
            cbxResolutionForWebcam.Initialize(camera.SupportedResolutions, setting);
        }

        public void EnableButtons()
        {
            EnableControl(picboxGrab);
        }

        public void DisableButtons()
        {
            DisableControl(picboxGrab);
        }

        private bool DoValidation()
        {
            // The button's Enabled flag acts as the gate. It is false before a camera is found and
            // while a grab is running, because GrabCameraImage disables it first.
            return picboxGrab.Enabled;
        }

        public void GrabCameraImage(Camera camera, CameraUI cameraUI, ImageCore imageCore,Action checkImgeCount)
        {
            if (!DoValidation())
                return;

            try
            {
                DisableButtons();
                // Only the camera-occupied CameraException is swallowed, as a warning; any other
                // exception propagates after the finally block runs.
                HandleCameraOcuppiedError(FindForm(), () => GrabCameraImageCore(camera, cameraUI, imageCore));
            }
            finally
            {
                // Every call ends with the camera UI and camera closed, whether the grab succeeded
                // or failed.
                cameraUI?.Close();
                camera?.Close();
                EnableButtons();
                if (checkImgeCount!=null)
                {
                    checkImgeCount();
                }
                
            }
        }

        public void GrabCameraImageCore(Camera camera ,CameraUI cameraUI,ImageCore imageCore)
        {
                var resolution = Resolution;
                // An empty resolution leaves the camera at its current resolution and the UI size
                // untouched.
                if (!resolution.IsEmpty())
                {
                    camera.CurrentResolution = resolution;
                    // The UI window's client area is resized to match the frame only when the UI
                    // exists and is not disposed.
                    if (cameraUI != null && !cameraUI.IsDisposed)
                    {
                        cameraUI.ClientSize = resolution.Size();
                    }
                }

                var bitmap = camera.GrabImage();
                imageCore.IO.LoadImage(bitmap);
        }

        #endregion
    }
}
