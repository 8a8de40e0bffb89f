/*
 * Button editor for picking a patient code entry. The find dialog lists entries from
 * PatientCodeList.GetList(), and typed text is resolved by PatientCodeMgr.GetSingleByCode. The
 * quick-add form is found by editor type, and the dialog is titled "Patient Categories 1". The
 * repository item registers the editor for grid cells under the name "PatientCodeButtonEdit".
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
    [ToolboxBitmap(typeof(PatientCodeButtonEdit), "PatientCodeButtonEdit.bmp")]
    public class PatientCodeButtonEdit : BaseButtonEdit
    {

        /// <summary>
        /// GetList is called again on each read of this property.
        /// </summary>
        protected override object DataSource
        {
            get { return PatientCodeList.GetList(); }
        }


        protected override INameCodeEntity DoGetEntity(string code)
        {
            return PatientCodeMgr.GetSingleByCode(code);
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(PatientCodeButtonEdit)).Value;
            }
        }

        protected override string FormCaption
        {
            get { return "Patient Categories 1"; }
        }

    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemPatientCodeButtonEdit : RepositoryItemBaseButtonEdit {
        /// <summary>
        /// Runs once before the first instance is created, registering the name with both the
        /// editor and the repository item type.
        /// </summary>
        static RepositoryItemPatientCodeButtonEdit() {
            EditorHelper.RegisterEditor(EditorName, typeof(PatientCodeButtonEdit), typeof(RepositoryItemPatientCodeButtonEdit));
        }
        internal const string EditorName = "PatientCodeButtonEdit";
        public RepositoryItemPatientCodeButtonEdit() : base() { }

        public override string EditorTypeName {
            get { return EditorName; }
        }
    }


}
