/*
 * Button editor for picking a workflow: its list comes from WorkflowList, and a typed code is
 * resolved through WorkflowDAO. The repository item's static constructor registers the pair under
 * the WorkflowButtonEdit name so the editor can be created by name.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.Modules.WorkflowManagement;

namespace WinApp.GeneralModules.Controls
{
    public class WorkflowButtonEdit : BaseButtonEdit
    {
        protected override object DataSource => WorkflowList.GetList();

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return WorkflowDAO.GetSingleByCode(code);
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemWorkflowButtonEdit : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "WorkflowButtonEdit";

        static RepositoryItemWorkflowButtonEdit()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(WorkflowButtonEdit), typeof(RepositoryItemWorkflowButtonEdit));
        }

        public RepositoryItemWorkflowButtonEdit() { }

        public override string EditorTypeName => EditorName;
    }
}
