using System.Collections.Generic;
using System.Linq;
using System.Web;

using WinApp;
using WinApp.DataHelpers;
using WinApp.Enums;
using WinApp.Objects;
using WinApp.UICommon;

using Doddle.Linq.Audit.Combs;
using Doddle.Linq.Audit.ExceptionMgr;

using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Adapter;
using MelriRel.DataAccess.ReportEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.Dictionaries
{
    /// <summary>
    /// Static helpers for one patient's care team members. Instance exists, but every method shown
    /// here is static.
    /// </summary>
    public class PatientCarePlanProviderMgr : BasePatientMgr
    {
        #region Singleton

        public static readonly PatientCarePlanProviderMgr Instance = new PatientCarePlanProviderMgr();

        #endregion

        #region Public Methods

        /// <summary>
        /// Retrieves an existing entity.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The ID.</param>
        public static PatientCarePlanProvider GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientCarePlanProviderDAO.Instance.GetSingle(dc, id);
        }
        /// <summary>
        /// Gets the drop down data source.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientID">The patient ID.</param>
        public static IList<SlimCarePlanProvider> GetDropDownDataSource(IDataContextWrapper dc, int patientID)
        {
            // The query fetches only ID and MemberType. Names are filled in afterwards, one lookup
            // per member, so ten members cost ten extra name lookups.
            IList<SlimCarePlanProvider> data = dc.PatientCarePlanProviders
                                        .Where(x => x.PatientID == patientID)
                                        .Select(x => new SlimCarePlanProvider { ID = x.ID, MemberType = x.MemberType })
                                        .ToList();

            foreach (SlimCarePlanProvider item in data)
            {
                // MemberType is stored as an int and cast to CarePlanProviderType to get its
                // description.
                item.MemberTypeName = EnumHelper.GetDescription((CarePlanProviderType)item.MemberType);
                // isDetail stays false here, so the drop-down gets the non-detail form of the
                // name.
                item.Name = GetPatientCarePlanMemberName(dc, item.ID);
            }

            return data;
        }
        /// <summary>
        /// Gets all the carePlanProviders for a patient.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientID">The patient ID.</param>
        public static IList<PatientCarePlanProvider> GetList(IDataContextWrapper dc, int patientID)
        {
            // Returns every row for the patient, with no IsDeleted or active filter, unlike
            // GetEntity and GetReportEntityList.
            return dc.PatientCarePlanProviders.Where(x => x.PatientID == patientID).ToList();
        }
        /// <summary>
        /// Gets the name of the care plan member.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="id">The ID.</param>
        /// <param name="isDetail">The is detail.</param>
        public static string GetPatientCarePlanMemberName(IDataContextWrapper dc, int id, bool isDetail = false)
        {
            return PatientCarePlanProviderDAO.GetPatientCarePlanMemberName(dc, id, isDetail);
        }
        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="entity">The carePlanProvider.</param>
        /// <param name="patientID">The patient id.</param>
        /// <returns></returns>
        public static PatientCarePlanProvider SaveOrUpdate(PatientCarePlanProvider entity, int patientID)
        {
            // Resolves a new data context from the registry for this one save.
            return SaveOrUpdate(L.Get<IDataContextWrapperFactory>().Create(true), entity, patientID);
        }
        /// <summary>
        /// Saves the or update.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="entity">The carePlanProvider.</param>
        /// <param name="patientID">The patient id.</param>
        /// <returns></returns>
        public static PatientCarePlanProvider SaveOrUpdate(IDataContextWrapper dc, PatientCarePlanProvider entity, int patientID)
        {
            PatientCarePlanProvider target = null;
            // ID 0 marks a new member. Any other ID updates the stored row.
            if (entity.ID == 0)
            {
                target = new PatientCarePlanProvider();
                entity.Map(target, dc);

                // patientID is used only when adding. The update path keeps the patient already
                // stored on the row.
                target.Patient = PatientDAO.GetSingle(dc, patientID, false);

                // Add new care plan provider
                PatientCarePlanProviderDAO.Instance.Add(dc, target);
            }
            else
            {
                target = dc.PatientCarePlanProviders.FirstOrDefault(x => x.ID == entity.ID);

                // An unknown ID maps nothing and returns null, but SubmitChanges below still runs.
                if (target != null)
                {
                    entity.Map(target, dc);
                    PatientCarePlanProviderDAO.Instance.Update(dc, target);
                }
            }

            dc.SubmitChanges();

            return target;
        }
        /// <summary>
        /// Gets the report entity list.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="patientID">The patientID.</param>
        /// <returns>Returns the list of report entitites.</returns>
        public static IList<PatientCarePlanProviderReportEntity> GetReportEntityList(DataContextWrapper dc, int patientID)
        {
            // Only active members are listed. This list is loaded without the passed dc, so
            // pending changes in dc do not appear in it.
            var list = PatientCarePlanProviderList.GetList(patientID, showInActive : false);

            PatientReportEntity patient = PatientReportEntity.CreateInstance(dc, patientID);
            PracticeReportEntity practice = PracticeReportEntity.CreateInstance(dc);

            return list.Select(x => x.ToReportEntity(patient, practice)).ToList();
        }

        /// <summary>
        /// Retrieves a PatientCarePlanProvider from a Patient.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="rowID">The row ID.</param>
       public static PatientCarePlanProvider GetEntity(Patient patient, int rowID)
       {
           // rowID is a zero-based position among non-deleted members, newest first. Past the end
           // it returns null, and a negative rowID acts as 0.
           return patient.PatientCarePlanProviders
               .Where(v => !v.IsDeleted)
               .OrderByDescending(v => v.CreatedDate)
               .Skip(rowID)
               .FirstOrDefault();
       }

        #endregion
    }
}
