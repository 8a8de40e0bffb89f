/*
 * A lookup editor of one patient's family members that skips deleted ones. The list is reloaded
 * whenever the patient ID is set.
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.DataAccess;
using System.Collections.Generic;
using System.ComponentModel;

namespace MelriRel.DataControls
{
    public class PatientFamilyMemberLookUpEdit : BaseLookUpEdit
    {
        /// <summary>
        /// Stays 0 until PatientID is set, so DataSource filters on patient 0 until then.
        /// </summary>
        int _patientID;

        /// <summary>
        /// A write-only property, hidden from designer serialization. Setting it rebinds the list
        /// at once.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PatientID
        {
            set
            {
                _patientID = value;
                BindDataSourceCore();
            }
        }

        protected override List<IDName> DataSource
        {
            get
            {
                var dc = L.Get<IDataContextWrapperFactory>().Create(false);
                // The patient and deletion filters run before ToList. The mapping to IDName and
                // the name sort run on the loaded rows.
                return dc.PatientFamilyMembers
                    .Where(x => x.PatientID == _patientID && !x.IsDeleted)
                    .ToList()
                    .Select(e => new IDName(e.ID, e.Name))
                    .OrderBy(e => e.Name)
                    .ToList();
            }
        }

        protected override string Caption => "Members";
    }
}
