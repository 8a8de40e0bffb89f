/*
 * Provides the top strip of a form: a label that drags the window and a close button. The minimise
 * button is hidden, though its click handler is still wired. The move works in two steps:
 * MouseDown stores the grab point, and each MouseMove with the left button held moves the
 * containing form.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public partial class ControlBoxToolbar : ToolbarBase
    {
        #region Fields

        private Point _mouse_offset;

        #endregion

        #region Constructors

        public ControlBoxToolbar()
        {
            InitializeComponent();
            // Keeps the minimise button hidden, so only close shows; both still get the hover and
            // press image swaps.
            picboxMin.Visible = false;

            SubscribeMouseEvents(picboxMin);
            SubscribeMouseEvents(picboxClose);
        }

        #endregion

        #region Event Handlers

        private void lbMoveBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the negated press position in label coordinates. For example, a press at
            // (100,10) stores (-100,-10).
            _mouse_offset = new Point(-e.X, -e.Y);
        }

        private void lbMoveBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Control.MousePosition is in screen coordinates. With the cursor at (500,300) and
                // an offset of (-100,-10), the form moves to (400,290).
                Point mousePosition = MousePosition;

                mousePosition.Offset(_mouse_offset.X, _mouse_offset.Y);

                Form form = this.FindForm();
                if (form != null)
                    form.Location = mousePosition;
            }
        }

        private void picboxClose_Click(object sender, EventArgs e)
        {
            // FindForm returns null when the toolbar is not hosted on a form, and the
            // null-conditional then skips the close.
            FindForm()?.Close();
        }

        private void picboxMin_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form != null)
                form.WindowState = FormWindowState.Minimized;
        }

        #endregion
    }
}
