// Writes that carry custom field values or custom tabs (WinApp.GeneralModules): patients, diagnosis codes, insurers, orders, assessment guides.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.Enums;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor
{
    /// <summary>
    /// Used by the DAOs below that save an entity with custom field values. It queues the values
    /// and sets dc.MainAuditedTable but never calls SubmitChanges, so each caller submits
    /// afterwards.
    /// </summary>
    internal static class CustomFieldSaver
    {
        // Saves the entity's custom field values (typed by the values themselves, else by the given type) and nests them in the audit.
        public static void Save(IDataContextWrapper dc, object entity, int entityID, IList<CustomFieldData> datas, int defaultEntityTypeID, AuditAction action)
        {
            // Collects the custom field rows that become nested audit entries. It stays empty when
            // datas is null, and the main audit record is still set below.
            var nested = new List<INestAuditEntity>();
            if (datas != null)
            {
                foreach (var data in datas)
                {
                    // Every value is pointed at the owning entity before saving, overwriting
                    // whatever EntityID it carried.
                    data.EntityID = entityID;
                }
                // The first item decides the type for all of them. If datas[0].EntityTypeID is 3,
                // 3 is used; a 0 there, or an empty list, falls back to defaultEntityTypeID.
                int entityTypeID = datas.Count > 0 && datas[0].EntityTypeID > 0 ? datas[0].EntityTypeID : defaultEntityTypeID;
                var persisted = CustomFieldDataDAO.DeleteSaveOrUpdate(dc, datas, entityTypeID, entityID, false);
                // Only rows in persisted.InsertedOrUpdated are nested into the audit.
                nested.AddRange(persisted.InsertedOrUpdated.Select(x => (INestAuditEntity)x));
            }
            // Replaces any audit root already set on dc, so a second Save on the same dc before
            // SubmitChanges overrides this one; TableType is the runtime type of entity.
            dc.MainAuditedTable = new MainAuditedTable(nested) { TableType = entity.GetType(), Action = action, Entity = entity };
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class DiagnosisCodeDAO
    {
        public int Add(IDataContextWrapper dc, DiagnosisCode entity, IList<CustomFieldData> datas, bool isCopy)
        {
            DAOHelper.Add(dc, entity, isCopy);
            // entity.ID is read after DAOHelper.Add returns and becomes each value's EntityID.
            // Since the default type is 0, the type comes only from datas[0]. isCopy true records
            // the audit as Copy, false as Insert.
            CustomFieldSaver.Save(dc, entity, entity.ID, datas, 0, isCopy ? AuditAction.Copy : AuditAction.Insert);
            dc.SubmitChanges();
            return entity.ID;
        }

        public int Update(IDataContextWrapper dc, DiagnosisCode entity, IList<CustomFieldData> datas)
        {
            // Works on the instance UpdateWithoutSubmit returns, and both the audit and the custom
            // field values key on it. The single SubmitChanges below writes the entity and its
            // custom fields together.
            DiagnosisCode dbEntity = DAOHelper.UpdateWithoutSubmit(dc, entity);
            CustomFieldSaver.Save(dc, dbEntity, dbEntity.ID, datas, 0, AuditAction.Update);
            dc.SubmitChanges();
            return dbEntity.ID;
        }
    }

    public partial class InsuranceCompanyDAO
    {
        /// <summary>
        /// Static shared instance, created once when the type is first used.
        /// </summary>
        public static readonly InsuranceCompanyDAO Instance = new InsuranceCompanyDAO();

        public InsuranceCompany GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<InsuranceCompany>(dc, id);
        }

        public int Add(IDataContextWrapper dc, InsuranceCompany entity, IList<CustomFieldData> datas, bool isCopy)
        {
            DAOHelper.Add(dc, entity, isCopy);
            // Same order as DiagnosisCodeDAO.Add: entity first, then custom fields under
            // entity.ID, then one SubmitChanges.
            CustomFieldSaver.Save(dc, entity, entity.ID, datas, 0, isCopy ? AuditAction.Copy : AuditAction.Insert);
            dc.SubmitChanges();
            return entity.ID;
        }

        public int Update(IDataContextWrapper dc, InsuranceCompany entity, IList<CustomFieldData> datas)
        {
            InsuranceCompany dbEntity = DAOHelper.UpdateWithoutSubmit(dc, entity);
            CustomFieldSaver.Save(dc, dbEntity, dbEntity.ID, datas, 0, AuditAction.Update);
            dc.SubmitChanges();
            return dbEntity.ID;
        }
    }

    public partial class PatientDAO
    {
        // Adds the patient (with its person record, named "Last, First") and its custom field values; DrFirst hears of the new patient.
        public int Add(IDataContextWrapper dc, Patient entity, bool uploadDrFirst, IList<CustomFieldData> datas, ValidationMessageType validationMessageType)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            // The patient needs either a new person record or an existing PersOrgID; with neither,
            // it is refused before anything is queued.
            if (entity.PersOrg == null && entity.PersOrgID <= 0)
            {
                throw new ArgumentException("A patient needs its person record.", nameof(entity));
            }
            // Unlike Guarantor.Name, blanks are not dropped: LastName "Doe" with a null FirstName
            // gives "Doe, ".
            if (entity.PersOrg != null)
                entity.PersOrg.Name = $"{entity.PersOrg.LastName}, {entity.PersOrg.FirstName}";
            dc.InsertOnSubmit(entity);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, AuditAction.Insert);
            // The patient is submitted on its own, with the given ConflictMode and
            // validationMessageType, before entity.ID is read for the custom field values.
            dc.SubmitChanges(ConflictMode.FailOnFirstConflict, validationMessageType);
            // Custom fields are saved only when there are any, in a second submit using the
            // default overload; a failure there comes after the first submit has already run.
            if (datas != null && datas.Count > 0)
            {
                CustomFieldSaver.Save(dc, entity, entity.ID, datas, (int)CustomFieldEntityType.Patient, AuditAction.Insert);
                dc.SubmitChanges();
            }
            // Published only after the submits above have returned; an exception from
            // SubmitChanges skips it.
            DrFirstEventBus.Instance.Publish(new PatientUpdatedEvent(dc.ConnectionString, entity, uploadDrFirst));
            return entity.ID;
        }

        // Saves the edited patient (and person record) with its custom field values; DrFirst hears of the change.
        public static int Update(IDataContextWrapper dc, Patient entity, bool uploadDrFirst, IList<CustomFieldData> customFieldDatas, ValidationMessageType validationMessageType, int entityTypeID)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            // Loads the tracked patient by ID; an unknown ID throws instead of inserting.
            Patient dbEntity = GetSingle(dc, entity.ID);
            if (dbEntity == null)
            {
                throw new InvalidOperationException("Patient " + entity.ID + " does not exist.");
            }
            // When the caller passed a detached object, its values are copied onto the tracked
            // one; when it passed the tracked instance itself, nothing needs copying.
            if (!ReferenceEquals(dbEntity, entity))
            {
                EntityMapper.Copy(entity, dbEntity);
                // The person record is copied only when both sides have one and they are distinct
                // objects; a null PersOrg on the incoming patient leaves the stored one untouched.
                if (entity.PersOrg != null && dbEntity.PersOrg != null && !ReferenceEquals(entity.PersOrg, dbEntity.PersOrg))
                {
                    EntityMapper.Copy(entity.PersOrg, dbEntity.PersOrg);
                }
            }
            if (dbEntity.PersOrg != null)
                dbEntity.PersOrg.Name = $"{dbEntity.PersOrg.LastName}, {dbEntity.PersOrg.FirstName}";
            // A positive entityTypeID wins, else the Patient type is used, and Save applies either
            // only when datas[0] carries no type. One submit then stores patient, person record
            // and custom fields.
            CustomFieldSaver.Save(dc, dbEntity, dbEntity.ID, customFieldDatas, entityTypeID > 0 ? entityTypeID : (int)CustomFieldEntityType.Patient, AuditAction.Update);
            dc.SubmitChanges(ConflictMode.FailOnFirstConflict, validationMessageType);
            DrFirstEventBus.Instance.Publish(new PatientUpdatedEvent(dc.ConnectionString, dbEntity, uploadDrFirst));
            return dbEntity.ID;
        }
    }

    public static class PatientOrderCustomFieldDAO
    {
        // Makes the order's custom field rows match the given ones (added, changed, removed) and returns them as kept.
        public static List<PatientOrderCustomField> SaveOrUpdate(IDataContextWrapper dc, PatientOrder order, IList<PatientOrderCustomField> fields)
        {
            var saved = new List<PatientOrderCustomField>();
            var current = fields ?? new List<PatientOrderCustomField>();
            // A stored row is stale when no incoming field has its ID, and rows with ID 0 or below
            // are always stale. With order rows 5 and 7 and incoming fields 5 and a new 0, row 7
            // is removed. ToList lets the loop remove from the collection it reads.
            foreach (var stale in order.PatientOrderCustomFields.Where(x => current.All(c => c.ID != x.ID || x.ID <= 0)).ToList())
            {
                order.PatientOrderCustomFields.Remove(stale);
                dc.DeleteOnSubmit(stale);
            }
            foreach (var field in current)
            {
                // Incoming fields with ID 0 or below, or whose ID is not on this order, get a
                // fresh row added through the order's collection; nothing is submitted here.
                PatientOrderCustomField dbField = field.ID > 0 ? order.PatientOrderCustomFields.FirstOrDefault(x => x.ID == field.ID) : null;
                if (dbField == null)
                {
                    dbField = new PatientOrderCustomField();
                    EntityMapper.Copy(field, dbField);
                    order.PatientOrderCustomFields.Add(dbField);
                }
                else
                {
                    EntityMapper.Copy(field, dbField);
                }
                // The result follows the incoming order and holds the order's own rows, not the
                // caller's objects.
                saved.Add(dbField);
            }
            return saved;
        }
    }

    public partial class PatientLabResultDAO
    {
        // Deletes the results asked for and the children no longer among the edited results.
        public void DeleteLabResults(IDataContextWrapper dc, Patient patient, IReadOnlyList<VirtualPatientLabResult> virtualLabResults, IList<int> deletedIds)
        {
            // The HashSet merges the requested IDs with those found below, so a result listed
            // twice is deleted once; a null deletedIds counts as none.
            var ids = new HashSet<int>(deletedIds ?? new List<int>());
            // Only edited parents that are already stored (ID > 0) can have dropped children. A
            // stored parent 10 with children 11 and 12, edited to keep only 11, adds 12.
            foreach (var parent in virtualLabResults.Where(x => x.ID > 0))
            {
                var dbParent = patient.PatientLabResults.FirstOrDefault(x => x.ID == parent.ID);
                if (dbParent == null)
                {
                    continue;
                }
                foreach (var child in dbParent.PatientLabResults.Where(c => parent.Children.All(v => v.ID != c.ID)))
                {
                    ids.Add(child.ID);
                }
            }
            foreach (int id in ids)
            {
                // Falls back to loading by ID when the result is not in the patient's collection;
                // an ID found nowhere is skipped.
                var labResult = patient.PatientLabResults.FirstOrDefault(x => x.ID == id) ?? DAOHelper.GetSingle<PatientLabResult>(dc, id);
                if (labResult == null)
                {
                    continue;
                }
                // ToList snapshots the children, and each child goes together with its signatures.
                // Then the result's own signatures and its PatientHMRecordDAO link go before the
                // result itself. Everything is only queued, so the caller submits.
                foreach (var child in labResult.PatientLabResults.ToList())
                {
                    dc.DeleteAllOnSubmit(dc.GetEntities<PatientLabResultSignature>().Where(x => x.PatientLabResultID == child.ID));
                    dc.DeleteOnSubmit(child);
                }
                dc.DeleteAllOnSubmit(dc.GetEntities<PatientLabResultSignature>().Where(x => x.PatientLabResultID == labResult.ID));
                PatientHMRecordDAO.RemovePatientHMRecordOfLabResult(dc, patient, labResult);
                dc.DeleteOnSubmit(labResult);
            }
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Guides
{
    internal static class CustomTabGuideSaver
    {
        // Inserts a new custom tab (ID 0) and gives back its ID once submitted, or the stored tab's ID.
        public static int? Save(IDataContextWrapper dc, CustomTab customTab)
        {
            // A null tab returns null, which callers turn into "keep the current tab ID" with ??.
            if (customTab == null)
            {
                return null;
            }
            // A new tab is inserted and submitted at once, so the ID returned below holds what the
            // submit wrote back. This SubmitChanges also sends every other change already pending
            // on dc. An existing tab is returned by ID without being written here.
            if (customTab.ID <= 0)
            {
                dc.InsertOnSubmit(customTab);
                dc.SubmitChanges();
            }
            return customTab.ID;
        }

        public static void Save(IDataContextWrapper dc, Tuple<CustomTab, IList<CustomTabField>> tab)
        {
            // Item2 lists the fields to remove. Each with ID > 0 that still exists is queued for
            // deletion, and unsaved ones are ignored. The deletions reach the database at the
            // inner submit only when the tab is new, otherwise at the caller's next submit.
            if (tab?.Item2 != null)
            {
                foreach (var field in tab.Item2.Where(x => x.ID > 0))
                {
                    var dbField = dc.GetEntities<CustomTabField>().FirstOrDefault(x => x.ID == field.ID);
                    if (dbField != null)
                    {
                        dc.DeleteOnSubmit(dbField);
                    }
                }
            }
            Save(dc, tab?.Item1);
        }
    }

    public partial class ClinicalAssessmentDAO
    {
        /// <summary>
        /// The tab is saved first so its ID is on the assessment before DAOHelper.Add.
        /// </summary>
        public static void Add(IDataContextWrapper dc, ClinicalAssessment clinicalAssessment, CustomTab customTab, bool isCopy)
        {
            clinicalAssessment.CustomTabID = CustomTabGuideSaver.Save(dc, customTab) ?? clinicalAssessment.CustomTabID;
            DAOHelper.Add(dc, clinicalAssessment, isCopy);
        }

        // Saves the assessment and its tab; the fields taken off the tab are deleted.
        public static void Update(IDataContextWrapper dc, ClinicalAssessment clinicalAssessment, CustomTab customTab, IList<CustomTabField> deletedFields)
        {
            // Field deletions are queued and a new tab inserted before the ID is read on the next
            // line, so a tab created here gives its fresh ID. A null customTab keeps the current
            // CustomTabID.
            CustomTabGuideSaver.Save(dc, Tuple.Create(customTab, deletedFields));
            clinicalAssessment.CustomTabID = customTab?.ID ?? clinicalAssessment.CustomTabID;
            DAOHelper.Update(dc, clinicalAssessment);
        }
    }

    public partial class ClinicalAssessmentSystemDAO
    {
        /// <summary>
        /// Each new tab may run its own SubmitChanges, so up to three submits happen before the
        /// entity is added; a null tab keeps that slot's ID.
        /// </summary>
        public static int Add(IDataContextWrapper dc, ClinicalAssessmentSystem entity, bool isCopy, CustomTab positiveCustomTab, CustomTab negativeCustomTab, CustomTab otherCustomTab)
        {
            entity.PositiveCustomTabID = CustomTabGuideSaver.Save(dc, positiveCustomTab) ?? entity.PositiveCustomTabID;
            entity.NegativeCustomTabID = CustomTabGuideSaver.Save(dc, negativeCustomTab) ?? entity.NegativeCustomTabID;
            entity.OtherCustomTabID = CustomTabGuideSaver.Save(dc, otherCustomTab) ?? entity.OtherCustomTabID;
            return DAOHelper.Add(dc, entity, isCopy);
        }

        /// <summary>
        /// All three tabs' deletions and inserts run before any ID is read, and each slot then
        /// follows the same rule as ClinicalAssessmentDAO.Update.
        /// </summary>
        public static int Update(IDataContextWrapper dc, ClinicalAssessmentSystem entity, Tuple<CustomTab, IList<CustomTabField>> positive,
            Tuple<CustomTab, IList<CustomTabField>> negative, Tuple<CustomTab, IList<CustomTabField>> other)
        {
            CustomTabGuideSaver.Save(dc, positive);
            CustomTabGuideSaver.Save(dc, negative);
            CustomTabGuideSaver.Save(dc, other);
            entity.PositiveCustomTabID = positive?.Item1?.ID ?? entity.PositiveCustomTabID;
            entity.NegativeCustomTabID = negative?.Item1?.ID ?? entity.NegativeCustomTabID;
            entity.OtherCustomTabID = other?.Item1?.ID ?? entity.OtherCustomTabID;
            return DAOHelper.Update(dc, entity);
        }
    }

    public partial class RosGuideDAO
    {
        /// <summary>
        /// Same three-tab flow as ClinicalAssessmentSystemDAO.Add, for the RosGuide columns.
        /// </summary>
        public static int Add(IDataContextWrapper dc, RosGuide entity, bool isCopy, CustomTab positiveCustomTab, CustomTab negativeCustomTab, CustomTab otherCustomTab)
        {
            entity.PositiveCustomTabID = CustomTabGuideSaver.Save(dc, positiveCustomTab) ?? entity.PositiveCustomTabID;
            entity.NegativeCustomTabID = CustomTabGuideSaver.Save(dc, negativeCustomTab) ?? entity.NegativeCustomTabID;
            entity.OtherCustomTabID = CustomTabGuideSaver.Save(dc, otherCustomTab) ?? entity.OtherCustomTabID;
            return DAOHelper.Add(dc, entity, isCopy);
        }

        /// <summary>
        /// Same as ClinicalAssessmentSystemDAO.Update, for the RosGuide columns.
        /// </summary>
        public static int Update(IDataContextWrapper dc, RosGuide entity, Tuple<CustomTab, IList<CustomTabField>> positive,
            Tuple<CustomTab, IList<CustomTabField>> negative, Tuple<CustomTab, IList<CustomTabField>> other)
        {
            CustomTabGuideSaver.Save(dc, positive);
            CustomTabGuideSaver.Save(dc, negative);
            CustomTabGuideSaver.Save(dc, other);
            entity.PositiveCustomTabID = positive?.Item1?.ID ?? entity.PositiveCustomTabID;
            entity.NegativeCustomTabID = negative?.Item1?.ID ?? entity.NegativeCustomTabID;
            entity.OtherCustomTabID = other?.Item1?.ID ?? entity.OtherCustomTabID;
            return DAOHelper.Update(dc, entity);
        }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // An order with its custom field values and custom field rows, as the order screen edits them.
    public class PatientOrderData
    {
        /// <summary>
        /// Null inputs become empty lists. ToList builds new lists, so later changes to the
        /// caller's sequences do not show here, though the items themselves are shared.
        /// </summary>
        public PatientOrderData(PatientOrder patientOrder, IEnumerable<CustomFieldData> customFieldDatas, IEnumerable<PatientOrderCustomField> fields)
        {
            PatientOrder = patientOrder;
            CustomFieldDatas = (customFieldDatas ?? Enumerable.Empty<CustomFieldData>()).ToList();
            Fields = (fields ?? Enumerable.Empty<PatientOrderCustomField>()).ToList();
        }

        /// <summary>
        /// Get-only, so each property is set once in the constructor, but the lists stay mutable.
        /// </summary>
        public PatientOrder PatientOrder { get; }
        public IList<CustomFieldData> CustomFieldDatas { get; }
        public IList<PatientOrderCustomField> Fields { get; }
    }
}
