/*
 * Lists TWAIN scanners first and cameras after them in one combo box. An index below the scanner
 * count is a scanner, and a later index is a camera offset by that count. Initialize then restores
 * the saved ResourceType index when it falls within the list.
 */
using Dynamsoft.TWAIN;
using Dynamsoft.UVC;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.ScanningHelper;
using System.Windows.Forms;

namespace WinApp.GeneralModules
{
    public class TwainSourceComboBox : ComboBox
    {
        public void Initialize(ITwainManagerWrap twainManager, ICameraManagerWrap cameraManager, ScanSetting setting)
        {
            if (twainManager.SourceCount > 0)
            {
                this.AddScanners(twainManager);
                Enabled = true;
            }

            // A null camera list makes this comparison false, so it is treated like an empty one.
            if (cameraManager.GetCameraNames()?.Count > 0)
            {
                this.AddCameras(cameraManager);
            }

            if (Items.Count > 0)
            {
                this.SelectedIndex = 0;
            }

            if (setting.ResourceType < this.Items.Count)
            {
                this.SelectedIndex = setting.ResourceType;
            }
        }

        public Camera GetCamera(ICameraManagerWrap cameraManager, int scannerCount)
        {
            // Example: with three scanners, selected index 4 maps to camera 1; check
            // IsCameraSelected first.
            short cameraIndex = (short)this.SelectedIndex;
            return cameraManager.SelectCamera((short)(cameraIndex - scannerCount));
        }

        public bool IsScannerSelected(ITwainManagerWrap twainManager)
        {
            return (this.SelectedIndex < twainManager.SourceCount) && (this.SelectedIndex > -1);
        }

        public bool IsCameraSelected(ITwainManagerWrap twainManager)
        {
            return !this.IsScannerSelected(twainManager) && (this.SelectedIndex > -1);
        }

        public void AddScanners(ITwainManagerWrap twainManager)
        {
            // Only AddScanners clears the list, so scanners must be added before cameras.
            this.Items.Clear();
            for (int i = 0; i < twainManager.SourceCount; i++)
            {
                this.Items.Add(twainManager.SourceNameItems((short)i));
            }
        }

        public void AddCameras(ICameraManagerWrap cameraManager)
        {
            for (int i = 0; i < cameraManager.GetCameraNames().Count; i++)
            {
                this.Items.Add(cameraManager.GetCameraNames()[i]);
            }
        }
    }
}
