/*
 * Provides a button editor whose pick list is the HMItemNameMgr item list, reduced to anonymous
 * rows of ID, Code, Name, Description and ChartField. A typed code resolves to an entity by an
 * exact Code match against the same list. The repository item class registers the editor under
 * EditorName in its static constructor, so the name returned by EditorTypeName matches that
 * registration.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using MelriRel.DataAccess.Entities;
using DevExpress.XtraEditors.Registrator;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;


namespace MelriRel.DataControls
{
	/// <summary>
	/// Standard item editor.
	/// </summary>
	public class HMTemplateItemButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                // Each read creates a new DataContextWrapper and calls GetList again, rather than
                // reusing an earlier result.
                return MelriRel.BussinessManager.Guides.HMItemNameMgr.GetList(new MelriRel.DataAccess.DataContextWrapper(false))
                        .Select(p => new { p.ID, p.Code, p.Name, p.Description, p.ChartField });
            }
        }

        protected override Func<Form> QuickFormFactory
        {
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms()[typeof(HMTemplateItemButtonEdit)]; }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            // Returns null when no item's Code equals the given code exactly, or when the found
            // item is not an INameCodeEntity.
            return MelriRel.BussinessManager.Guides.HMItemNameMgr.GetList(new MelriRel.DataAccess.DataContextWrapper(false))
                        .FirstOrDefault(p => p.Code == code) as INameCodeEntity;
        }

        protected override string FormCaption
        {
            get { return "Items"; }
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemHMTemplateItemButtonEdit : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "RepositoryItemHMTemplateItemButtonEdit";

        static RepositoryItemHMTemplateItemButtonEdit()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(HMTemplateItemButtonEdit), typeof(RepositoryItemHMTemplateItemButtonEdit));
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
