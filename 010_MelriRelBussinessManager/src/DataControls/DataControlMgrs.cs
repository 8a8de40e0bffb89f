// What the client's pickers and lookups ask of the managers: entries by ID, code or white-space-insensitive name, and their lists.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Enums;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static partial class ProviderMgr
    {
        /// <summary>
        /// Returns null when no provider has the ID; it runs on the context the caller passes.
        /// </summary>
        public static Provider GetSingle(IDataContextWrapper dc, int id) => dc.Providers.FirstOrDefault(x => x.ID == id);

        /// <summary>
        /// This overload is for callers without a context. Each call makes a new
        /// DataContextWrapper(false) and passes it to the overload that takes a context and
        /// compares Code with ==.
        /// </summary>
        public static Provider GetSingleByCode(string code) => GetSingleByCode(new DataContextWrapper(false), code);

        public static Provider GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            // Both the argument and each row's Name go through DAOHelper.RemoveWhiteSpace before
            // they are compared, so two names that differ only in white space match.
            string key = DAOHelper.RemoveWhiteSpace(name);
            // An empty key returns null without a query, so a blank name never matches a provider
            // whose name is blank too. Otherwise AsEnumerable moves the filter into memory, where
            // the helper runs on each row's Name. Rows are read until the first match, in the
            // order the database returns them.
            return key.Length == 0 ? null : dc.Providers.AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }

    public static partial class ReferringPhysicianMgr
    {
        /// <summary>
        /// Opens its own context on each call and hands it to the code lookup that takes a context.
        /// </summary>
        public static ReferringPhysician GetSingleByCode(string code) => GetSingleByCode(new DataContextWrapper(false), code);

        public static ReferringPhysician GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            // Same as the provider lookup: an empty key gives null, and otherwise the names are
            // compared in memory, row by row, until the first match.
            return key.Length == 0 ? null : dc.ReferringPhysicians.AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }

    public static partial class SchoolMgr
    {
        /// <summary>
        /// Looks up the code on a fresh context and returns null when no school has it. Unlike the
        /// provider and physician overloads, it queries Schools directly instead of calling an
        /// overload that takes a context.
        /// </summary>
        public static School GetSingleByCode(string code) => new DataContextWrapper(false).Schools.FirstOrDefault(x => x.Code == code);

        public static School GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            // An empty key returns null. Otherwise every school's Name is stripped in memory and
            // compared with the key.
            return key.Length == 0 ? null : dc.Schools.AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }

    public static partial class ProcedureCodeMgr
    {
        /// <summary>
        /// The argument is matched against CPTCode, so callers pass the CPT code here.
        /// </summary>
        public static ProcedureCode GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<ProcedureCode>().FirstOrDefault(x => x.CPTCode == code);

        public static ProcedureCode GetSingleByWhiteSpaceInsensitiveCPTCode(IDataContextWrapper dc, string code)
        {
            string key = DAOHelper.RemoveWhiteSpace(code);
            // Here white space is removed from the CPT code rather than from a name. A key that
            // comes back empty returns null, and otherwise the codes are compared in memory.
            return key.Length == 0 ? null : dc.GetEntities<ProcedureCode>().AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.CPTCode) == key);
        }
    }

    /// <summary>
    /// Gives pharmacies the same three lookups the other dictionaries have (by ID, by code, by
    /// white-space-insensitive name), all through GetEntities&lt;Pharmacy&gt;.
    /// </summary>
    public static class PharmacyMgr
    {
        public static Pharmacy GetSingle(IDataContextWrapper dc, int id) => dc.GetEntities<Pharmacy>().FirstOrDefault(x => x.ID == id);

        public static Pharmacy GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<Pharmacy>().FirstOrDefault(x => x.Code == code);

        public static Pharmacy GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = DAOHelper.RemoveWhiteSpace(name);
            // Same pattern as the other name lookups: a blank key gives null, and otherwise the
            // comparison runs in memory.
            return key.Length == 0 ? null : dc.GetEntities<Pharmacy>().AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }
}

namespace MelriRel.BussinessManager.Guides
{
    public static partial class LabNameMgr
    {
        public static LabName GetSingle(IDataContextWrapper dc, int id) => dc.LabNames.FirstOrDefault(x => x.ID == id);

        /// <summary>
        /// Reads on a fresh context; returns null when no lab name has this code.
        /// </summary>
        public static LabName GetSingleByCode(string code) => new DataContextWrapper(false).LabNames.FirstOrDefault(x => x.Code == code);
    }

    public static partial class HMTemplateMgr
    {
        public static HMTemplate GetSingleByCode(string code) => new DataContextWrapper(false).HMTemplates.FirstOrDefault(x => x.Code == code);
    }

    public static partial class ChiefComplaintMgr
    {
        /// <summary>
        /// Sorted by Name in the query, so the order follows the database's collation.
        /// </summary>
        public static List<ChiefComplaint> GetList() => new DataContextWrapper(false).GetEntities<ChiefComplaint>().OrderBy(x => x.Name).ToList();

        public static ChiefComplaint GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<ChiefComplaint>().FirstOrDefault(x => x.Code == code);
    }

    public static partial class AllergyMgr
    {
        public static Allergy GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<Allergy>().FirstOrDefault(x => x.Code == code);
    }

    public static partial class MedicationMgr
    {
        public static Medication GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<Medication>().FirstOrDefault(x => x.Code == code);
    }

    public static partial class ImmunizationMgr
    {
        public static Immunization GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<Immunization>().FirstOrDefault(x => x.Code == code);
    }

    public static class LabMgr
    {
        public static Lab GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<Lab>().FirstOrDefault(x => x.Code == code);
    }

    public static class ImmunizationLocationMgr
    {
        /// <summary>
        /// No ordering is applied, so the ID and name pairs come back in whatever order the
        /// database returns them.
        /// </summary>
        public static List<IDName> GetList() => new DataContextWrapper(false).GetEntities<ImmunizationLocation>().Select(x => new IDName { ID = x.ID, Name = x.Name }).ToList();
    }

    public static class LabDataTypeMgr
    {
        public static LabDataType GetSingle(IDataContextWrapper dc, int id) => dc.GetEntities<LabDataType>().FirstOrDefault(x => x.ID == id);
    }

    public static class TextLabReportNameMgr
    {
        /// <summary>
        /// Loads every text lab report name with no filter or ordering.
        /// </summary>
        public static List<TextLabReportName> GetList() => new DataContextWrapper(false).TextLabReportNames.ToList();
    }

    public static class HMItemNameMgr
    {
        /// <summary>
        /// Returns the query without running it. It executes only when enumerated, so the caller's
        /// context must still be usable then, and each enumeration queries again.
        /// </summary>
        public static IQueryable<HMItemName> GetList(IDataContextWrapper dc) => dc.GetEntities<HMItemName>().OrderBy(x => x.Name);
    }
}

namespace MelriRel.BussinessManager.Configuration
{
    public static class FlowChartMgr
    {
        /// <summary>
        /// Loads every flow chart, unfiltered and unordered.
        /// </summary>
        public static List<FlowChart> GetList() => new DataContextWrapper(false).GetEntities<FlowChart>().ToList();

        public static FlowChart GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<FlowChart>().FirstOrDefault(x => x.Code == code);
    }

    public static class GeneralMedicationCategoryMgr
    {
        public static GeneralMedicationCategory GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<GeneralMedicationCategory>().FirstOrDefault(x => x.Code == code);
    }

    public static class LabAbnormalFlagMgr
    {
        /// <summary>
        /// The first ToList loads every flag, so each NameCode is built in memory from Code and
        /// then Name, in that argument order.
        /// </summary>
        public static List<NameCode> GetNameCodes(IDataContextWrapper dc) => dc.GetEntities<LabAbnormalFlag>().ToList().Select(x => new NameCode(x.Code, x.Name)).ToList();
    }

    public static partial class UserGroupMgr
    {
        // The user names of a group's members.
        public static List<string> GetUsersInGroup(int userGroupID)
        {
            var dc = new DataContextWrapper(false);
            // Joins group membership to aspnet_Users on the user GUID. Distinct collapses a user
            // listed twice in the group into one name, and a group with no members gives an empty
            // list.
            return (from g in dc.UserGroupUsers
                    join u in dc.aspnet_Users on g.UserID equals u.UserId
                    where g.UserGroupID == userGroupID
                    select u.UserName).Distinct().ToList();
        }

        /// <summary>
        /// Every user group comes back as an ID and name pair, in no set order.
        /// </summary>
        public static List<IDName> GetRoles(IGetSequenceNumber dc) => dc.GetEntities<UserGroup>().Select(x => new IDName { ID = x.ID, Name = x.Name }).ToList();

        /// <summary>
        /// Reads membership rows only, without the user table. Distinct reduces duplicate rows for
        /// the same user to one GUID.
        /// </summary>
        public static List<Guid> GetUserGuidsInGroup(IGetSequenceNumber dc, int userGroupID) => dc.GetEntities<UserGroupUser>().Where(x => x.UserGroupID == userGroupID).Select(x => x.UserID).Distinct().ToList();
    }

    public static partial class PracticeMgr
    {
        // A database that answers but has no PracticeDBInfo table is not a practice-list database;
        // one that cannot be reached is left to the connection test.
        public static bool IsInvalidPractice(DatabaseBackupTypes databaseBackupTypes, string practiceConnectionString)
        {
            // With no backup type the practice counts as valid at once, and no connection is
            // opened.
            if (databaseBackupTypes == DatabaseBackupTypes.None) return false;
            try
            {
                // Only SqlException is caught below. A malformed connection string makes the
                // SqlConnection constructor throw ArgumentException, which reaches the caller.
                using (var cn = new SqlConnection(practiceConnectionString))
                using (var cmd = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name", cn))
                {
                    cmd.Parameters.AddWithValue("@name", "PracticeDBInfo");
                    cn.Open();
                    // This counts the tables named PracticeDBInfo in any schema. A count of 0
                    // returns true (invalid); 1 or more returns false.
                    return Convert.ToInt32(cmd.ExecuteScalar()) == 0;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }
    }
}

namespace MelriRel.BussinessManager.Tools
{
    public static class DashboardMgr
    {
        /// <summary>
        /// Reads the dashboard on a fresh context; null when no dashboard has the code.
        /// </summary>
        public static Dashboard GetSingleByCode(string code) => new DataContextWrapper(false).GetEntities<Dashboard>().FirstOrDefault(x => x.Code == code);
    }
}

namespace MelriRel.BussinessManager.ListData
{
    /// <summary>
    /// Each list class below reads its dictionary on a fresh context, sorts by Name in the query,
    /// and copies ID, Code, Name and Inactive into a new row of its own type.
    /// </summary>
    public class AllergyList : CodeNameListRow
    {
        public static List<AllergyList> GetList() => new DataContextWrapper(false).GetEntities<Allergy>().OrderBy(x => x.Name).Select(x => new AllergyList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class MedicationList : CodeNameListRow
    {
        public static List<MedicationList> GetList() => new DataContextWrapper(false).GetEntities<Medication>().OrderBy(x => x.Name).Select(x => new MedicationList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class ImmunizationList : CodeNameListRow
    {
        public static List<ImmunizationList> GetList() => new DataContextWrapper(false).GetEntities<Immunization>().OrderBy(x => x.Name).Select(x => new ImmunizationList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class PharmacyList : CodeNameListRow
    {
        public static List<PharmacyList> GetList() => new DataContextWrapper(false).GetEntities<Pharmacy>().OrderBy(x => x.Name).Select(x => new PharmacyList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class DashboardList : CodeNameListRow
    {
        public static List<DashboardList> GetList() => new DataContextWrapper(false).GetEntities<Dashboard>().OrderBy(x => x.Name).Select(x => new DashboardList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class FlowChartList : CodeNameListRow
    {
        public static List<FlowChartList> GetList() => new DataContextWrapper(false).GetEntities<FlowChart>().OrderBy(x => x.Name).Select(x => new FlowChartList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class GeneralMedicationCategoryList : CodeNameListRow
    {
        public static List<GeneralMedicationCategoryList> GetList() => new DataContextWrapper(false).GetEntities<GeneralMedicationCategory>().OrderBy(x => x.Name).Select(x => new GeneralMedicationCategoryList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    public class LabList : CodeNameListRow
    {
        public static List<LabList> GetList() => new DataContextWrapper(false).GetEntities<Lab>().OrderBy(x => x.Name).Select(x => new LabList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
    }

    // Archived patients, whose charts are out of the working lists.
    public class ArchivedPatientList : CodeNameListRow
    {
        /// <summary>
        /// Filtering happens in the database. After ToList, the rows are sorted by PersOrg name in
        /// memory with .NET string comparison, not the database collation. Inactive is taken from
        /// IsArchived, so every row here has it set to true.
        /// </summary>
        public static List<ArchivedPatientList> GetList() => new DataContextWrapper(false).Patients.Where(x => x.IsArchived).Select(x => new ArchivedPatientList { ID = x.ID, Code = x.PersOrg.Code, Name = x.PersOrg.Name, Inactive = x.IsArchived }).ToList().OrderBy(x => x.Name).ToList();
    }
}
