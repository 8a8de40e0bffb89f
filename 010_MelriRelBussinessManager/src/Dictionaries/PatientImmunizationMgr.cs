/*
 * Saves patient immunizations and reads them back in several shapes for one patient, for a group
 * of linked records, or for registry reporting. The public save copies a grid record onto a
 * tracked database entity and then runs the inner save inside a transaction scope. The inner save
 * audits the patient, submits, and then updates the patient's health-maintenance record and
 * alerts. Group queries treat an empty GroupID as "not grouped".
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientHM;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientImmunizationMgr : BasePatientMgr
    {
        public static readonly PatientImmunizationMgr Instance = new PatientImmunizationMgr();

        /// <summary>
        /// Mapping happens before the transaction scope opens, on the same context the save then
        /// uses. The ID is read after the scope has run, so for a new record it holds the key set
        /// when the insert was submitted.
        /// </summary>
        public int SaveOrUpdate(PatientImmunization source, int patientID, IReadOnlyList<PatientHMAlert> alerts, List<int> userGroupIDs)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);
            PatientImmunization dbImmunization = GetMappedDBPatientImmunization(dc, source, patientID);
            TransactionHelper.ExecuteTransactionScope(
                () => this.SaveOrUpdate(dc, patientID, dbImmunization, alerts, userGroupIDs)
            );
            return dbImmunization.ID;
        }

        public void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientImmunization dbImmunization, IReadOnlyList<PatientHMAlert> alerts, List<int> userGroupIDs)
        {
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID);
            dbImmunization.Patient = dbPatient;

            this.Audit(dc, dbPatient);

            // A zero ID means the entity has not been inserted yet, so it is audited as Create;
            // otherwise it is audited as Update.
            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable
                .CreateInstance(dbImmunization, dbImmunization.ID == 0 ? Doddle.Linq.Audit.AuditAction.Create : Doddle.Linq.Audit.AuditAction.Update);

            try
            {
                dc.SubmitChanges();
            }
            catch (ChangeConflictException e)
            {
                // On a concurrency conflict the in-memory values win over the database values, and
                // the retry throws on the first remaining conflict instead of looping.
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);
            }
            // The health-maintenance update runs only after the immunization itself has been
            // submitted. Its own changes are saved by the final SubmitChanges.
            new PatientHMImmunizationProcessor().SaveOrUpdateHMRecord(dbPatient, dc, dbImmunization, alerts, userGroupIDs);

            dc.SubmitChanges();

        }

        /// <summary>
        /// Get Created PatientImmunization database record as PatientImmunization without saving created iocument to database.
        /// </summary>
        /// <param name="dc">DataContextWrapper that holds transaction</param>
        /// <param name="source">record taken from grid - an a copy of PatientImmunization
        /// that is used in grid only, its ID populated from database. </param>
        /// <param name="patientID">ID of the current patient</param>
        /// <returns>PatientImmunization database record as PatientImmunization without saving created iocument to database</returns>
        public PatientImmunization GetMappedDBPatientImmunization(IDataContextWrapper dc, PatientImmunization source, int patientID)
        {
            // A source ID of zero or below, for example -1 for a new grid row, produces a new
            // entity. Any positive ID loads the existing row, which is then overwritten by Map.
            // The patient is attached before mapping.
            PatientImmunization dbImmunization = null;
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID);
            if (source.ID <= 0)
            {
                dbImmunization = new PatientImmunization();
            }
            else
            {
                dbImmunization = PatientImmunizationDAO.Instance.GetSingle(dc, source.ID);
            }

            dbImmunization.Patient = dbPatient;
            source.Map(dbImmunization, dc);
            return dbImmunization;
        }

        public static IList<vPatientImmunizationList> GetvPatientImmunizationList(int patientID)
        {
            // Opens a separate context for each call and materializes the list, so the results are
            // not tied to any caller's transaction.
            return L.Get<IDataContextWrapperFactory>().Create()
                .GetEntities<vPatientImmunizationList>()
                .Where(e => e.PatientID == patientID).ToList();
        }

        public static IQueryable<PatientImmunization> GetList(IDataContextWrapper dc, int patientID)
        {
            return PatientImmunizationDAO.GetList(dc, patientID);
        }
        public static IQueryable<PatientImmunization> GetList(int patientID)
        {
            return PatientImmunizationDAO.GetList(patientID);
        }

        public static IList<PatientImmunization> GetSameGroupList(IDataContextWrapper dc, int patientImmunizationID)
        {

            // Self-join on GroupID, keeping the rows whose partner is the requested record. For a
            // record with GroupID Guid.Empty, only the pair with itself passes, so it returns just
            // that record. For a record in group G, it returns every record in G, including
            // itself.
            return dc.PatientImmunizations.Join(
                    dc.PatientImmunizations,
                    p => p.GroupID,
                    p => p.GroupID,
                    (p1, p2) => new
                     {
                         p1 = p1,
                         p2 = p2
                     }
                ).Where(e => e.p2.ID == patientImmunizationID && (e.p1.ID == e.p2.ID || e.p2.GroupID != Guid.Empty)).Select(e => e.p1).ToList();
        }


        public static IList<PatientImmunization> GetList(IDataContextWrapper dc, int[] patientImmunizationIDs)
        {
            // Null or empty input returns an empty list without querying the database.
            if (patientImmunizationIDs == null || patientImmunizationIDs.Length == 0)
            {
                return new List<PatientImmunization>();
            }
            return dc.PatientImmunizations.Where(e => patientImmunizationIDs.Contains(e.ID)).ToList();

        }

        public static PatientImmunization GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientImmunizationDAO.Instance.GetSingle(dc, id);
        }

        public static void DeleteWhenCancel(IDataContextWrapper dc, PatientImmunization entity)
        {
            PatientImmunizationDAO.DeleteWhenCancel(dc, entity);
        }

        public void Delete(int id, string deleteReason, bool isWrong)
        {
            this.Delete<PatientImmunization>(id, deleteReason, isWrong);
        }

        public static PatientImmunization GetEntity(Patient patient, int rowID)
        {
            // Non-deleted immunizations are ordered newest injection first, so rowID 0 gives the
            // latest and rowID 2 gives the third latest. Returns null when rowID is at or beyond
            // the count.
            var immunization = patient.PatientImmunizations.Where(x => x.IsDeleted == false)
                .OrderByDescending(v => v.InjectionDate).Skip(rowID).FirstOrDefault();
            return immunization;
        }

        /// <summary>
        /// Get IHE entities ID
        /// </summary>
        public static IList<GroupEntityIDCollection> GetEntityIDs(IDataContextWrapper dc)
        {
            // Only immunizations marked SendToRegistry that belong to patients with
            // ImmunizationReporting enabled are taken, then grouped by GroupID in memory.
            var records = dc.GetEntities<PatientImmunization>().Join(dc.Patients, pi => pi.PatientID, p => p.ID, (pi, p) => new
            {
                pi,
                p,
            }) .Where(e => e.p.ImmunizationReporting && e.pi.SendToRegistry).Select(e => new GroupIDEntityID {  GroupID =e.pi.GroupID, ID = e.pi.ID }).GroupBy(x => x.GroupID).ToList();
            var returnArray = new List<GroupEntityIDCollection>();
            foreach (var record in records)
            {
                // Ungrouped records all share the empty GUID key. Each one is given its own fresh
                // GUID so they are reported separately. Three ungrouped records yield three
                // single-ID collections.
                if(record.Key == default(Guid))
                {
                    foreach (var x in record)
                    {
                        returnArray.Add(new GroupEntityIDCollection(Guid.NewGuid(), x.ID ));
                    }
                    continue;
                }
                returnArray.Add(new GroupEntityIDCollection(record.Key, record.Select(x => x.ID).ToList()));
            }
            return returnArray;
        }
    }
}
