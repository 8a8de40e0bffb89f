// Table dbo.Com_PersOrg: the person or organisation record (name, address, phones, e-mails) behind patients and dictionary entries.
using System;
using System.Data.Linq.Mapping;
using MelriRel.DataAccess.Interfaces;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Com_PersOrg")]
    public partial class PersOrg : IIDEntity, IRecordHistory, IModifiedDateEntity, IAddress
    {
        /// <summary>
        /// Both timestamps get the same local time at construction, so a new row starts with equal
        /// created and modified dates.
        /// </summary>
        public PersOrg()
        {
            CreatedDate = ModifiedDate = DateTime.Now;
        }

        /// <summary>
        /// The ID is generated by the database and is only known after the insert is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int TypeID { get; set; }

        [Column]
        public string Code { get; set; }

        /// <summary>
        /// Every row carries both Name and the separate person-name columns; this flag tells a
        /// person from an organisation.
        /// </summary>
        [Column]
        public bool IsPerson { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string FirstName { get; set; }

        /// <summary>
        /// This single-character column is null when no middle initial is stored.
        /// </summary>
        [Column]
        public char? MiddleInitial { get; set; }

        [Column]
        public string LastName { get; set; }

        [Column]
        public string LastNameSuffix { get; set; }

        [Column]
        public string PreviousName { get; set; }

        [Column]
        public string ContactFirstName { get; set; }

        [Column]
        public string ContactLastName { get; set; }

        [Column]
        public string AddressLine { get; set; }

        [Column]
        public string CityName { get; set; }

        [Column]
        public int? StateID { get; set; }

        [Column]
        public string ZipCode { get; set; }

        [Column]
        public string ZipCodeExt { get; set; }

        [Column]
        public int? CountryID { get; set; }

        [Column]
        public string HomePhone { get; set; }

        [Column]
        public string OfficePhone { get; set; }

        [Column]
        public string OfficePhoneExt { get; set; }

        [Column]
        public string MobilePhone { get; set; }

        [Column]
        public string Fax { get; set; }

        [Column]
        public string PagerPhone { get; set; }

        [Column]
        public string OtherPhone { get; set; }

        [Column]
        public int? PreferredPhoneMark { get; set; }

        [Column]
        public string HomeEmail { get; set; }

        [Column]
        public string WorkEmail { get; set; }

        [Column]
        public bool Inactive { get; set; }

        /// <summary>
        /// These dates are not nullable, so they always hold a value, which the constructor
        /// supplies for new rows.
        /// </summary>
        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        // The office phone with its extension, if any.
        public string GetOfficePhone()
        {
            // A null or whitespace extension counts as none. Otherwise the trimmed extension
            // follows " x": "555-0100" with " 12 " gives "555-0100 x12". A null OfficePhone with
            // extension "12" gives " x12".
            return string.IsNullOrWhiteSpace(OfficePhoneExt) ? OfficePhone : OfficePhone + " x" + OfficePhoneExt.Trim();
        }

        /// <summary>
        /// Returns Fax as stored; unlike GetOfficePhone, it adds no extension.
        /// </summary>
        public string GetFax()
        {
            return Fax;
        }
    }
}

namespace MelriRel.DataAccess.Interfaces
{
    using MelriRel.DataAccess.Entities;

    // A dictionary entry (attorney, employer, facility, ...) whose name and address live in a PersOrg row.
    public interface IPersOrg
    {
        int ID { get; }

        /// <summary>
        /// This is the foreign key to the PersOrg row; the implementations keep it in step when
        /// PersOrg is set.
        /// </summary>
        int PersOrgID { get; set; }

        PersOrg PersOrg { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<PersOrg> PersOrgs { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Gives queryable access to PersOrg rows through the wrapper, the same way as Cities.
        /// </summary>
        public IQueryable<PersOrg> PersOrgs => GetEntities<PersOrg>();
    }
}
