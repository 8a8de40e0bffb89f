/*
 * A keypad control that does no editing itself. Each button click is forwarded as one of four
 * events, with the clicked button as sender, so the host decides how its text changes. The digit
 * buttons and the dot share NumberClick, and a handler can tell which key was pressed from the
 * sender's Text.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    public partial class CalEditNumberPad : BaseUserControl
    {
        public event EventHandler<EventArgs> ExitClick;
        public event EventHandler<EventArgs> BackspaceClick;
        public event EventHandler<EventArgs> ClearClick;
        public event EventHandler<EventArgs> NumberClick;
        public CalEditNumberPad()
        {
            InitializeComponent();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (ExitClick != null) ExitClick(sender, e );
        }
        private void btnCalBack_Click(object sender, EventArgs e)
        {
            if (BackspaceClick != null) BackspaceClick(sender,e);
        }
        private void btnClear_Click(object sender, EventArgs e)
        {

            if (ClearClick != null) ClearClick(sender, e);
        }

        /// <summary>
        /// The null checks skip raising an event when it has no subscribers.
        /// </summary>
        private void btnNumber_Click(object sender, EventArgs e)
        {
            var btn = (SimpleButton)sender;

            if (btn != null)
            {
                if (NumberClick != null) NumberClick(sender, e);
            }
        }
    }
}
