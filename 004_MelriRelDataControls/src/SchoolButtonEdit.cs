/*
 * Provides a button editor for schools. The list it shows comes from SchoolList, a typed code is
 * resolved to an entity through SchoolMgr, and the quick-add form factory is looked up from
 * IQuickAddHelper by this editor's type. The repository item registers the editor under the name
 * SchoolButtonEdit so grids and repositories can create it.
 */
namespace MelriRel.DataControls
{
    using BussinessManager.Dictionaries;
    using BussinessManager.ListData;
    using DevExpress.XtraEditors.Repository;
    using System;
    using System.Linq;
    using WinApp;
    using WinApp.DataAccess.Interfaces;
    using WinApp.Editors.Controls;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.UICommon;

    [System.Drawing.ToolboxBitmap(typeof(SchoolButtonEdit), "SchoolButtonEdit.bmp")]
    public class SchoolButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get { return SchoolList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return SchoolMgr.GetSingleByCode(code);
        }

        protected override Func<System.Windows.Forms.Form> QuickFormFactory
        {
            get
            {
                // Picks the factory whose key is typeof(SchoolButtonEdit) from the forms returned
                // by IQuickAddHelper; the first match wins.
                return L.Get<IQuickAddHelper>().GetQuickAddForms().Where(p => p.Key == typeof(SchoolButtonEdit)).FirstOrDefault().Value;
            }
        }

        protected override string FormCaption
        {
            get { return "Schools"; }
        }
    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemSchoolButtonEdit : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "SchoolButtonEdit";

        static RepositoryItemSchoolButtonEdit()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(SchoolButtonEdit), typeof(RepositoryItemSchoolButtonEdit));
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
