/*
 * Keeps a single static DevExpress wait form for the whole program. ShowWaitForm closes any
 * earlier one, builds a new form with the description, shows it over the owner or the active form,
 * and pumps messages so that it paints. HidenWaitForm closes the form and forgets it. SetCaption
 * and SetDescription pass the text to the base form and to a progress panel that fills it.
 */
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

        private static MainWaitForm _shown;

        // Shows the wait form over the owner (the active form when null) until HidenWaitForm.
        public static void ShowWaitForm(Form owner, string description)
        {
            // Closing the earlier form first keeps a second call from leaving an orphaned wait
            // form on screen.
            HidenWaitForm(owner);
            _shown = new MainWaitForm { StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
            _shown.SetDescription(description);
            var o = owner ?? Form.ActiveForm;
            // A missing or disposed owner shows the form without an owner.
            if (o != null && !o.IsDisposed) _shown.Show(o); else _shown.Show();
            // DoEvents lets the form paint before the caller's long task blocks the UI thread.
            Application.DoEvents();
        }

        public static void HidenWaitForm(Form owner)
        {
            if (_shown == null) return;
            // A form already disposed is not closed again, and the reference is cleared either
            // way, so the next show starts fresh.
            if (!_shown.IsDisposed) _shown.Close();
            _shown = null;
        }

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
