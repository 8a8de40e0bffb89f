/*
 * Provides a button editor over label print layouts. The pick list comes from
 * PatientOrderMgr.GetLabelPrintLayouts(false), while a typed code is resolved by a separate call
 * to PrintLayoutDAO.GetSingleByCode rather than by searching the displayed list. The repository
 * item registers the editor under EditorName in its static constructor, so EditorTypeName returns
 * the registered name.
 */
using System.Windows.Forms;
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
	public class OrderLabelPrintLayoutButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            // The call runs on every access, and its result is handed over as it is, with no
            // projection.
            get { return MelriRel.BussinessManager.Dictionaries.PatientOrderMgr.GetLabelPrintLayouts(false); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return PrintLayoutDAO.GetSingleByCode(code);
        }

        protected override string FormCaption
        {
            get { return "Layouts"; }
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemOrderLabelPrintLayoutButtonEdit : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "RepositoryItemOrderLabelPrintLayoutButtonEdit";

        static RepositoryItemOrderLabelPrintLayoutButtonEdit()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(OrderLabelPrintLayoutButtonEdit), typeof(RepositoryItemOrderLabelPrintLayoutButtonEdit));
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
