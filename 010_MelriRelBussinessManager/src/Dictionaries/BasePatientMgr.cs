// Base of the patient record managers: single reads, soft and permanent deletes, the generic save of a
// patient-owned entity, and the audit of the patient and its custom field values.
using System;
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.BussinessManager
{
    public abstract class BasePatientMgr
    {
        public T GetSingle<T>(IDataContextWrapper dc, int id) where T : class, IIDEntity
        {
            return MelriRel.DataAccess.Accessor.DAOHelper.GetSingle<T>(dc, id);
        }

        // Marks the row deleted with the reason; the row stays for the chart history.
        public void Delete<T>(int id, string deleteReason, bool isWrong) where T : class, IIDEntity, IDeletableEntity
        {
            if (id <= 0)
            {
                throw new ArgumentException("Only a saved record can be deleted.", nameof(id));
            }
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);
            T entity = GetSingle<T>(dc, id);
            if (entity == null || entity.IsDeleted)
            {
                return;
            }
            entity.IsDeleted = true;
            entity.DeleteDate = DateTime.Now;
            entity.DeleteReason = deleteReason;
            entity.IsWrongChart = isWrong;
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, AuditAction.Delete);
            DeleteSubTables(dc, id);
            dc.SubmitChanges();
        }

        // Removes the row itself.
        public void PermanentlyDelete<T>(int id) where T : class, IIDEntity
        {
            if (id <= 0)
            {
                return;
            }
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);
            T entity = GetSingle<T>(dc, id);
            if (entity == null)
            {
                return;
            }
            DeleteSubTables(dc, id);
            dc.DeleteOnSubmit(entity);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, AuditAction.Delete);
            dc.SubmitChanges();
        }

        // Rows that belong to a deleted entity; subclasses queue their deletion.
        protected virtual void DeleteSubTables(IDataContextWrapper dc, int ID)
        {
        }

        // Saves a patient-owned entity: a new one (ID 0 or below) is added to the patient, a stored one takes the edited values.
        protected TEntity SaveOrUpdateCore<TEntity>(IDataContextWrapper dc, int patientID, TEntity sourceEntity)
            where TEntity : class, IIDEntity, IPatient, IMapEntity<TEntity>, new()
        {
            if (sourceEntity == null)
            {
                throw new ArgumentNullException(nameof(sourceEntity));
            }
            if (patientID <= 0)
            {
                throw new ArgumentException("The record needs a saved patient.", nameof(patientID));
            }
            bool isNew = sourceEntity.ID <= 0;
            TEntity dbEntity = isNew ? new TEntity() : GetSingle<TEntity>(dc, sourceEntity.ID);
            if (dbEntity == null)
            {
                throw new InvalidOperationException(typeof(TEntity).Name + " " + sourceEntity.ID + " does not exist.");
            }
            sourceEntity.Map(dbEntity, dc);
            dbEntity.Patient = PatientDAO.GetSingle(dc, patientID, false);
            if (isNew)
            {
                dc.InsertOnSubmit(dbEntity);
            }
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(dbEntity, isNew ? AuditAction.Insert : AuditAction.Update);
            dc.SubmitChanges();
            return dbEntity;
        }

        // Audits the submit as a change of the patient.
        protected void Audit(IDataContextWrapper dc, Patient patient)
        {
            if (patient == null)
            {
                return;
            }
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(patient, patient.ID <= 0 ? AuditAction.Insert : AuditAction.Update);
        }

        // Saves the entity's custom field values and audits them nested under the entity.
        protected PersistedCustomFieldData Audit(IDataContextWrapper dc, object entity, int entityID, IList<CustomFieldData> datas)
        {
            return Audit(dc, entity, entityID > 0 ? AuditAction.Update : AuditAction.Insert, entityID, datas);
        }

        protected PersistedCustomFieldData Audit(IDataContextWrapper dc, object entity, AuditAction action, int entityID, IList<CustomFieldData> datas)
        {
            PersistedCustomFieldData persisted = new PersistedCustomFieldData(null, null);
            if (datas != null && datas.Count > 0)
            {
                persisted = CustomFieldDataDAO.DeleteSaveOrUpdate(dc, datas, datas[0].EntityTypeID, entityID, false);
            }
            var table = new MainAuditedTable(persisted.InsertedOrUpdated.Select(x => (INestAuditEntity)x).ToList())
            {
                TableType = entity.GetType(),
                Action = action,
                Entity = entity
            };
            dc.MainAuditedTable = table;
            return persisted;
        }
    }

    public abstract class BaseSimpleMgr
    {
        // Points the audit of the next submit at the pending change of TEntity (deletes before updates before inserts).
        protected void Audit<TEntity>(IDataContextWrapper dc) where TEntity : class
        {
            var changeSet = dc.GetChangeSet();
            if (changeSet == null)
            {
                return;
            }
            object entity = changeSet.Deletes.OfType<TEntity>().FirstOrDefault();
            AuditAction action = AuditAction.Delete;
            if (entity == null)
            {
                entity = changeSet.Updates.OfType<TEntity>().FirstOrDefault();
                action = AuditAction.Update;
            }
            if (entity == null)
            {
                entity = changeSet.Inserts.OfType<TEntity>().FirstOrDefault();
                action = AuditAction.Insert;
            }
            if (entity != null)
            {
                dc.MainAuditedTable = new MainAuditedTable(typeof(TEntity), action, entity);
            }
        }
    }
}
