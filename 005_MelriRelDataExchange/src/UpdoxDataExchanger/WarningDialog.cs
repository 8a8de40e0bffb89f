// A warning shown to the user with Continue (OK) and Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    /// <summary>
    /// ShowDialog returns OK when Continue is pressed and Cancel for the Cancel button; closing the
    /// window also gives Cancel.
    /// </summary>
    public class WarningDialog : Form
    {
        public WarningDialog(string message)
        {
            Text = "Warning";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Centers on the owner when it is shown with one.
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 150);
            var icon = new PictureBox { Image = SystemIcons.Warning.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) };
            // The label is a fixed 350 by 90 area, so a long message is cut off instead of growing
            // the dialog.
            var label = new Label { Text = message, Location = new Point(56, 12), Size = new Size(350, 90) };
            var ok = new Button { Text = "Continue", DialogResult = DialogResult.OK, Location = new Point(238, 112), Size = new Size(80, 26) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(326, 112), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { icon, label, ok, cancel });
            // Enter presses Continue and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
