/*
 * Button editor for picking a patient type entry. The find dialog lists entries from
 * PatientTypeList.GetList(), and typed text is resolved by PatientTypeMgr.GetSingleByCode. The
 * quick-add form is found by editor type, and the dialog is titled "Patient Categories 2". The
 * repository item registers the editor for grid cells under the name "PatientTypeButtonEdit".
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

    [System.ComponentModel.ToolboxItem(true)]
    [ToolboxBitmap(typeof(PatientTypeButtonEdit), "PatientTypeButtonEdit.bmp")]
    public class PatientTypeButtonEdit : BaseButtonEdit
    {

        /// <summary>
        /// GetList is called again on each read of this property.
        /// </summary>
        protected override object DataSource
        {
            get { return PatientTypeList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return PatientTypeMgr.GetSingleByCode(code);
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(PatientTypeButtonEdit)).Value;
            }
        }

        protected override string FormCaption
        {
            get { return "Patient Categories 2"; }
        }

    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemPatientTypeButtonEdit : RepositoryItemBaseButtonEdit {
        static RepositoryItemPatientTypeButtonEdit() {
            // Runs once before the first instance is created, registering the name with both the
            // editor and the repository item type.
            EditorHelper.RegisterEditor(EditorName, typeof(PatientTypeButtonEdit), typeof(RepositoryItemPatientTypeButtonEdit));
        }
        internal const string EditorName = "PatientTypeButtonEdit";
        public RepositoryItemPatientTypeButtonEdit() : base() { }

        public override string EditorTypeName {
            get { return EditorName; }
        }
    }

}
