// What makes two text lab results the same report: patient, category, facility and date.
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.BizEntities
{
    public class PatientTextLabKey
    {
        public int PatientID { get; private set; }
        public int? TextLabCategoryID { get; private set; }
        public int? LabFacilityID { get; private set; }
        public System.DateTime? OnDate { get; private set; }
        public string Content { get; private set; }

        public static PatientTextLabKey CreateInstance(PatientTextLabResult textLab, int patientID)
        {
            return new PatientTextLabKey
            {
                PatientID = patientID,
                TextLabCategoryID = textLab.TextLabCategoryID,
                LabFacilityID = textLab.LabFacilityID,
                OnDate = textLab.OnDate,
                Content = textLab.Content
            };
        }

        // Whether the patient already has a text lab result with this key (not deleted).
        public bool ExistsDuplicate(IGetSequenceNumber dc, out PatientTextLabResult existing)
        {
            existing = dc.GetEntities<PatientTextLabResult>().Where(x => x.PatientID == PatientID && !x.IsDeleted).AsEnumerable()
                .FirstOrDefault(x => x.TextLabCategoryID == TextLabCategoryID && x.LabFacilityID == LabFacilityID && x.OnDate == OnDate && x.Content == Content);
            return existing != null;
        }
    }
}
