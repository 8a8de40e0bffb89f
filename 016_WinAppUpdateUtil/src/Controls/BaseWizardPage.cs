/*
 * Abstract base for the wizard's pages, giving subclasses the shared WizardPageData held by the
 * hosting MainForm; it throws if the page isn't on a MainForm.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using System.Windows.Forms;
using WinApp.UICommon;
using WinApp.UpdateUtil.Base;

namespace WinApp.UpdateUtil.Controls
{
    abstract class BaseWizardPage : WizardPage
    {

        protected WizardPageData WizardPageData
        {
            get { return ((MainForm)this.FindForm()).WizardPageData; }
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }
    }
}
