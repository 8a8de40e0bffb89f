// The custom field side of patient clinical assessments: the guide's custom tab and the values entered on it.
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.BussinessManager.Dictionaries
{
    public partial class PatientClinicalAssessmentMgr
    {
        // The custom field entity type the assessment values are saved under (see SaveOrUpdate).
        private const int ClinicalAssessmentEntityTypeID = 20;

        // The custom tab of the guide the patient's assessment was made with.
        private static CustomTab GetCustomTab(IDataContextWrapper dc, int id)
        {
            var patientCA = PatientClinicalAssessmentDAO.GetSingle(dc, id);
            if (patientCA?.ClinicalAssessmentID == null)
            {
                return null;
            }
            var guide = ClinicalAssessmentDAO.GetSingle(dc, patientCA.ClinicalAssessmentID.Value);
            if (guide?.CustomTabID == null)
            {
                return null;
            }
            int customTabID = guide.CustomTabID.Value;
            return dc.GetEntities<CustomTab>().FirstOrDefault(x => x.ID == customTabID);
        }

        private static IQueryable<CustomFieldData> GetCustomFieldDatasCore(IDataContextWrapper dc, int id)
        {
            return dc.GetEntities<CustomFieldData>().Where(x => x.EntityTypeID == ClinicalAssessmentEntityTypeID && x.EntityID == id);
        }
    }
}
