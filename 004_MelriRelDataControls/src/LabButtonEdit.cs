/*
 * A button editor for labs. It also carries the field ID and HL7 connection ID that
 * IPatientLabResultFieldID requires.
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.DataAccess.Interfaces;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;
using System.Windows.Forms;
using MelriRel.BussinessManager.ListData;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataControls
{
    public class LabButtonEdit : BaseButtonEdit, IPatientLabResultFieldID
    {
        protected override object DataSource => LabList.GetList();

        protected override INameCodeEntity DoGetEntity(string code) => LabMgr.GetSingleByCode(code);

        /// <summary>
        /// If no quick-add form is registered for LabButtonEdit, the default pair gives a null
        /// factory.
        /// </summary>
        protected override System.Func<Form> QuickFormFactory => L.Get<IQuickAddHelper>().GetQuickAddForms().Where(p => p.Key == typeof(LabButtonEdit)).FirstOrDefault().Value;

        protected override string FormCaption => "Labs";

        /// <summary>
        /// Plain auto-properties kept for IPatientLabResultFieldID. Nothing in this class reads
        /// them.
        /// </summary>
        public FieldID FieldID { get; set; }

        public int HL7ConnectionID { get; set; }
    }
}
