/*
 * Saves, deletes and looks up a patient's implantable devices. Saving follows the same path as
 * immunizations: map a grid record onto a tracked entity, then, inside a transaction scope, audit
 * the patient and submit with one conflict retry, with no health-maintenance step. Lookups go by
 * ID, by code, by device type, by patient, or by shared GroupID.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientImplantableDeviceMgr : BasePatientMgr
    {
        public static void DeleteWhenCancel(IDataContextWrapper dc, PatientImplantableDevice entity)
        {
            PatientImplantableDeviceDAO.DeleteWhenCancel(dc, entity);
        }

        /// <summary>
        /// Removes the row through PermanentlyDelete using only the entity's ID; no delete reason
        /// is recorded.
        /// </summary>
        public void Delete(PatientImplantableDevice entity)
        {
            this.PermanentlyDelete<PatientImplantableDevice>(entity.ID);
        }

        public static PatientImplantableDevice GetSingleByCode(IDataContextWrapper dc, int patientID, string snomedCode)
        {
            return PatientImplantableDeviceDAO.Instance.GetSingleByCode(dc, patientID, snomedCode);
        }


        public static PatientImplantableDevice GetSingle(IDataContextWrapper dc, int ID)
        {
            return new PatientImplantableDeviceDAO().GetSingle(dc, ID);
        }

        public static List<PatientImplantableDevice> GetList(int patientID, ImplantableDeviceType type)
        {
            return PatientImplantableDeviceDAO.GetList(patientID, type);
        }

        public static List<PatientImplantableDevice> GetList(int patientID)
        {
            return PatientImplantableDeviceDAO.GetList(patientID);

        }

        public static IList<PatientImplantableDevice> GetSameGroupList(IDataContextWrapper dc, int patientImplantableDeviceID)
        {

            // Self-join on GroupID that returns every device sharing the target's GroupID,
            // including the target. There is no empty-GUID filter here, so the result covers every
            // device whose GroupID equals the target's, even when that value is Guid.Empty.
            return dc.PatientImplantableDevices.Join(
                    dc.PatientImplantableDevices,
                    p => p.GroupID,
                    p => p.GroupID,
                    (p1, p2) => new
                    {
                        p1 = p1,
                        p2 = p2
                    }
                ).Where(e => e.p2.ID == patientImplantableDeviceID).Select(e => e.p1).ToList();
        }


        public int SaveOrUpdate(PatientImplantableDevice source, int patientID)
        {
            // The context is created here and shared by the mapping step and the transactional
            // save, so the mapped entity stays tracked when it is submitted.
            DataContextWrapper dc = new DataContextWrapper(true);
            PatientImplantableDevice dbImplantable = this.GetMappedDBPatientImplantable(dc, source, patientID);
            TransactionHelper.ExecuteTransactionScope(
                () => this.SaveOrUpdate(dc, patientID, dbImplantable)
            );
            return dbImplantable.ID;
        }

        private PatientImplantableDevice GetMappedDBPatientImplantable(IDataContextWrapper dc, PatientImplantableDevice source, int patientID)
        {
            PatientImplantableDevice dbImplantable = null;
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID);
            // A source ID of zero or below creates a new device; a positive ID loads the stored
            // row, which Map then overwrites.
            dbImplantable = source.ID <= 0 ? new PatientImplantableDevice() : PatientImplantableDeviceDAO.Instance.GetSingle(dc, source.ID);
            dbImplantable.Patient = dbPatient;
            source.Map(dbImplantable, dc);
            return dbImplantable;
        }

        private void SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientImplantableDevice dbImplantable)
        {
            Patient dbPatient = PatientDAO.GetSingle(dc, patientID);
            dbImplantable.Patient = dbPatient;

            this.Audit(dc, dbPatient);

            // A zero ID marks an insert, audited as Create; any other ID is audited as Update.
            dc.MainAuditedTable = Doddle.Linq.Audit.LinqToSql.MainAuditedTable
                .CreateInstance(dbImplantable, dbImplantable.ID == 0 ? Doddle.Linq.Audit.AuditAction.Create : Doddle.Linq.Audit.AuditAction.Update);

            try
            {
                dc.SubmitChanges();
            }
            catch (ChangeConflictException e)
            {
                // Conflicts are resolved in favour of the values in memory, and the resubmit stops
                // at the first conflict that remains.
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);
            }
            dc.SubmitChanges();
        }
    }
}
