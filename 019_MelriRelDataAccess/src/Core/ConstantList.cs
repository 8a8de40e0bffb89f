// Fixed lists of codes offered by the screens and used by the managers.
using System.Collections.Generic;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess
{
    public static partial class ConstantList
    {
        // The medication types that make up a patient's current medication list.
        public static readonly IList<PatientMedicationTypes> CurrentPatientMedicationTypes = new List<PatientMedicationTypes> { PatientMedicationTypes.Current }.AsReadOnly();
    }
}
