// Views the HL7 connector's entity matchers filter: patients, providers (columns beyond 019's vProvider) and schedules.
using System;
using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    // View dbo.vPatientList: one row per patient with its name, address, phones and e-mails.
    [Table(Name = "dbo.vPatientList")]
    public partial class vPatientList
    {
        /// <summary>
        /// The single key column. Each Column without a Name maps to the view column of the same
        /// name, so renaming a view column without its property makes queries fail.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        /// <summary>
        /// Nullable, so a row without a birthday loads as null instead of failing.
        /// </summary>
        [Column] public DateTime? Birthday { get; set; }
        [Column] public string AddressLine1 { get; set; }
        [Column] public string AddressLine2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string ContactAlias { get; set; }
        [Column] public string ContactNickName { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string HomeEmail { get; set; }
        [Column] public string HomePhone { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string MaidenName { get; set; }
        [Column] public string MiddleName { get; set; }
        [Column] public string MobilePhone { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string OtherPhone { get; set; }
        [Column] public string PagerPhone { get; set; }
        [Column] public string WorkEmail { get; set; }
        [Column] public string WorkPhone { get; set; }
        [Column] public string ZipCode { get; set; }
    }

    public partial class vProvider
    {
        /// <summary>
        /// Like the vPatientList columns, each maps by property name. All are strings, so a null
        /// column simply reads as null.
        /// </summary>
        [Column] public string AddressLine1 { get; set; }
        [Column] public string AddressLine2 { get; set; }
        [Column] public string City { get; set; }
        [Column] public string DEANumber { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string FirstName { get; set; }
        [Column] public string GroupNPI { get; set; }
        [Column] public string HomeEmail { get; set; }
        [Column] public string HomePhone { get; set; }
        [Column] public string LastName { get; set; }
        [Column] public string LicenseSSN { get; set; }
        [Column] public string MiddleInitial { get; set; }
        [Column] public string MobilePhone { get; set; }
        [Column] public string NPI { get; set; }
        [Column] public string OfficePhoneExt { get; set; }
        [Column] public string Other1 { get; set; }
        [Column] public string OtherPhone { get; set; }
        [Column] public string PagerPhone { get; set; }
        [Column] public string StateLicense1 { get; set; }
        [Column] public string StateLicense2 { get; set; }
        [Column] public string UPIN { get; set; }
        [Column] public string WorkEmail { get; set; }
        [Column] public string WorkPhone { get; set; }
        [Column] public string ZipCode { get; set; }
    }

    // View dbo.vScheduleList: one row per appointment.
    [Table(Name = "dbo.vScheduleList")]
    public partial class vScheduleList
    {
        /// <summary>
        /// Key of the appointment row, used as its identity.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ID { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// Stored as text, so matching it against a message value is a string comparison.
        /// </summary>
        [Column] public string HL7UniqueID { get; set; }
        [Column] public string Location { get; set; }
        [Column] public string Subject { get; set; }
    }
}
