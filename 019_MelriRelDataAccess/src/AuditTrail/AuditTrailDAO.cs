// Reads and writes the audit trail (dbo.AuditRecord, dbo.AuditRecordField, dbo.AuditedTable/Group).
using System;
using System.Collections.Generic;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.Helpers;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor.AuditTrail
{
    /// <summary>
    /// Static helpers either open their own context or use the caller's. AddAuditRecord writes
    /// entries and GetAuditHistory reads them back, filtered.
    /// </summary>
    public class AuditTrailDAO
    {
        /// <summary>
        /// These group names are static readonly fields rather than constants, so they cannot be
        /// used in switch cases or attribute arguments.
        /// </summary>
        public static readonly string Group_Dictionaries = "Dictionaries";
        public static readonly string Group_Configuration = "Configuration";
        public static readonly string Group_Tool = "Tool";
        public static readonly string Group_Reports = "Reports";
        public static readonly string Group_Guides = "Guides";
        public static readonly string Group_Accounting = "Accounting";

        // The names under which printing the role and user lists is audited.
        public const string PrintRoleTable = "Role";
        public const string PrintUserTable = "User";

        /// <summary>
        /// Returns a query that has not yet run, sorted by name. It uses the caller's context,
        /// which must stay open until the result is enumerated.
        /// </summary>
        public static IQueryable<AuditedTableGroup> GetAuditedTableGroups(IDataContextWrapper dc)
        {
            return dc.DataContext.AuditedTableGroups.OrderBy(x => x.Name);
        }

        // The audited tables shown at the top of the audit viewer, by name.
        public static List<string> GetTopLevelTables()
        {
            using (var dc = new DataContextWrapper(false))
            {
                // Distinct collapses a table name that is listed more than once. ToList runs the
                // query before the using block disposes the context.
                return dc.DataContext.AuditedTables.Select(x => x.TableName).Distinct().OrderBy(x => x).ToList();
            }
        }

        // Newest first; every filter left blank (null) is not applied, the date bounds are inclusive.
        public static List<AuditRecord> GetAuditHistory(string table, string user, DateRange range, PersonNameCode personName)
        {
            using (var dc = new DataContextWrapper(false))
            {
                IQueryable<AuditRecord> query = dc.DataContext.AuditRecords;
                if (!string.IsNullOrWhiteSpace(table))
                {
                    query = query.Where(x => x.EntityTable == table);
                }
                if (!string.IsNullOrWhiteSpace(user))
                {
                    query = query.Where(x => x.UserName == user);
                }
                // The range itself may be null. Each bound is copied to a local, so the query
                // captures a plain DateTime. AuditDate carries the time of day, so a ToDate at
                // midnight excludes records made later that day.
                if (range?.FromDate != null)
                {
                    DateTime from = range.FromDate.Value;
                    query = query.Where(x => x.AuditDate >= from);
                }
                if (range?.ToDate != null)
                {
                    DateTime to = range.ToDate.Value;
                    query = query.Where(x => x.AuditDate <= to);
                }
                if (personName != null)
                {
                    // Patient IDs are turned into strings because EntityTableKey holds text. If no
                    // patient matches, the list is empty and Contains is false for every record,
                    // so the result is empty.
                    List<string> keys = FindPatients(dc, personName).Select(x => x.ToString()).ToList();
                    string patientTable = typeof(Patient).Name;
                    // This ANDs with the earlier filters, so a table filter naming anything but
                    // the Patient type yields nothing.
                    query = query.Where(x => x.EntityTable == patientTable && keys.Contains(x.EntityTableKey));
                }
                // The records are materialised before the context is disposed.
                return query.OrderByDescending(x => x.AuditDate).ToList();
            }
        }

        /// <summary>
        /// Each filled field narrows the patients: ID and code match exactly, first and last name
        /// match by prefix. With every field blank, it returns every patient ID.
        /// </summary>
        private static List<int> FindPatients(IDataContextWrapper dc, PersonNameCode personName)
        {
            IQueryable<Patient> patients = dc.GetEntities<Patient>();
            if (personName.ID.HasValue)
            {
                int id = personName.ID.Value;
                patients = patients.Where(x => x.ID == id);
            }
            if (!string.IsNullOrWhiteSpace(personName.FirstName))
            {
                // This is a prefix match on the trimmed input, so " Jo " becomes "Jo" and matches
                // "John" and "Joan".
                patients = patients.Where(x => x.FirstName.StartsWith(personName.FirstName.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(personName.LastName))
            {
                patients = patients.Where(x => x.LastName.StartsWith(personName.LastName.Trim()));
            }
            if (!string.IsNullOrWhiteSpace(personName.Code))
            {
                patients = patients.Where(x => x.Code == personName.Code.Trim());
            }
            return patients.Select(x => x.ID).ToList();
        }

        // Changes made to the audit trail itself are not audited.
        public void SubmitChanges(IDataContextWrapper dc)
        {
            dc.SubmitChanges(false);
        }

        /// <summary>
        /// This overload opens its own context, writes the record and disposes the context.
        /// </summary>
        public static void AddAuditRecord(AuditedEntity record)
        {
            using (var dc = new DataContextWrapper(false))
            {
                AddAuditRecord(record, dc);
            }
        }

        // Writes one audit record with a field row per modified member, at once.
        public static void AddAuditRecord(AuditedEntity record, IDataContextWrapper dc)
        {
            // An EntityTable or EntityTableKey set on the record wins. Otherwise each is derived
            // through the data context from the entity type or the entity. AuditDate is local
            // time.
            var auditRecord = new AuditRecord
            {
                Action = (byte)record.Action,
                AuditDate = DateTime.Now,
                EntityTable = record.EntityTable ?? dc.DataContext.TableName(record.EntityType),
                EntityTableKey = record.EntityTableKey ?? dc.DataContext.Key(record.Entity),
                UserName = WinApp.App.UserName
            };
            // Old and new values are stored as text formatted by AuditHelper. A record with no
            // modified properties still gets its header row.
            foreach (ModifiedEntityProperty property in record.ModifiedProperties)
            {
                auditRecord.AuditRecordFields.Add(new AuditRecordField
                {
                    MemberName = property.MemberName,
                    OldValue = AuditHelper.FormatValue(property.OldValue),
                    NewValue = AuditHelper.FormatValue(property.NewValue)
                });
            }
            dc.DataContext.AuditRecords.InsertOnSubmit(auditRecord);
            // Submitting on the passed context saves the record straight away, together with
            // anything else pending on it.
            dc.SubmitChanges(false);
        }

        public static void AuditPrintRole()
        {
            AuditPrint(PrintRoleTable);
        }

        public static void AuditPrintUser()
        {
            AuditPrint(PrintUserTable);
        }

        /// <summary>
        /// A print names no entity, so the table is set explicitly and the key is an empty string.
        /// This skips the entity-based lookups in AddAuditRecord.
        /// </summary>
        private static void AuditPrint(string table)
        {
            AddAuditRecord(new AuditedEntity(table, AuditAction.Print) { EntityTable = table, EntityTableKey = string.Empty });
        }
    }
}
