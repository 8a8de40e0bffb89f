/*
 * Shows a pop-up alert for one SimpleMessage and turns a click on it into a request to open that
 * message. Callers set Msg, subscribe to OpenMessageBox, then call ShowMessage. A click on the
 * pop-up body or on its Open button raises OpenMessageBox, and every click path then hides the
 * pop-up. Both constructors give the same setup: a three-second auto-close delay, an Open and a
 * Delete button, and the two click handlers.
 */
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.Events;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.Resources;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public class MessageAlert : AlertControl
    {
        private IContainer components;

        /// <summary>
        /// Raised with the current Msg as sender and its MessageID as the argument; with no
        /// subscriber, a click only hides the pop-up.
        /// </summary>
        public event IntEventHandler OpenMessageBox;

        /// <summary>
        /// Read by ShowMessage and by both click handlers, so it must be set before the alert is
        /// shown.
        /// </summary>
        public SimpleMessage Msg { get; set; }

        public MessageAlert()
        {
            this.InitializeComponent();
            // AutoFormDelay is in milliseconds, so the pop-up closes itself after 3000 ms, or
            // three seconds.
            this.AutoFormDelay = 3000;
            this.CreateAlertButton();
            base.AlertClick += new AlertClickEventHandler(this.MessageAlertControl_AlertClick);
            base.ButtonClick += new AlertButtonClickEventHandler(this.MessageAlertControl_ButtonClick);
        }

        public MessageAlert(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.AutoFormDelay = 3000;
            this.Buttons.Clear();
            this.CreateAlertButton();
            base.AlertClick += new AlertClickEventHandler(this.MessageAlertControl_AlertClick);
            base.ButtonClick += new AlertButtonClickEventHandler(this.MessageAlertControl_ButtonClick);
        }

        private void MessageAlertControl_AlertClick(object sender, AlertClickEventArgs e)
        {
            OpenMessageBox?.Invoke(Msg, Msg.MessageID);
            e.AlertForm.Hide();
        }
        
        private void MessageAlertControl_ButtonClick(object sender, AlertButtonClickEventArgs e)
        {
            // Only the button named "Open" opens the message; the "Delete" button only hides the
            // pop-up.
            if (e.Button.Name == "Open")
            {
                OpenMessageBox?.Invoke(Msg, Msg.MessageID);
            }

            e.AlertForm.Hide();
        }

        public void ShowMessage(Form owner)
        {
            // Msg.From becomes the caption and Msg.Subject the text, while the hot-tracked text is
            // left empty.
            base.Show(owner, Msg.From, Msg.Subject, string.Empty, ImageResources.NewMail_32x32);
        }

        private void CreateAlertButton()
        {
            // Clear Alert Button
            this.Buttons.Clear();
            
            AlertButton alertButton1 = new AlertButton();
            // The Open button is a check button that starts pressed, so its down image (index 1)
            // is drawn rather than index 0.
            alertButton1.Down = true;
            alertButton1.Hint = "Open";
            alertButton1.ImageDownIndex = 1;
            alertButton1.ImageIndex = 0;
            alertButton1.Name = "Open";
            alertButton1.Style = AlertButtonStyle.Check;

            AlertButton alertButton2 = new AlertButton();
            alertButton2.Hint = "Delete";
            alertButton2.ImageIndex = 6;
            alertButton2.Name = "Delete";

            this.Buttons.Add(alertButton1);
            this.Buttons.Add(alertButton2);

            // Without the pin button, a pop-up cannot be pinned open past its auto-close delay.
            base.ShowPinButton = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
