// Updox's connection setting, and the request logs of the Updox and FHIR (MeldRx) calls.
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Entities
{
    public partial class UpdoxSetting
    {
        [Column] public string ApplicationID { get; set; }
        [Column] public string ApplicationPassword { get; set; }
        [Column] public string UpdoxUrl { get; set; }
        [Column] public string VideoCallServiceUrl { get; set; }
    }

    /// <summary>
    /// Mapped by its own Table attribute; FHIRRequestLog has the same shape in its own table.
    /// </summary>
    [Table(Name = "dbo.UpdoxRequestLog")]
    public class UpdoxRequestLog
    {
        /// <summary>
        /// IsDbGenerated: the ID is left to the database and filled in after the row is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Url { get; set; }
        [Column] public string Request { get; set; }
        [Column] public string Response { get; set; }
        /// <summary>
        /// Stores the outcome flag the caller passes; Add does not inspect the response itself.
        /// </summary>
        [Column] public bool ResponseIsSuccess { get; set; }
        /// <summary>
        /// Set from local DateTime.Now by the Add methods below.
        /// </summary>
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
    }

    [Table(Name = "dbo.FHIRRequestLog")]
    public class FHIRRequestLog
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Url { get; set; }
        [Column] public string Request { get; set; }
        [Column] public string Response { get; set; }
        [Column] public bool ResponseIsSuccess { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
    }
}

namespace MelriRel.DataAccess.Accessor.Tools
{
    public static class UpdoxSettingDAO
    {
        /// <summary>
        /// The row with the lowest ID; null when the table is empty, and any further rows are
        /// ignored.
        /// </summary>
        public static UpdoxSetting GetDefault(IDataContextWrapper dc) => dc.GetEntities<UpdoxSetting>().OrderBy(x => x.ID).FirstOrDefault();
    }

    public static class UpdoxRequestLogDAO
    {
        public static void Add(IDataContextWrapper dc, string url, string request, string response, bool responseIsSuccess)
        {
            // Stamps the row with WinApp.App.UserName and the local time, then submits at once, so
            // each call writes its row rather than leaving it pending.
            dc.InsertOnSubmit(new UpdoxRequestLog { Url = url, Request = request, Response = response, ResponseIsSuccess = responseIsSuccess, CreatedDate = DateTime.Now, CreatedBy = WinApp.App.UserName });
            dc.SubmitChanges();
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Configuration
{
    public static class FHIRRequestLogDAO
    {
        /// <summary>
        /// The user is supplied by the caller as createdUser instead of being read from
        /// WinApp.App.UserName as the Updox log does.
        /// </summary>
        public static void Add(IDataContextWrapper dc, string url, string request, string response, bool responseIsSuccess, string createdUser)
        {
            dc.InsertOnSubmit(new FHIRRequestLog { Url = url, Request = request, Response = response, ResponseIsSuccess = responseIsSuccess, CreatedDate = DateTime.Now, CreatedBy = createdUser });
            dc.SubmitChanges();
        }
    }
}
