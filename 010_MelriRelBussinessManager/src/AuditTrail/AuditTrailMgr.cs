/*
 * Static facade over AuditTrailDAO. Group names, table lists, history queries, adding records and
 * print auditing all pass straight through to the data-access class. Only Delete does its own
 * work: it opens its own DataContextWrapper, loads the record by ID and removes it along with its
 * field rows. SubmitChanges creates a new AuditTrailDAO for each call, while every other forwarder
 * calls static DAO members.
 */
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using System.Collections.Generic;
using System.Linq;
using WinApp.Objects;
using WinApp;
using MelriRel.DataAccess.Accessor.AuditTrail;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.BussinessManager.AuditTrail
{
    public static class AuditTrailMgr
    {
        /// <summary>
        /// These group names take their values from AuditTrailDAO when the type is initialized, so
        /// callers can use them without referencing the data-access namespace.
        /// </summary>
        public static readonly string Group_Dictionaries = AuditTrailDAO.Group_Dictionaries;
        public static readonly string Group_Configuration = AuditTrailDAO.Group_Configuration;
        public static readonly string Group_Tool = AuditTrailDAO.Group_Tool;
        public static readonly string Group_Reports = AuditTrailDAO.Group_Reports;
        public static readonly string Group_Guides = AuditTrailDAO.Group_Guides;
        public static readonly string Group_Accounting = AuditTrailDAO.Group_Accounting;

        public static IQueryable<AuditedTableGroup> GetAuditedTableGroups(DataContextWrapper dc)
        {
            return AuditTrailDAO.GetAuditedTableGroups(dc);
        }
        public static List<string> GetTopLevelTables()
        {
            return AuditTrailDAO.GetTopLevelTables();
        }

        public static List<AuditRecord> GetAuditHistory(string table, string user, DateRange range, PersonNameCode personName)
        {
            return AuditTrailDAO.GetAuditHistory(table, user, range, personName);
        }

        public static void SubmitChanges(DataContextWrapper dc)
        {
            AuditTrailDAO dao = new AuditTrailDAO();
            dao.SubmitChanges(dc);
        }

        /// <summary>
        /// Works on a wrapper it creates itself rather than on a caller's context. An unknown ID
        /// does nothing, because FirstOrDefault yields null and nothing is submitted.
        /// </summary>
        public static void Delete(int auditRecordID)
        {
            DataContextWrapper dcw = new DataContextWrapper(false);
            AuditRecord auditRecord = dcw.DataContext.AuditRecords.FirstOrDefault(x => x.ID == auditRecordID);
            if (auditRecord != null)
            {
                // The record's field rows are queued for deletion together with the record, so the
                // single SubmitChanges below removes both.
                dcw.DataContext.AuditRecordFields.DeleteAllOnSubmit(auditRecord.AuditRecordFields);
                dcw.DataContext.AuditRecords.DeleteOnSubmit(auditRecord);
                dcw.SubmitChanges();
            }
        }

        public static void AddAuditRecord(AuditedEntity record)
        {
            AuditTrailDAO.AddAuditRecord(record);
        }

        /// <summary>
        /// This overload adds the record within the caller's context instead of leaving the context
        /// choice to the DAO.
        /// </summary>
        public static void AddAuditRecord(AuditedEntity record, IDataContextWrapper dc)
        {
            AuditTrailDAO.AddAuditRecord(record, dc);
        }

        public static void AuditPrintRole()
        {
            AuditTrailDAO.AuditPrintRole();
        }

        public static void AuditPrintUser()
        {
            AuditTrailDAO.AuditPrintUser();
        }
    }
}
