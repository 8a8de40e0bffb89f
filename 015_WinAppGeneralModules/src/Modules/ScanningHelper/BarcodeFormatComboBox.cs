/*
 * A combo box of barcode format names. Initialize fills it with "All" first and the single
 * symbologies after it, then selects "All".
 */
using System.Windows.Forms;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class BarcodeFormatComboBox : ComboBox
    {
        public void Initialize()
        {
            Items.Add("All");
            Items.Add("OneD");
            Items.Add("Code 39");
            Items.Add("Code 128");
            Items.Add("Code 93");
            Items.Add("Codabar");
            Items.Add("Interleaved 2 of 5");
            Items.Add("EAN-13");
            Items.Add("EAN-8");
            Items.Add("UPC-A");
            Items.Add("UPC-E");
            Items.Add("PDF417");
            Items.Add("QRCode");
            Items.Add("Datamatrix");
            Items.Add("Industrial 2 of 5");

            // Selects "All" at index 0. Items is never cleared here, so each call to Initialize
            // appends all fifteen names again.
            SelectedIndex = 0;
        }
    }
}
