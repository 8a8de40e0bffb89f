/*
 * Button editor for picking a referring physician. The find dialog lists physicians from
 * ReferringPhysicianList.GetList(), and typed codes are resolved through
 * ReferringPhysicianMgr.GetSingleByCode. The quick-add form is found by editor type, and the
 * dialog is titled "Referring Physicians". The repository item registers the editor for grid cells
 * as "ReferringPhysicianButtonEdit".
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{

    [ToolboxBitmap(typeof(ReferringPhysicianButtonEdit), "ReferringPhysicianButtonEdit.bmp")]
    public class ReferringPhysicianButtonEdit : BaseButtonEdit
    {

        /// <summary>
        /// GetList is called again on each read of this property.
        /// </summary>
        protected override object DataSource
        {
            get { return ReferringPhysicianList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return ReferringPhysicianMgr.GetSingleByCode(code);
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                // Takes the factory whose key is this editor's type from the quick-add helper's
                // registered forms.
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(ReferringPhysicianButtonEdit)).Value;
            }
        }

        protected override string FormCaption
        {
            get { return "Referring Physicians"; }
        }

    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemReferringPhysicianButtonEdit : RepositoryItemBaseButtonEdit {
        static RepositoryItemReferringPhysicianButtonEdit() {
            // Runs once before the first instance is created, registering the name with both the
            // editor and the repository item type.
            EditorHelper.RegisterEditor(EditorName, typeof(ReferringPhysicianButtonEdit), typeof(RepositoryItemReferringPhysicianButtonEdit));
        }
        internal const string EditorName = "ReferringPhysicianButtonEdit";
        public RepositoryItemReferringPhysicianButtonEdit() : base() { }

        public override string EditorTypeName {
            get { return EditorName; }
        }
    }

}
