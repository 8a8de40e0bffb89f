/*
 * Reads, saves and lists a patient's care-plan education entries, and turns them into report
 * entities. Saving maps the incoming entity onto either a new record tied to the patient or the
 * stored record with the same ID, then submits the data context. GetEntity picks a non-deleted
 * entry by its position, newest first.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using WinApp.UICommon;
using MelriRel.DataAccess.ReportEntities;
using MelriRel.BussinessManager.ListData;


namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientCarePlanEducationMgr : BasePatientMgr
    {
        public static readonly PatientCarePlanEducationMgr Instance = new PatientCarePlanEducationMgr();

        #region public methods

        /// <summary>
        /// The patient and practice report entities are built once, and every converted list item
        /// gets the same two instances.
        /// </summary>
        public static IList<MelriRel.DataAccess.ReportEntities.PatientCarePlanEducationReportEntity> GetReportEntityList(DataContextWrapper dc, int patientID)
        {
            var list = PatientCarePlanEducationList.GetList(patientID, false);
            var patient = MelriRel.DataAccess.ReportEntities.PatientReportEntity.CreateInstance(dc, patientID);
            var practice = MelriRel.DataAccess.ReportEntities.PracticeReportEntity.CreateInstance(dc);
            return list.Select(x => x.ToReportEntity(patient, practice)).ToList();
        }

        public static PatientCarePlanEducation GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientCarePlanEducationDAO.Instance.GetSingle(dc, id);
        }


        public static PatientCarePlanEducation SaveOrUpdate(PatientCarePlanEducation entity, int patientID)
        {
            // Creates its own data context through the factory and passes it to the overload
            // below.
            return SaveOrUpdate(L.Get<IDataContextWrapperFactory>().Create(true), entity, patientID);
        }
        
        public static PatientCarePlanEducation SaveOrUpdate(IDataContextWrapper dc, PatientCarePlanEducation entity, int patientID)
        {
            PatientCarePlanEducation newEntity = null;
            // An ID of 0 marks a new entry: it is mapped onto a fresh entity, linked to the
            // patient loaded by patientID, then added. Any other ID is looked up in the context,
            // and if no record matches, nothing is mapped and null is returned.
            if (entity.ID == 0)
            {
                newEntity = new PatientCarePlanEducation();
                entity.Map(newEntity, dc);
                newEntity.Patient = PatientDAO.GetSingle(dc, patientID, false);
                PatientCarePlanEducationDAO.Instance.Add(dc, newEntity);
            }
            else
            {
                newEntity = dc.PatientCarePlanEducations.FirstOrDefault(x => x.ID == entity.ID);
                if (newEntity != null)
                {
                    entity.Map(newEntity, dc);
                    PatientCarePlanEducationDAO.Instance.Update(dc, newEntity);
                }
            }
            // Changes are written only here, in both branches, so neither Add nor Update is
            // persisted before this call.
            dc.SubmitChanges();
            return newEntity;
        }


        /// <summary>
        /// rowID is a zero-based position among non-deleted entries, sorted newest first by
        /// CreatedDate; for example, rowID 1 gives the second-newest entry, and a rowID at or past
        /// the count gives null.
        /// </summary>
        public static PatientCarePlanEducation GetEntity(Patient patient, int rowID)
        {
            return patient.PatientCarePlanEducations
                .Where(v => !v.IsDeleted)
                .OrderByDescending(v => v.CreatedDate)
                .Skip(rowID)
                .FirstOrDefault();
        }

        
        #endregion

    }
}
