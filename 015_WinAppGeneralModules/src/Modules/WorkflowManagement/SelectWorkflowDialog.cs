/*
 * Lets the user pick one workflow from a lookup. On OK, DoValidation rejects an empty choice, then
 * DoSave copies the chosen key and its shown text into the public fields, which the caller reads
 * once the dialog closes.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using WinApp.Editors;
using WinApp.UICommon;
using WinApp.UpdateUtil;
using WinApp.Editors.Forms;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;

namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    public partial class SelectWorkflowDialog : OKCancelDialog
    {
        public int SelectedWorkflowID;
        public string SelectedWorkflowName;

        public SelectWorkflowDialog()
        {
            InitializeComponent();

            OKCancelPanel.ApplyButtonVisible = false;
        }
        protected override bool DoValidation(out string errorText)
        {
            // The lookup allows null input and has a Delete button, so the value can be cleared
            // again after a pick; this check stops an empty selection from reaching DoSave.
            if (lkpWorkflow.EditValue == null)
            {
                errorText = "Please select the workflow.";
                return false;
            }

            return base.DoValidation(out errorText);
        }
        protected override OperationResult DoSave(object data = null)
        {
            SelectedWorkflowID = lkpWorkflow.EditValue.GetInt();
            // Text is the name shown in the lookup, not the key held in EditValue.
            SelectedWorkflowName = lkpWorkflow.Text;

            return OperationResult.Success;
        }
    }
}
