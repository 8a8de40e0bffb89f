/*
 * Shows, updates and closes one DevExpress wait form of type MainWaitForm through the default
 * SplashScreenManager. Show and hide calls given a parent form are passed to ControlHelper.Invoke
 * with that form; calls without a parent run on the calling thread. Every entry point first checks
 * whether a splash form is already visible, so a repeated show doesn't open a second form and a
 * hide with nothing shown does nothing. Exceptions from the splash manager are swallowed, so
 * callers never see a failure.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraSplashScreen;
using WinApp.UICommon;
using ControlHelper = WinApp.UICommon.ControlHelper;

namespace WinApp.Editors.Forms
{
    public class MainWaitFormHelper : IMainWaitFormHelper
    {
        public void SetCurrentDescription(string description)
        {
            try
            {
                // With no visible wait form the new description is dropped, not kept for a later
                // show.
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.Default?.SetWaitFormDescription(description);
                    // DoEvents pumps pending messages so the changed text can repaint while the
                    // caller keeps this thread busy.
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
            }
        }

        public void ShowWaitForm(Form parentForm,string description = "Waiting...")
        {
            if (parentForm != null)
            {
                // A parent whose handle isn't created yet makes the call do nothing, so no wait
                // form appears at all.
                if(parentForm.IsHandleCreated)
                {
                    ControlHelper.Invoke(parentForm, () => ShowMeCore(parentForm, description));
                }
            }
            else
            {
                ShowMeCore(null, description);
            }
        }

        public void HidenWaitForm(Form parentForm = null)
        {
            if (parentForm != null)
            {
                ControlHelper.Invoke(parentForm, () => CloseSplashScreenForm(parentForm));
            }
            else
            {
                try
                {
                    CloseSplashScreenForm(null);
                }
                catch
                {
                }
            }
        }

        private static void CloseSplashScreenForm(Form parent)
        {
            try
            {
                if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseForm(false, 0, parent);
                }
            }
            catch
            {
            }
        }

        private static void ShowMeCore(Form parentForm, string description)
        {
            try
            {
                // Reduces to "no default manager, or its form is hidden"; only then is a new form
                // shown.
                if (SplashScreenManager.Default == null ||
                    SplashScreenManager.Default != null && !SplashScreenManager.Default.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowForm(parentForm, typeof(MainWaitForm), false, false);
                    // The description is set after ShowForm, once the default manager refers to
                    // the newly shown form.
                    SplashScreenManager.Default?.SetWaitFormDescription(description);
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
