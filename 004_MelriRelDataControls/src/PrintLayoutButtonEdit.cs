/*
 * Provides a button editor over the system print layouts, with a typed code resolved through
 * PrintLayoutDAO.GetSingleByCode. DataSource loads PrintLayoutDAO.GetSystemList through a new
 * DataContextWrapper and maps each layout to an IDNameCodeEntity. The repository item registers
 * the pair under EditorName in its static constructor.
 */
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
	public class PrintLayoutButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            // ToList materialises the projection, so the list holds only ID, Name and Code. The
            // IDNameCodeEntity constructor takes them in the order ID, Name, Code.
            get { return PrintLayoutDAO.GetSystemList(new MelriRel.DataAccess.DataContextWrapper(false)).Select(p => new WinApp.Objects.IDNameCodeEntity(p.ID, p.Name, p.Code)).ToList(); }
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
    public class RepositoryItemPrintLayoutButtonEdit : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "RepositoryItemPrintLayoutButtonEdit";

        static RepositoryItemPrintLayoutButtonEdit()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(PrintLayoutButtonEdit), typeof(RepositoryItemPrintLayoutButtonEdit));
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }
    }
}
