/*
 * Configures the base button editor for lab facilities: the pick list comes from LabFacilityList,
 * a typed code is resolved through LabFacilityMgr, and the quick-add form factory is found by this
 * control's type. It also carries the two lab-result field settings required by
 * IPatientLabResultFieldID.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.FieldIDs;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class LabFacilityButtonEdit : BaseButtonEdit, IPatientLabResultFieldID
    {
        #region Overrides of BaseButtonEdit

        protected override object DataSource
        {
            get { return LabFacilityList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return LabFacilityMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            // Matches the key against the literal type, so a subclass of this control still
            // receives the lab-facility factory.
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(LabFacilityButtonEdit)).Value; }
        }

        protected override string FormCaption
        {
            get { return "Lab Facilities"; }
        }

        #endregion

        #region Implementation of IPatientLabResultFieldID

        /// <summary>
        /// Both properties are plain storage for the interface; no code in this class reads or sets
        /// them.
        /// </summary>
        public FieldID FieldID { get; set; }

        public int HL7ConnectionID { get; set; }

        #endregion
    }
}
