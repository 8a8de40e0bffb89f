/*
 * Manages a patient's family members and their medical conditions. Reads pass through to the DAO
 * classes using a data context the caller supplies. The delete and condition-save methods create
 * their own data context from the factory and submit it themselves. Before each submit they set
 * dc.MainAuditedTable so the change is audited. SaveOrUpdateCondition inserts new conditions,
 * updates existing ones, then swaps each entry in the caller's list for the entity that is
 * actually saved, all in one submit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Transactions;
using Doddle.Linq.Audit.LinqToSql;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.UICommon;
using WinApp.GeneralModules.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Exceptions;
using DevExpress.XtraEditors;
using System.Linq.Expressions;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientFamilyMemberMgr : BasePatientMgr
    {
        /// <summary>
        /// Shared instance for the non-static save and delete methods.
        /// </summary>
        public static PatientFamilyMemberMgr Instance { get; } = new PatientFamilyMemberMgr();

        public static PatientFamilyMember GetSingle(MelriRel.DataAccess.IDataContextWrapper dc, int id)
        {
            return PatientFamilyMemberDAO.GetSingle(dc, id);
        }
      
        public static IList<PatientFamilyMember> GetFamilyMemberRecursive(IDataContextWrapper dc, int patientID, bool isDeleted = false)
        {
            // The recursive lookup result is passed to GetList, which turns it into the member
            // entities; isDeleted is forwarded unchanged.
            var pfms = PatientFamilyMemberDAO.GetFamilyMemberRecursive(dc, patientID, isDeleted: isDeleted);
            return PatientFamilyMemberDAO.GetList(dc, pfms);
        }

        
        public void Delete(int id, string deleteReason, bool isWrong)
        {
            // Hands off to the base class's generic Delete, passing the reason and the isWrong
            // flag through.
            Delete<PatientFamilyMember>(id, deleteReason, isWrong);
            
        }
        /// <summary>
        /// Hard delete. msg is empty both on success and when no member has that ID. When attached
        /// records exist, msg carries the exception text and nothing is deleted.
        /// </summary>
        public void DeletePermanently(int familyMemberID, out string msg)
        {
            IDataContextWrapper dc = L.Get<MelriRel.DataAccess.IDataContextWrapperFactory>().Create(true);

            PatientFamilyMember familyMember = GetSingle(dc, familyMemberID);

            if (familyMember == null)
            {
                msg = string.Empty;
                return;
            }

            if (familyMember.HasAttached(dc))
            {
                msg = new DeleteAttachedEntityException("PatientFamilyMember", familyMember.ID, familyMember.Name).Message;
                return;
            }

            // The member's conditions are queued for deletion before the member itself, so the one
            // SubmitChanges removes both together.
            foreach (PatientFamilyMemberCondition condition in familyMember.PatientFamilyMemberConditions)
            {
                MelriRel.DataAccess.Accessor.Dictionaries.PatientFamilyMemberConditionDAO.Delete(dc, condition);
            }
            dc.DeleteOnSubmit(familyMember);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(familyMember, Doddle.Linq.Audit.AuditAction.Delete);
            dc.SubmitChanges();
            msg = string.Empty;
        }

        public static string GetTabPageCaption(int id, string name)
        {
            return PatientFamilyMemberConditionDAO.GetTabPageCaption(id, name);

        }

        //条件
        public static PatientFamilyMemberCondition GetSingleCondition(IDataContextWrapper dc, int id)
        {
            return PatientFamilyMemberConditionDAO.GetSingle(dc, id);
        }

        public static IQueryable<PatientFamilyMemberCondition> GetConditionByDate(IDataContextWrapper dc, int patientID, DateTime date)
        {
            return PatientFamilyMemberConditionDAO.GetByDate(dc, patientID, date);
        }

        public static IQueryable<PatientFamilyMemberCondition> GetConditionByMember(IDataContextWrapper dc, int memberID)
        {
            return PatientFamilyMemberConditionDAO.GetByMember(dc, memberID);
        }

        public void DeleteCondition(int pfmcID)
        {
            IDataContextWrapper dc = L.Get<MelriRel.DataAccess.IDataContextWrapperFactory>().Create(true);
            // If no condition has this ID, the method returns without submitting anything.
            PatientFamilyMemberCondition pfmc = dc.PatientFamilyMemberConditions.FirstOrDefault(c => c.ID == pfmcID);
            if (pfmc != null)
            {
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(pfmc, Doddle.Linq.Audit.AuditAction.Delete);
                dc.DeleteOnSubmit<PatientFamilyMemberCondition>(pfmc);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Runs on the caller's context. It first records the member as a FamilyMember responsible
        /// party of the patient, then links and audits the member before submitting.
        /// </summary>
        public PatientFamilyMember SaveOrUpdateFamilyMember(IDataContextWrapper dc, Patient patient, PatientFamilyMember familyMember)
        {
            MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.AddOrUpdateResponsibleParty(dc, patient,
                PatientResponsiblePartyTypes.FamilyMember, familyMember.ID, familyMember, false);

            familyMember.Patient = patient;
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(familyMember);
            dc.SubmitChanges();
            return familyMember;
        }

        public void SaveOrUpdateCondition(List<PatientFamilyMemberCondition> conditions, int patientID)
        {
            IDataContextWrapper dc = L.Get<MelriRel.DataAccess.IDataContextWrapperFactory>().Create(true);
            Patient patient = PatientDAO.GetSingle(dc, patientID, false);

            // The ToList snapshot is needed because the loop writes back into conditions. Changing
            // a List while a Where over it is still being enumerated would break the enumeration.
            foreach (PatientFamilyMemberCondition condition in conditions.Where(x => x.ID == 0).ToList())
            {
                PatientFamilyMemberCondition newPfmc = new PatientFamilyMemberCondition();
                CopyCondition(condition, newPfmc, dc);
                // A FamilyMemberID of 0 means CopyCondition built a brand-new PatientFamilyMember,
                // so that member has to be queued for insert as well.
                if (condition.FamilyMemberID == 0)
                {
                    dc.InsertOnSubmit(newPfmc.PatientFamilyMember);
                }
                newPfmc.PatientFamilyMember.Patient = patient;
                dc.InsertOnSubmit(newPfmc);
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(newPfmc);

                // Swaps the caller's entry for the queued entity, so the caller's list ends up
                // holding the objects that are submitted.
                conditions[conditions.IndexOf(conditions.FirstOrDefault(x => x == condition))] = newPfmc;
            }

            // Entries replaced in the first loop still have ID 0 until the submit, so this filter
            // skips them and only reaches conditions that were loaded earlier.
            foreach (PatientFamilyMemberCondition condition in conditions.Where(x => x.ID > 0).ToList())
            {
                // Loads the stored condition so the incoming values can be copied onto the tracked
                // entity.
                PatientFamilyMemberCondition updatedPfmc = PatientFamilyMemberConditionDAO.GetSingle(dc, condition.ID);              

                CopyCondition(condition, updatedPfmc, dc);

                updatedPfmc.PatientFamilyMember.Patient = patient;

                dc.MainAuditedTable = MainAuditedTable.CreateInstance(updatedPfmc);
                conditions[conditions.IndexOf(conditions.FirstOrDefault(x => x == condition))] = updatedPfmc;
            }

            // A single submit commits every insert and update; nothing is written before this
            // line.
            dc.SubmitChanges();
        }

        /// <summary>
        /// Copies the mapped fields first. It then loads the existing family member by ID when one
        /// is given, or otherwise builds a new member from the source's nested member. The
        /// DiagnosisCode is replaced only when ConditionID is positive.
        /// </summary>
        private static void CopyCondition(PatientFamilyMemberCondition source, PatientFamilyMemberCondition destination, MelriRel.DataAccess.IDataContextWrapper dc)
        {
            source.Map(destination, dc);

            if (source.FamilyMemberID > 0)
            {
                destination.PatientFamilyMember = PatientFamilyMemberDAO.GetSingle(dc, source.FamilyMemberID);
            }
            else
            {
                PatientFamilyMember pfm = new PatientFamilyMember();
                source.PatientFamilyMember.Map(pfm, dc);
                destination.PatientFamilyMember = pfm;
            }

            if (source.ConditionID > 0)
            {
                destination.DiagnosisCode = DiagnosisCodeMgr.GetSingle(dc, source.ConditionID);
            }
        }

        public static PatientFamilyMember GetFamilyMember(Patient patient, int rowID)
        {
            // rowID is a zero-based position among non-deleted members, newest CreatedDate first.
            // For example, rowID 1 returns the second-newest member; a position past the end
            // returns null.
            return patient.PatientFamilyMembers.Where(x => !x.IsDeleted).OrderByDescending(v => v.CreatedDate).ToList().Skip(rowID).FirstOrDefault();
        }
    }
}
