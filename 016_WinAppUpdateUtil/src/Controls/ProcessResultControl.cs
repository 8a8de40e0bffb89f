/*
 * Shows the final outcome of a wizard run. ShowMessage records the result flag and passes any
 * exception to ExceptionHelper. It then waits for this control's window handle and queues UI work
 * that moves the wizard to its completion page and sets the label text, colour and icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using WinApp.UpdateUtil.Properties;
using WinApp.UICommon;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(false)]
    public partial class ProcessResultControl : UserControl
    {
        private bool _sucsess;

        public ProcessResultControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read-only and hidden from the designer. It returns the flag from the latest ShowMessage
        /// call, or false before any call.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Success
        {
            get
            {
                return _sucsess;
            }
        }

        public void ShowMessage(string message, bool sucess, CustomWizardControl wizardControl, Exception ex)
        {
            _sucsess = sucess;

            if (ex != null)
            {
                ExceptionHelper.HandleCatched(ex);
            }

            // Blocks the calling thread, polling every 100 ms, until the window handle exists, so
            // the action below can be marshalled through this control.
            while (!IsHandleCreated)
            {
                Thread.Sleep(100);
            }

            Action action = () =>
            {
                // Takes the first CompletionWizardPage in the wizard's page list.
                var page = wizardControl.Pages.OfType<CompletionWizardPage>().FirstOrDefault();
                wizardControl.SelectedPage = page;

                lblResult.Text = message;
                if (sucess)
                {
                    lblResult.ForeColor = Color.Blue;
                    peResult.Image = Properties.Resources.computer_accept_icon;
                }
                else
                {
                    lblResult.ForeColor = Color.Red; 
                    peResult.Image = Properties.Resources.computer_wrong_icon;
                }
            };
            ControlHelper.BeginInvoke(this, action);
        }

    }
}
