// Stands in for DevExpress (DevExpress.XtraWaitForm and DevExpress.XtraSplashScreen (wait forms shown over their parent)): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : XtraEditors.PanelControl
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter, Text = "Please Wait" };
        private readonly Label _description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Loading ..." };
        public ProgressPanel() { Controls.Add(_description); Controls.Add(_caption); }
        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        /// <summary>
        /// ShowCaption and ShowDescription never hide the labels, and WaitAnimationType shows no
        /// animation in this stub, unlike DevExpress, where these settings take effect.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        public bool ShowDescription { get; set; } = true;
        public int WaitAnimationType { get; set; }
    }

    public class WaitForm : XtraEditors.XtraForm
    {
        public WaitForm() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterParent; ShowInTaskbar = false; Size = new Size(246, 73); }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    // Shows one wait form at a time over its parent.
    public class SplashScreenManager
    {
        public static bool ActivateParentOnSplashFormClosing { get; set; }
        public static bool ActivateParentOnWaitFormClosing { get; set; }
        public static SplashScreenManager Default { get; private set; }

        private Form _form;
        public bool IsSplashFormVisible => _form != null && _form.Visible;

        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut)
        {
            CloseForm(false, 0, parentForm);
            var form = (Form)Activator.CreateInstance(formType);
            form.StartPosition = parentForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            if (parentForm != null && parentForm.IsHandleCreated) form.Show(parentForm); else form.Show();
            Default = new SplashScreenManager { _form = form };
        }

        public static void ShowForm(Type formType) { ShowForm(null, formType, false, false); }

        /// <summary>
        /// Both throwExceptionIfAlreadyClosed and closingDelay are ignored here, unlike DevExpress,
        /// which can throw when no form is open and can wait before closing.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm)
        {
            var d = Default;
            Default = null;
            if (d?._form == null) return;
            d._form.Close();
            d._form.Dispose();
            if (ActivateParentOnWaitFormClosing && parentForm != null && parentForm.IsHandleCreated) parentForm.Activate();
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed) { CloseForm(throwExceptionIfAlreadyClosed, 0, null); }

        public void SetWaitFormDescription(string description) { (_form as WaitForm)?.SetDescription(description); }
        public void SetWaitFormCaption(string caption) { (_form as WaitForm)?.SetCaption(caption); }
        public void SendCommand(Enum cmd, object arg) { (_form as WaitForm)?.ProcessCommand(cmd, arg); }
    }
}
