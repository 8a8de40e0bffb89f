/*
 * Lists the chief complaints of one patient, sorted by name; setting PatientID rebinds the list. A
 * second editor supplies only a caption and name sorting, and takes its data from the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class PatientChiefComplaintLookUpEdit : BaseLookUpEdit
    {
        private int _patientID;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PatientID
        {
            get { return _patientID; }
            set
            {
                _patientID = value;
                // Rebinds as soon as the patient changes.
                BindDataSourceCore();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected sealed override List<IDName> DataSource
        {
            get
            {
                // A PatientID of zero gives an empty list without querying; any other value loads
                // that patient's complaints, passing false as the second argument.
                return _patientID == 0
                    ? new List<IDName>()
                    : PatientChiefComplaintMgr.GetCCIDNames(new[] { PatientID }, false).OrderBy(e => e.Name).ToList();
            }
        }

        protected override string Caption
        {
            get { return "ChiefComplaint"; }
        }
    }

    /// <summary>
    /// Sets only a caption and name sorting.
    /// </summary>
    public class PatientChiefComplaintLookUpEdit2 : BaseLookUpEdit
    {
        protected override string Caption
        {
            get { return "ChiefComplaint"; }
        }

        protected override bool SortByName
        {
            get { return true; }
        }
    }
}
