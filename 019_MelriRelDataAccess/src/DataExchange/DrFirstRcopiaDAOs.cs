// The DrFirst (Rcopia) exchange's own tables and their DAOs: local ID <-> Rcopia ID links, changed entities waiting for upload, upload sessions, last-update dates, Rcopia patient data and error logs.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.UICommon;

namespace MelriRel.DataAccess.Entities
{
    // Links a local record (EntityID of EntityType) to its Rcopia ID.
    [Table(Name = "dbo.RcopiaEntity")]
    public class RcopiaEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int EntityType { get; set; }
        [Column] public int EntityID { get; set; }
        /// <summary>
        /// Only positive IDs are stored, since Add skips the rest.
        /// </summary>
        [Column] public long RcopiaID { get; set; }
        /// <summary>
        /// Set when the link is first made and never changed afterwards.
        /// </summary>
        [Column] public bool IsCreatedByRcopia { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    // A local record changed since it was uploaded, waiting for the next upload.
    [Table(Name = "dbo.RcopiaChangedEntity")]
    public class RcopiaChangedEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int EntityType { get; set; }
        [Column] public int EntityID { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }

    // A snapshot row of the changed entities one upload run works through.
    [Table(Name = "dbo.RcopiaChangedEntitySession")]
    public class RcopiaChangedEntitySession
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public Guid SessionID { get; set; }
        [Column] public int EntityType { get; set; }
        [Column] public int RcopiaChangedEntityID { get; set; }
    }

    // A snapshot row of the patients never uploaded, for one upload run.
    [Table(Name = "dbo.RcopiaNeverUploadedPatientSession")]
    public class RcopiaNeverUploadedPatientSession
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public Guid SessionID { get; set; }
        [Column] public int PatientID { get; set; }
    }

    // The last update date Rcopia gave per entity type (PatientID null) and per patient.
    [Table(Name = "dbo.RcopiaEntityUpdateHistory")]
    public class RcopiaEntityUpdateHistory
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int EntityType { get; set; }
        [Column] public int? PatientID { get; set; }
        [Column] public DateTime LastUpdatedDate { get; set; }
    }

    [Table(Name = "dbo.RcopiaPatient")]
    public class RcopiaPatient
    {
        /// <summary>
        /// Keyed by the patient, so there is at most one row per patient.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int PatientID { get; set; }
        [Column] public long? RcopiaID { get; set; }
        [Column] public long? RcopiaMasterID { get; set; }
        [Column] public string Status { get; set; }
        [Column] public DateTime? ModifiedDate { get; set; }
    }

    [Table(Name = "dbo.RcopiaErrorLog")]
    public class RcopiaErrorLog
    {
        public RcopiaErrorLog() { }

        public RcopiaErrorLog(DrFirstEntityType type, DrFirstEntity entity, int entityID, string errorText, DateTime entityModifiedDate)
        {
            EntityType = (int)type;
            EntityID = entityID;
            RcopiaID = entity?.RcopiaID_X;
            ErrorText = errorText;
            EntityModifiedDate = entityModifiedDate;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int EntityType { get; set; }
        [Column] public int EntityID { get; set; }
        [Column] public long? RcopiaID { get; set; }
        [Column] public string ErrorText { get; set; }
        [Column] public DateTime EntityModifiedDate { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
    }
}

namespace MelriRel.DataAccess.Entities
{
    // How the prescription of a medication went out, as Rcopia's prescription events report it.
    public partial class PatientMedication
    {
        [Column] public int? PrintOptionID { get; set; }
    }
}

namespace MelriRel.DataAccess.Enums
{
    // The prescription event statuses Rcopia reports (matched by name, case-sensitive).
    public enum PrintOptions { Printed = 1, Faxed = 2, Sent = 3 }
}

namespace MelriRel.DataAccess.Accessor.DrFirstTool
{
    public class RcopiaEntityExistence
    {
        public int EntityID { get; set; }
        public bool WasUploadedBefore { get; set; }
    }

    public interface IRcopiaEntityDAO
    {
        Guid CopyNeverUploadedPatientIDToSession(string connectionString);
        void DeleteNeverUploadedPatientSession(string connectionString, Guid sessionID);
    }

    public class RcopiaEntityDAO : IRcopiaEntityDAO
    {
        private static IDataContextWrapper Create(string connectionString) => L.Get<IDataContextWrapperFactory>().Create(connectionString);

        /// <summary>
        /// Every link query goes through here, so links of different types never mix.
        /// </summary>
        private static IQueryable<RcopiaEntity> Of(IDataContextWrapper dc, DrFirstEntityType type) => dc.GetEntities<RcopiaEntity>().Where(x => x.EntityType == (int)type);

        // Snapshots the IDs of live patients with no Rcopia link; returns the snapshot's ID.
        public Guid CopyNeverUploadedPatientIDToSession(string connectionString)
        {
            var sessionID = Guid.NewGuid();
            using (var dc = Create(connectionString))
            {
                // Left as a query, so the filter below runs as a subquery in the database.
                var uploaded = Of(dc, DrFirstEntityType.Patient).Select(x => x.EntityID);
                // Ordered by ID so the batches taken from the snapshot do not shift between runs.
                var ids = dc.GetEntities<Patient>().Where(x => !x.IsDeleted && !uploaded.Contains(x.ID)).OrderBy(x => x.ID).Select(x => x.ID).ToList();
                foreach (var id in ids)
                    dc.InsertOnSubmit(new RcopiaNeverUploadedPatientSession { SessionID = sessionID, PatientID = id });
                // All rows go in one submit; a run with no such patients still gets an ID that
                // finds nothing.
                dc.SubmitChanges();
            }
            return sessionID;
        }

        public void DeleteNeverUploadedPatientSession(string connectionString, Guid sessionID)
        {
            using (var dc = Create(connectionString))
            {
                // Removes only this run's snapshot, leaving other runs' rows in place.
                dc.DeleteAllOnSubmit(dc.GetEntities<RcopiaNeverUploadedPatientSession>().Where(x => x.SessionID == sessionID));
                dc.SubmitChanges();
            }
        }

        // batchIndex starts at 1.
        public static IList<RcopiaNeverUploadedPatientSession> GetSessions(IDataContextWrapper dc, Guid sessionID, int batchIndex, int batchSize)
        {
            // Batch 2 of size 50 skips 50 rows and takes rows 51 to 100.
            return dc.GetEntities<RcopiaNeverUploadedPatientSession>().Where(x => x.SessionID == sessionID).OrderBy(x => x.ID)
                .Skip((batchIndex - 1) * batchSize).Take(batchSize).ToList();
        }

        public static long? GetRcopiaID(IDataContextWrapper dc, DrFirstEntityType type, int entityID)
        {
            // Null when the record has no link.
            return Of(dc, type).Where(x => x.EntityID == entityID).Select(x => (long?)x.RcopiaID).FirstOrDefault();
        }

        public static int? GetEntityID(IDataContextWrapper dc, DrFirstEntityType type, long? rcopiaID)
        {
            // A null, zero or negative Rcopia ID never matches.
            if (!(rcopiaID > 0)) return null;
            return Of(dc, type).Where(x => x.RcopiaID == rcopiaID.Value).Select(x => (int?)x.EntityID).FirstOrDefault();
        }

        public static bool Any(IDataContextWrapper dc, DrFirstEntityType type, int entityID) => Of(dc, type).Any(x => x.EntityID == entityID);

        public static IList<RcopiaEntityExistence> GetRcopiaEntityExistences(IDataContextWrapper dc, DrFirstEntityType type, int[] entityIDs)
        {
            var uploaded = Of(dc, type).Where(x => entityIDs.Contains(x.EntityID)).Select(x => x.EntityID).ToList();
            // Duplicate IDs in the input give one result each.
            return entityIDs.Distinct().Select(x => new RcopiaEntityExistence { EntityID = x, WasUploadedBefore = uploaded.Contains(x) }).ToList();
        }

        public static void AddPatient(IDataContextWrapper dc, int patientID, long? rcopiaID, bool isCreatedByRcopia = false) => Add(dc, DrFirstEntityType.Patient, patientID, rcopiaID, isCreatedByRcopia);
        public static void AddPatientAllergy(IDataContextWrapper dc, int id, long? rcopiaID, bool isCreatedByRcopia) => Add(dc, DrFirstEntityType.Allergy, id, rcopiaID, isCreatedByRcopia);
        public static void AddAllergyGroup(IDataContextWrapper dc, int allergyID, long? rcopiaID, bool isCreatedByRcopia) => Add(dc, DrFirstEntityType.AllergyGroup, allergyID, rcopiaID, isCreatedByRcopia);
        public static void AddPatientMedication(IDataContextWrapper dc, int id, long? rcopiaID, bool isCreatedByRcopia) => Add(dc, DrFirstEntityType.Medication, id, rcopiaID, isCreatedByRcopia);
        public static void AddPrescription(IDataContextWrapper dc, int id, long? rcopiaID, bool isCreatedByRcopia) => Add(dc, DrFirstEntityType.Prescription, id, rcopiaID, isCreatedByRcopia);
        public static void AddPatientProblem(IDataContextWrapper dc, int id, long? rcopiaID, bool isCreatedByRcopia) => Add(dc, DrFirstEntityType.PatientProblem, id, rcopiaID, isCreatedByRcopia);

        // The drug (medication dictionary entry) of a medication or prescription; the enum has no drug type, so these links are filed under Referral.
        public static void AddMedication(IDataContextWrapper dc, int? medicationID, long? rcopiaDrugID, bool isCreatedByRcopia)
        {
            // A medication with no ID is not linked.
            if (medicationID.HasValue) Add(dc, DrFirstEntityType.Referral, medicationID.Value, rcopiaDrugID, isCreatedByRcopia);
        }

        // One link per local record: an existing link takes the new Rcopia ID. Non-positive IDs are not stored.
        private static void Add(IDataContextWrapper dc, DrFirstEntityType type, int entityID, long? rcopiaID, bool isCreatedByRcopia)
        {
            // Nothing is stored without both a positive local ID and a positive Rcopia ID.
            if (entityID <= 0 || !(rcopiaID > 0)) return;
            var link = Of(dc, type).FirstOrDefault(x => x.EntityID == entityID);
            if (link == null)
            {
                link = new RcopiaEntity { EntityType = (int)type, EntityID = entityID, IsCreatedByRcopia = isCreatedByRcopia, CreatedDate = DateTime.Now };
                dc.InsertOnSubmit(link);
            }
            // A relink replaces the Rcopia ID but keeps the first CreatedDate and
            // IsCreatedByRcopia.
            link.RcopiaID = rcopiaID.Value;
            // Submits at each call, with anything else pending on the context.
            dc.SubmitChanges();
        }
    }

    public interface IRcopiaChangedEntityDAO
    {
        Guid CopyIDToSession(string connectionString);
    }

    public class RcopiaChangedEntityDAO : IRcopiaChangedEntityDAO
    {
        private static IDataContextWrapper Create(string connectionString) => L.Get<IDataContextWrapperFactory>().Create(connectionString);

        // SQL queuing the saved patients of a Lytec batch for upload to DrFirst (a patient already queued is not added twice).
        public static string BuildInsertingBulkSqlForLytecPatient(IList<LytecEntities.InsideEntityWrapper<Patient>> patients)
        {
            var sql = new System.Text.StringBuilder();
            // Entries with no entity or a non-positive ID are skipped and duplicates removed;
            // empty input gives an empty string. Only integers go into the text.
            foreach (var id in (patients ?? new List<LytecEntities.InsideEntityWrapper<Patient>>()).Select(x => x.Entity?.ID ?? 0).Where(x => x > 0).Distinct())
            {
                sql.Append("IF NOT EXISTS(SELECT 1 FROM [RcopiaChangedEntity] WHERE EntityType=" + (int)DrFirstEntityType.Patient + " AND EntityID=" + id + ") ");
                // GETDATE gives the database server's time, not the client's.
                sql.Append("INSERT INTO [RcopiaChangedEntity](EntityType,EntityID,CreatedDate) VALUES(" + (int)DrFirstEntityType.Patient + "," + id + ",GETDATE());");
            }
            return sql.ToString();
        }

        // Snapshots every changed entity; returns the snapshot's ID.
        public Guid CopyIDToSession(string connectionString)
        {
            var sessionID = Guid.NewGuid();
            using (var dc = Create(connectionString))
            {
                // Takes the whole queue, every type, ordered by ID for stable batches.
                foreach (var changed in dc.GetEntities<RcopiaChangedEntity>().OrderBy(x => x.ID).ToList())
                    dc.InsertOnSubmit(new RcopiaChangedEntitySession { SessionID = sessionID, EntityType = changed.EntityType, RcopiaChangedEntityID = changed.ID });
                dc.SubmitChanges();
            }
            return sessionID;
        }

        public static void DeleteSession(string connectionString, Guid sessionID)
        {
            using (var dc = Create(connectionString))
            {
                dc.DeleteAllOnSubmit(dc.GetEntities<RcopiaChangedEntitySession>().Where(x => x.SessionID == sessionID));
                dc.SubmitChanges();
            }
        }

        // batchIndex starts at 1.
        public static IList<RcopiaChangedEntitySession> GetSessions(IDataContextWrapper dc, DrFirstEntityType type, Guid sessionID, int batchIndex, int batchSize)
        {
            // Batch 1 of size 100 gives the first 100 rows of that type.
            return dc.GetEntities<RcopiaChangedEntitySession>().Where(x => x.SessionID == sessionID && x.EntityType == (int)type).OrderBy(x => x.ID)
                .Skip((batchIndex - 1) * batchSize).Take(batchSize).ToList();
        }

        // The live patient a changed-patient entry names, or 0.
        public static int GetPatientID(IDataContextWrapper dc, int rcopiaChangedEntityID)
        {
            // An entry of another type gives 0.
            var changed = dc.GetEntities<RcopiaChangedEntity>().FirstOrDefault(x => x.ID == rcopiaChangedEntityID && x.EntityType == (int)DrFirstEntityType.Patient);
            if (changed == null) return 0;
            // A deleted or missing patient gives 0.
            return dc.GetEntities<Patient>().Any(x => x.ID == changed.EntityID && !x.IsDeleted) ? changed.EntityID : 0;
        }

        public static void Delete(string connectionString, DrFirstEntityType type, IList<int> entityIDs)
        {
            if (entityIDs == null || entityIDs.Count == 0) return;
            var ids = entityIDs.ToList(); // LINQ to SQL translates List<int>.Contains, not IList<int>.Contains
            using (var dc = Create(connectionString))
            {
                dc.DeleteAllOnSubmit(dc.GetEntities<RcopiaChangedEntity>().Where(x => x.EntityType == (int)type && ids.Contains(x.EntityID)));
                dc.SubmitChanges();
            }
        }

        // Queues the entities again; an entity already queued is not added twice.
        public static void Add<TDrFirstEntity>(string connectionString, DrFirstEntityType type, IList<TDrFirstEntity> entities) where TDrFirstEntity : DrFirstEntity
        {
            // Records with no positive external ID are not queued.
            var ids = (entities ?? new List<TDrFirstEntity>()).Select(x => x.ExternalID_X).Where(x => x > 0).Distinct().ToList();
            if (ids.Count == 0) return;
            using (var dc = Create(connectionString))
            {
                var queued = dc.GetEntities<RcopiaChangedEntity>().Where(x => x.EntityType == (int)type && ids.Contains(x.EntityID)).Select(x => x.EntityID).ToList();
                // Only IDs not already queued are inserted.
                foreach (var id in ids.Except(queued))
                    dc.InsertOnSubmit(new RcopiaChangedEntity { EntityType = (int)type, EntityID = id, CreatedDate = DateTime.Now });
                dc.SubmitChanges();
            }
        }
    }

    public static class RcopiaEntityUpdateHistoryDAO
    {
        // DateTime.MinValue when nothing was downloaded yet.
        public static DateTime GetLastUpdatedDate(IDataContextWrapper dc, DrFirstEntityType type)
        {
            // The type-wide row is the one with no patient.
            return dc.GetEntities<RcopiaEntityUpdateHistory>().Where(x => x.EntityType == (int)type && x.PatientID == null)
                .Select(x => (DateTime?)x.LastUpdatedDate).FirstOrDefault() ?? DateTime.MinValue;
        }

        public static void UpdateLastUpdatedDate(IDataContextWrapper dc, DrFirstEntityType type, DateTime lastUpdatedDate) => Set(dc, type, null, lastUpdatedDate);

        public static void UpdatePatientAllergy(IDataContextWrapper dc, DateTime? lastUpdatedDate, int patientID) => Set(dc, DrFirstEntityType.Allergy, patientID, lastUpdatedDate);
        public static void UpdatePatientProblem(IDataContextWrapper dc, DateTime? lastUpdatedDate, int patientID) => Set(dc, DrFirstEntityType.PatientProblem, patientID, lastUpdatedDate);
        public static void UpdatePrescription(IDataContextWrapper dc, DateTime? lastUpdatedDate, int patientID) => Set(dc, DrFirstEntityType.Prescription, patientID, lastUpdatedDate);
        public static void UpdatePatientMedication(IDataContextWrapper dc, DateTime? lastUpdatedDate, int patientID) => Set(dc, DrFirstEntityType.Medication, patientID, lastUpdatedDate);

        private static void Set(IDataContextWrapper dc, DrFirstEntityType type, int? patientID, DateTime? date)
        {
            // A null date leaves any stored date unchanged.
            if (!date.HasValue) return;
            var rows = dc.GetEntities<RcopiaEntityUpdateHistory>().Where(x => x.EntityType == (int)type);
            // A null patientID is compared as "IS NULL" only when written as a null constant.
            var row = patientID.HasValue ? rows.FirstOrDefault(x => x.PatientID == patientID) : rows.FirstOrDefault(x => x.PatientID == null);
            if (row == null)
            {
                row = new RcopiaEntityUpdateHistory { EntityType = (int)type, PatientID = patientID };
                dc.InsertOnSubmit(row);
            }
            // The new date replaces the stored one even if it is earlier.
            row.LastUpdatedDate = date.Value;
            dc.SubmitChanges();
        }
    }

    public static class RcopiaPatientDAO
    {
        public static RcopiaPatient GetSingle(IDataContextWrapper dc, int patientID) => dc.GetEntities<RcopiaPatient>().FirstOrDefault(x => x.PatientID == patientID);
    }

    public static class RcopiaErrorLogDAO
    {
        public static void Add(IDataContextWrapper dc, RcopiaErrorLog log)
        {
            // CreatedDate is always set here, overwriting any value given.
            log.CreatedDate = DateTime.Now;
            dc.InsertOnSubmit(log);
            // Submits at once, so changes pending on the same context are written with the log.
            dc.SubmitChanges();
        }
    }
}
