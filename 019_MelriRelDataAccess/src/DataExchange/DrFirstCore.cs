// The DrFirst (Rcopia) exchange's plumbing: its enums, the Rcopia setting and engine URLs (tables dbo.RcopiaSetting, dbo.ANSUrl), the request log, a request's result, and the practice's exchange data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Runtime.Caching;
using System.Xml.Linq;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess.Enums
{
    /// <summary>
    /// Only Send counts as an upload in ANSUrl.GetANSUrlType; Download and FromSource both select
    /// download URLs.
    /// </summary>
    public enum DrFirstDataDirection { Send, Download, FromSource }

    /// <summary>
    /// A separate subclass, so GetDescription&lt;UpdatingDescriptionAttribute&gt; finds only these
    /// progress texts and not a plain Description attribute.
    /// </summary>
    public class UpdatingDescriptionAttribute : DescriptionAttribute
    {
        public UpdatingDescriptionAttribute(string description) : base(description) { }
    }

    public enum DrFirstEntityType
    {
        [UpdatingDescription("Downloading patients...")] Patient = 1,
        [UpdatingDescription("Downloading allergies...")] Allergy = 2,
        [UpdatingDescription("Downloading allergy groups...")] AllergyGroup = 3,
        [UpdatingDescription("Downloading medications...")] Medication = 4,
        [UpdatingDescription("Downloading problems...")] PatientProblem = 5,
        [UpdatingDescription("Downloading prescriptions...")] Prescription = 6,
        [UpdatingDescription("Downloading prescription events...")] PrescriptionEvent = 7,
        [UpdatingDescription("Downloading reviews...")] Review = 8,
        [UpdatingDescription("Downloading conditions...")] Condition = 9,
        [UpdatingDescription("Downloading referrals...")] Referral = 10,
        [UpdatingDescription("Downloading referral events...")] ReferralEvent = 11
    }

    /// <summary>
    /// AddErrorLog stores a command as its name, so renaming a member changes the Command text
    /// written to dbo.DrFirstRequestLog.
    /// </summary>
    public enum DrFirstRequestCommand
    {
        SendPatient, Patient, Medication, UpdateAllergy, UpdateReview, GetAllergyGroupUpdates, GetNotificationCount,
        CmdCommand_SendProblem, CmdCommand_UpdatePrescription, CmdCommand_UpdatePrescriptionEvent, CmdCommand_UpdateProblem
    }

    public enum ANSUrlType { Send = 1, Download = 2, CachedSend = 3, CachedDownload = 4 }

    public static class DrFirstEnumExtensions
    {
        /// <summary>
        /// Looks up the enum field by the value's name and returns that field's TAttribute text,
        /// e.g. DrFirstEntityType.Allergy gives "Downloading allergies...". A value with no named
        /// member, such as (DrFirstEntityType)99, finds no field and falls back to ToString, "99";
        /// a member without the attribute falls back to its own name.
        /// </summary>
        public static string GetDescription<TAttribute>(this Enum enumItem) where TAttribute : DescriptionAttribute
        {
            var field = enumItem.GetType().GetField(enumItem.ToString());
            return (field?.GetCustomAttributes(typeof(TAttribute), false).FirstOrDefault() as TAttribute)?.Description ?? enumItem.ToString();
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.RcopiaSetting")]
    public partial class RcopiaSetting
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public bool IsEnabled { get; set; }
        [Column] public string VendorUserName { get; set; }
        [Column] public string VendorPassword { get; set; }
        [Column] public string PracticeUserName { get; set; }
        [Column] public string SystemName { get; set; }
        [Column] public int? SendIntervalTime { get; set; }
        [Column] public int? ReceiveIntervalTime { get; set; }
    }

    // The Rcopia engine's URLs: the current ones and the cached fallbacks, with when each last answered.
    [Table(Name = "dbo.ANSUrl")]
    public partial class ANSUrl
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string EngineUploadUrl { get; set; }
        [Column] public string EngineDownloadUrl { get; set; }
        [Column] public string CachedEngineUploadUrl { get; set; }
        [Column] public string CachedEngineDownloadUrl { get; set; }
        // Each timer sets only its own date, so an upload and a download that end together don't conflict over the row.
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? LastUploadRequestDate { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? LastDownloadRequestDate { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? LastCachedUploadRequestDate { get; set; }
        [Column(UpdateCheck = UpdateCheck.Never)] public DateTime? LastCachedDownloadRequestDate { get; set; }

        /// <summary>
        /// Chooses one of four URL types from two inputs: (false, Send) gives Send, (true, Send)
        /// gives CachedSend, and any other direction gives Download or CachedDownload, e.g. (true,
        /// FromSource) gives CachedDownload.
        /// </summary>
        public static ANSUrlType GetANSUrlType(bool isCached, DrFirstDataDirection direction)
        {
            var upload = direction == DrFirstDataDirection.Send;
            return isCached ? (upload ? ANSUrlType.CachedSend : ANSUrlType.CachedDownload) : (upload ? ANSUrlType.Send : ANSUrlType.Download);
        }

        /// <summary>
        /// GetANSUrlType returns only four values, so the default branch is the CachedDownload
        /// case. The string returned may be null or empty, since nothing here checks the columns.
        /// </summary>
        public string GetEngineRequestUrl(DrFirstDataDirection direction, bool getCached)
        {
            switch (GetANSUrlType(getCached, direction))
            {
                case ANSUrlType.Send: return EngineUploadUrl;
                case ANSUrlType.CachedSend: return CachedEngineUploadUrl;
                case ANSUrlType.Download: return EngineDownloadUrl;
                default: return CachedEngineDownloadUrl;
            }
        }
    }

    [Table(Name = "dbo.DrFirstRequestLog")]
    public partial class DrFirstRequestLog
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Command { get; set; }
        [Column] public string Url { get; set; }
        [Column] public string RequestXml { get; set; }
        [Column] public string ResponseXml { get; set; }
        [Column] public bool IsSuccess { get; set; }
        [Column] public string ErrorText { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
    }
}

namespace MelriRel.DataAccess.Accessor.DrFirstTool
{
    public static class ANSUrlDAO
    {
        /// <summary>
        /// Gives the row with the lowest ID when there are several, and null when the table is
        /// empty.
        /// </summary>
        public static ANSUrl GetSingle(IDataContextWrapper dc) => dc.GetEntities<ANSUrl>().OrderBy(x => x.ID).FirstOrDefault();

        /// <summary>
        /// Stamps the local time on the one date that matches the type; any type other than Send,
        /// Download or CachedSend sets the cached download date. With no ANSUrl row nothing is
        /// written.
        /// </summary>
        public static void UpdateLastRequestDateWhenSuccess(IDataContextWrapper dc, ANSUrlType type)
        {
            var url = GetSingle(dc);
            if (url == null) return;
            var now = DateTime.Now;
            if (type == ANSUrlType.Send) url.LastUploadRequestDate = now;
            else if (type == ANSUrlType.Download) url.LastDownloadRequestDate = now;
            else if (type == ANSUrlType.CachedSend) url.LastCachedUploadRequestDate = now;
            else url.LastCachedDownloadRequestDate = now;
            dc.SubmitChanges();
        }
    }

    public static class DrFirstRequestLogDAO
    {
        /// <summary>
        /// Leaves Url and ErrorText null; CreatedDate and CreatedBy are set in Insert.
        /// </summary>
        public static void Add(IDataContextWrapper dc, string command, string requestXml, string responseXml, bool isSuccess)
        {
            Insert(dc, new DrFirstRequestLog { Command = command, RequestXml = requestXml, ResponseXml = responseXml, IsSuccess = isSuccess });
        }

        public static void AddErrorLog(IDataContextWrapper dc, DrFirstRequestCommand command, string requestXml, Exception ex, string url)
        {
            // ex.ToString() keeps the exception type, message, stack trace and inner exceptions; a
            // null ex leaves ErrorText null.
            Insert(dc, new DrFirstRequestLog { Command = command.ToString(), Url = url, RequestXml = requestXml, IsSuccess = false, ErrorText = ex?.ToString() });
        }

        /// <summary>
        /// Each log row is written at once by its own SubmitChanges, which also writes any other
        /// change pending in dc.
        /// </summary>
        private static void Insert(IDataContextWrapper dc, DrFirstRequestLog log)
        {
            log.CreatedDate = DateTime.Now;
            log.CreatedBy = WinApp.App.UserName;
            dc.InsertOnSubmit(log);
            dc.SubmitChanges();
        }
    }
}

namespace MelriRel.DataAccess.BizEntities.DrFirstEntities
{
    // A record of the exchange: its Rcopia ID, the practice database's ID, and whether the engine took it.
    public class RcopiaEntityID
    {
        /// <summary>
        /// Set only here: an ID pair cannot change once it is built.
        /// </summary>
        public RcopiaEntityID(long rcopiaID, int externalID, bool isValid)
        {
            RcopiaID = rcopiaID;
            ExternalID = externalID;
            IsValid = isValid;
        }

        public long RcopiaID { get; }
        public int ExternalID { get; }
        public bool IsValid { get; }
    }

    public class RcopiaEntityIDCollection : List<RcopiaEntityID>
    {
        /// <summary>
        /// A new list on each read, in collection order, of the practice-side IDs the engine took;
        /// e.g. entries (101, 5, valid) and (102, 6, not valid) give [5].
        /// </summary>
        public IList<int> ValidEntityIDs => this.Where(x => x.IsValid).Select(x => x.ExternalID).ToList();
    }
}

namespace MelriRel.DataAccess.DrFirstTool
{
    using MelriRel.DataAccess.BizEntities.DrFirstEntities;

    public enum ANSConnectionStatus { Success, Invalid, ANSNotDefined, NetworkError, UnknownError }

    // The outcome of one engine request. A response whose root holds an Error element is Invalid, with its code and text (a record's own Error is the record's).
    public class ANSConnectionResult
    {
        public ANSConnectionResult(string responseXml)
        {
            ResponseXml = responseXml;
            try
            {
                // Null is read as "", which does not parse, so a missing response ends in the
                // catch. Only direct children of the root are searched, and they are matched by
                // local name, so any XML namespace is ignored. A root with no Error child, such as
                // an empty element, counts as Success.
                var error = XDocument.Parse(responseXml ?? "").Root.Elements().FirstOrDefault(x => x.Name.LocalName == "Error");
                Status = error == null ? ANSConnectionStatus.Success : ANSConnectionStatus.Invalid;
                ErrorCode = error?.Elements().FirstOrDefault(x => x.Name.LocalName == "ErrorCode" || x.Name.LocalName == "Code")?.Value;
                // Takes the text of an ErrorText or Text child; failing that, an Error element
                // with no children gives its own text. E.g. <Response><Error>Bad
                // login</Error></Response> is Invalid, with ErrorCode null and ErrorText "Bad
                // login".
                ErrorText = error?.Elements().FirstOrDefault(x => x.Name.LocalName == "ErrorText" || x.Name.LocalName == "Text")?.Value ?? (error != null && !error.HasElements ? error.Value : null);
            }
            catch (System.Xml.XmlException ex)
            {
                // Only XML parse failures are caught here; any other exception goes to the caller.
                // The parser's message becomes ErrorText and ErrorCode stays null.
                Status = ANSConnectionStatus.UnknownError;
                ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Used for failures that never reached a response, so ResponseXml stays null.
        /// </summary>
        public ANSConnectionResult(ANSConnectionStatus status, string errorText, string errorCode = null)
        {
            Status = status;
            ErrorText = errorText;
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Each read builds a new result, so callers never share the settable members or the lists.
        /// </summary>
        public static ANSConnectionResult ANSNotDefined => new ANSConnectionResult(ANSConnectionStatus.ANSNotDefined, "The Rcopia engine URL is not defined.");
        public static ANSConnectionResult NetworkError => new ANSConnectionResult(ANSConnectionStatus.NetworkError, "The Rcopia engine could not be reached.");
        public static ANSConnectionResult UnknownError => new ANSConnectionResult(ANSConnectionStatus.UnknownError, "An unknown error happened.");

        public ANSConnectionStatus Status { get; }
        public string ErrorCode { get; }
        public string ErrorText { get; }
        public string ResponseXml { get; }
        /// <summary>
        /// Starts empty, and nothing in this class fills it.
        /// </summary>
        public RcopiaEntityIDCollection ResponseEntities { get; } = new RcopiaEntityIDCollection();
        public bool ExistsInvalidRequestDrEntities { get; set; }
        public List<int> RequestEntityIDs { get; set; } = new List<int>();
    }

    // The practice's Rcopia setting and engine URLs, kept in memory for a minute per database.
    public class DrFirstMemoryData
    {
        /// <summary>
        /// One cache for the whole process, keyed by connection string, so databases on different
        /// connection strings get separate entries.
        /// </summary>
        private static readonly MemoryCache s_cache = new MemoryCache(nameof(DrFirstMemoryData));

        public RcopiaSetting RcopiaSetting { get; private set; }
        public ANSUrl ANSUrl { get; private set; }
        /// <summary>
        /// Checks only that the setting exists and is enabled and that an ANSUrl row exists; the
        /// URL strings themselves are not checked.
        /// </summary>
        public bool CanDataBeExchanged => RcopiaSetting != null && RcopiaSetting.IsEnabled && ANSUrl != null;

        public static DrFirstMemoryData GetData(IDataContextWrapper dc)
        {
            // A context with no connection uses "" as its key, so every such caller shares one
            // entry.
            var key = dc.DataContext?.Connection?.ConnectionString ?? "";
            // Within the minute every caller gets this same instance, and changes made to the
            // setting or URL rows show only after the entry expires.
            if (s_cache.Get(key) is DrFirstMemoryData cached) return cached;
            var data = new DrFirstMemoryData
            {
                RcopiaSetting = dc.GetEntities<RcopiaSetting>().OrderBy(x => x.ID).FirstOrDefault(),
                ANSUrl = Accessor.DrFirstTool.ANSUrlDAO.GetSingle(dc)
            };
            // Absolute expiry: the entry is dropped one minute after it is stored, however often
            // it is read.
            s_cache.Set(key, data, DateTimeOffset.Now.AddMinutes(1));
            return data;
        }
    }

    public interface IDrFirstHttpHelper
    {
        /// <summary>
        /// Takes the engine URL and the request XML and returns the response text, which
        /// ANSConnectionResult(string) parses.
        /// </summary>
        string GetResponse(string url, string requestXml);
    }
}
