// The rows the pickers' find dialog lists: each dictionary's entries with ID, code, name and whether inactive, by name.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.ListData
{
    /// <summary>
    /// The common row shape of every list in this file. Some derived lists add Phone, and each one
    /// supplies a static GetList that fills these four properties.
    /// </summary>
    public class CodeNameListRow
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Inactive { get; set; }
    }

    public class AttorneyList : CodeNameListRow
    {
        public static List<AttorneyList> GetList()
        {
            // ToList reads the rows before the using block disposes the context. Each GetList in
            // this file keeps that order.
            using (var dc = new DataContextWrapper(false))
                return dc.Attorneys.OrderBy(x => x.Name).Select(x => new AttorneyList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class ChartSummaryList : CodeNameListRow
    {
        public static List<ChartSummaryList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.ChartSummaries.OrderBy(x => x.Name).Select(x => new ChartSummaryList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class EmployerList : CodeNameListRow
    {
        public static List<EmployerList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.Employers.OrderBy(x => x.Name).Select(x => new EmployerList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class FacilityList : CodeNameListRow
    {
        public static List<FacilityList> GetList()
        {
            // Follows the same pattern. Inactive entries are not filtered out; they come back with
            // Inactive set to true.
            using (var dc = new DataContextWrapper(false))
                return dc.Facilities.OrderBy(x => x.Name).Select(x => new FacilityList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class GuarantorList : CodeNameListRow
    {
        public static List<GuarantorList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.Guarantors.OrderBy(x => x.Name).Select(x => new GuarantorList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class HMTemplateList : CodeNameListRow
    {
        public static List<HMTemplateList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.HMTemplates.OrderBy(x => x.Name).Select(x => new HMTemplateList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class InsuranceCompanyList : CodeNameListRow
    {
        public static List<InsuranceCompanyList> GetList()
        {
            // Insurance companies are listed the same way: sorted by Name in the query, with
            // inactive ones included.
            using (var dc = new DataContextWrapper(false))
                return dc.InsuranceCompanies.OrderBy(x => x.Name).Select(x => new InsuranceCompanyList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class LabFacilityList : CodeNameListRow
    {
        public static List<LabFacilityList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.LabFacilities.OrderBy(x => x.Name).Select(x => new LabFacilityList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class LabNameList : CodeNameListRow
    {
        public static List<LabNameList> GetList()
        {
            // Sorts lab names by their own Name column; the providers, physicians and schools
            // further down sort by the linked PersOrg instead.
            using (var dc = new DataContextWrapper(false))
                return dc.LabNames.OrderBy(x => x.Name).Select(x => new LabNameList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class LocationList : CodeNameListRow
    {
        public static List<LocationList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.Locations.OrderBy(x => x.Name).Select(x => new LocationList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class OrderTemplateList : CodeNameListRow
    {
        public static List<OrderTemplateList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.OrderTemplates.OrderBy(x => x.Name).Select(x => new OrderTemplateList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class PatientCodeList : CodeNameListRow
    {
        public static List<PatientCodeList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.PatientCodes.OrderBy(x => x.Name).Select(x => new PatientCodeList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class PatientTypeList : CodeNameListRow
    {
        public static List<PatientTypeList> GetList()
        {
            using (var dc = new DataContextWrapper(false))
                return dc.PatientTypes.OrderBy(x => x.Name).Select(x => new PatientTypeList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    public class ProviderList : CodeNameListRow
    {
        /// <summary>
        /// Filled from the linked PersOrg's OfficePhone; null when that field is empty.
        /// </summary>
        public string Phone { get; set; }

        public static List<ProviderList> GetList()
        {
            // Name, phone and Inactive come from the linked PersOrg, and sorting is on
            // PersOrg.Name. Only ID and Code are read from the provider row itself.
            using (var dc = new DataContextWrapper(false))
                return dc.Providers.OrderBy(x => x.PersOrg.Name)
                    .Select(x => new ProviderList { ID = x.ID, Code = x.Code, Name = x.PersOrg.Name, Phone = x.PersOrg.OfficePhone, Inactive = x.PersOrg.Inactive }).ToList();
        }

        // Those with a Direct address (for Direct messages).
        public static List<ProviderList> GetListByDirectEmail()
        {
            // This excludes a DirectEmail that is null or an empty string; one made only of spaces
            // still passes.
            using (var dc = new DataContextWrapper(false))
                return dc.Providers.Where(x => x.DirectEmail != null && x.DirectEmail != "").OrderBy(x => x.PersOrg.Name)
                    .Select(x => new ProviderList { ID = x.ID, Code = x.Code, Name = x.PersOrg.Name, Phone = x.PersOrg.OfficePhone, Inactive = x.PersOrg.Inactive }).ToList();
        }

        public static List<WinApp.Objects.IDNameCode> GetIDNameCodeList()
        {
            // Calls GetList, so it opens its own context and keeps the PersOrg name order. Phone
            // and Inactive are dropped.
            return GetList().Select(x => new WinApp.Objects.IDNameCode(x.ID, x.Name, x.Code)).ToList();
        }
    }

    public class ReferringPhysicianList : CodeNameListRow
    {
        public string Phone { get; set; }

        public static List<ReferringPhysicianList> GetList()
        {
            // Same shape as ProviderList: the person data comes from PersOrg, and the Code comes
            // from the physician row.
            using (var dc = new DataContextWrapper(false))
                return dc.ReferringPhysicians.OrderBy(x => x.PersOrg.Name)
                    .Select(x => new ReferringPhysicianList { ID = x.ID, Code = x.Code, Name = x.PersOrg.Name, Phone = x.PersOrg.OfficePhone, Inactive = x.PersOrg.Inactive }).ToList();
        }

        // Those with a Direct address (for Direct messages).
        public static List<ReferringPhysicianList> GetListByDirectEmail()
        {
            // Same blank test as for providers: null or empty strings are excluded.
            using (var dc = new DataContextWrapper(false))
                return dc.ReferringPhysicians.Where(x => x.DirectEmail != null && x.DirectEmail != "").OrderBy(x => x.PersOrg.Name)
                    .Select(x => new ReferringPhysicianList { ID = x.ID, Code = x.Code, Name = x.PersOrg.Name, Phone = x.PersOrg.OfficePhone, Inactive = x.PersOrg.Inactive }).ToList();
        }
    }

    public class SchoolList : CodeNameListRow
    {
        public string Phone { get; set; }

        public static List<SchoolList> GetList()
        {
            // Schools also take their name, phone and inactive flag from PersOrg.
            using (var dc = new DataContextWrapper(false))
                return dc.Schools.OrderBy(x => x.PersOrg.Name)
                    .Select(x => new SchoolList { ID = x.ID, Code = x.Code, Name = x.PersOrg.Name, Phone = x.PersOrg.OfficePhone, Inactive = x.PersOrg.Inactive }).ToList();
        }
    }

    // Note and letter templates (isNote: notes, otherwise letters).
    public class NoteList : CodeNameListRow
    {
        /// <summary>
        /// IsNote is compared with isNote directly, so true returns only notes, false returns only
        /// letters, and no call returns both.
        /// </summary>
        public static List<NoteList> GetList(bool isNote)
        {
            using (var dc = new DataContextWrapper(false))
                return dc.Notes.Where(x => x.IsNote == isNote).OrderBy(x => x.Name).Select(x => new NoteList { ID = x.ID, Code = x.Code, Name = x.Name, Inactive = x.Inactive }).ToList();
        }
    }

    // A practice of the practice list as PracticeLookUpEdit shows it; Server and Database come from its connection string.
    public class PracticeList
    {
        public PracticeList(int id, string name, DateTime? lastOpenedDate, string connectionString)
        {
            ID = id;
            Name = name;
            LastOpenedDate = lastOpenedDate;
            ConnectionString = connectionString;
            // The other four properties are set before parsing, so they keep their values even
            // when parsing fails.
            try
            {
                // A null string is read as empty, which gives empty Server and Database. For
                // example, "Data Source=SRV1;Initial Catalog=Clinic" gives Server SRV1 and
                // Database Clinic. A malformed string throws ArgumentException, which is caught
                // below and leaves both properties null.
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(connectionString ?? string.Empty);
                Server = builder.DataSource;
                Database = builder.InitialCatalog;
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// All six properties are get-only and set only in the constructor, so a row does not
        /// change after it is built.
        /// </summary>
        public int ID { get; }
        public string Name { get; }
        public DateTime? LastOpenedDate { get; }
        /// <summary>
        /// Null when the connection string could not be parsed.
        /// </summary>
        public string Server { get; }
        public string Database { get; }
        public string ConnectionString { get; }
    }
}
