/*
 * Button editor for picking a provider. The find dialog lists providers from
 * ProviderList.GetList(), and typed codes are resolved by ProviderMgr.GetSingleByCode. The public
 * SetValues loads a provider by ID through a caller-supplied data context and pushes it into the
 * editor and a label. The repository item registers the editor for grid cells as
 * "ProviderButtonEdit".
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{

    [ToolboxBitmap(typeof(ProviderButtonEdit), "ProviderButtonEdit.bmp")]
    public class ProviderButtonEdit : BaseButtonEdit
    {

        /// <summary>
        /// Uses the caller's data context for the read. EntityHelper turns the provider into a
        /// name/code item for the inherited SetValues overload that takes the label.
        /// </summary>
        public void SetValues(IDataContextWrapper dc, LabelTextEdit txt, int? providerID) {
            if (providerID!=null) {
                Provider entity = ProviderMgr.GetSingle(dc, providerID.Value);
                SetValues(txt, EntityHelper.GetNameCodeEntity(entity));
            } else {
                // A null ID clears the values; the cast picks the IDNameCodeEntity overload of
                // SetValues for the null argument.
                SetValues(txt, (IDNameCodeEntity)null);
            }
        }

        protected override object DataSource
        {
            get { return ProviderList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return ProviderMgr.GetSingleByCode(code);
        }

        protected override System.Func<Form> QuickFormFactory
        {
            // Returns null when no quick-add helper is registered, rather than dereferencing a
            // null helper.
            get { if (L.Get<IQuickAddHelper>() == null) { return null; } return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(ProviderButtonEdit)).Value; }
        }

        protected override string FormCaption
        {
            get { return "Providers"; }
        }

    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemProviderButtonEdit : RepositoryItemBaseButtonEdit {
        static RepositoryItemProviderButtonEdit() {
            // Runs once before the first instance is created, registering the name with both the
            // editor and the repository item type.
            EditorHelper.RegisterEditor(EditorName, typeof(ProviderButtonEdit), typeof(RepositoryItemProviderButtonEdit));
        }
        internal const string EditorName = "ProviderButtonEdit";
        public override string EditorTypeName {
            get { return EditorName; }
        }

    }

}
