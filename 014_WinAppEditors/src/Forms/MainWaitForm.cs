using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace WinApp.Editors.Forms
{
    // The wait form shown over the main window while a long task runs.
    public class MainWaitForm : WaitForm
    {
        private readonly ProgressPanel _progressPanel;

        public MainWaitForm()
        {
            _progressPanel = new ProgressPanel { Dock = DockStyle.Fill, Caption = "Please Wait", Description = "Waiting..." };
            Controls.Add(_progressPanel);
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            _progressPanel.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            _progressPanel.Description = description;
        }
    }
}
