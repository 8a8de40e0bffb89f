/*
 * Shared base for the scanning toolbars, with two jobs. First, a static wrapper runs a camera
 * action and turns one camera-occupied error into a warning. Second, it gives picture-box buttons
 * state images found by resource name: the control's Name plus "_Enter", "_Down", "_Leave" or
 * "_Disabled". Renaming a PictureBox therefore changes which resources it looks up.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.UICommon;

#endregion

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class ToolbarBase : BaseUserControl
    {
        /// <summary>
        /// A null action does nothing. Only a Dynamsoft.UVC.CameraException whose message contains
        /// this exact text is caught; every other exception reaches the caller.
        /// </summary>
        public static void HandleCameraOcuppiedError(Form owner, Action action)
        {
            const string cameraOccupiedError = "Failed to open the selected camera. It's probably occupied by another process";
            try
            {
                if (action != null)
                    action();
            }
            catch (Dynamsoft.UVC.CameraException ex) when (ex.Message.Contains(cameraOccupiedError))
            {
                // display a message box to notify users of the issue
                Messager.ShowWarning(owner, cameraOccupiedError);
            }
        }

        #region Event Handlers

        protected void picbox_MouseEnter(object sender, EventArgs e)
        {
            SetImage(sender, "Enter");
        }

        protected void picbox_MouseDown(object sender, MouseEventArgs e)
        {
            SetImage(sender, "Down");
        }

        protected void picbox_MouseLeave(object sender, EventArgs e)
        {
            SetImage(sender, "Leave");
        }

        /// <summary>
        /// Goes back to the hover image because the cursor is still over the box when the button is
        /// released.
        /// </summary>
        protected void picbox_MouseUp(object sender, MouseEventArgs e)
        {
            SetImage(sender, "Enter");
        }

        #endregion

        #region Methods

        protected void DisableControl(PictureBox box)
        {
            // ResourceManager.GetObject returns null for a missing name, which leaves the box with
            // no image.
            box.Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(box.Name + "_Disabled");
            box.Enabled = false;
        }

        protected void EnableControl(PictureBox box)
        {
            box.Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(box.Name + "_Leave");
            box.Enabled = true;
        }

        /// <summary>
        /// Disabled boxes and senders that are not PictureBoxes are ignored. This way, hover and
        /// press events cannot overwrite the "_Disabled" image that DisableControl set.
        /// </summary>
        private static void SetImage(object sender, string imageSuffix)
        {
            PictureBox box = sender as PictureBox;
            if (box != null && box.Enabled)
            {
                box.Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(box.Name + "_" + imageSuffix);
            }
        }

        /// <summary>
        /// Each call adds another set of handlers, so calling this twice for one box runs every
        /// image swap twice.
        /// </summary>
        protected void SubscribeMouseEvents(PictureBox picbox)
        {
            picbox.MouseDown += new System.Windows.Forms.MouseEventHandler(picbox_MouseDown);
            picbox.MouseEnter += new EventHandler(picbox_MouseEnter);
            picbox.MouseLeave += new EventHandler(picbox_MouseLeave);
            picbox.MouseUp += new System.Windows.Forms.MouseEventHandler(picbox_MouseUp);
        }

        #endregion
    }
}
