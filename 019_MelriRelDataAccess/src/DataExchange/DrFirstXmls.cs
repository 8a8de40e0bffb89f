// The Rcopia engine's XML: an RCExtRequest (caller credentials, practice, one command's Request) and the RCExtResponse of each command, XmlSerializer classes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Enums;

namespace WinApp.Serializer
{
    // XmlSerializer with a serializer kept per type (the extra-types constructor builds a new assembly every time).
    public class SerializerHelper
    {
        /// <summary>
        /// One serializer per type for the whole process, shared across threads through the
        /// concurrent dictionary. The key is the type alone, so the extra types given on the first
        /// request for a type are the ones the stored serializer keeps, and later calls for that
        /// type get the same serializer whatever extra types they pass.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, XmlSerializer> s_serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        /// <summary>
        /// Null extra types are passed on as an empty array. Under a race GetOrAdd may run the
        /// factory more than once, but only one serializer is stored and every caller gets that
        /// one.
        /// </summary>
        private static XmlSerializer Get(Type type, Type[] extraTypes) => s_serializers.GetOrAdd(type, t => new XmlSerializer(t, extraTypes ?? Type.EmptyTypes));

        public T Deserialize<T>(string xml, Type[] extraTypes)
        {
            // The reader is disposed once the object is read; a root element that doesn't match
            // T's XmlRoot makes Deserialize throw InvalidOperationException.
            using (var reader = new StringReader(xml))
                return (T)Get(typeof(T), extraTypes).Deserialize(reader);
        }

        public T Deserialize<T>(XElement element, Type[] extraTypes)
        {
            // Reads straight from the element through its XmlReader, so an element already parsed
            // into a tree needn't be written back to a string first.
            using (var reader = element.CreateReader())
                return (T)Get(typeof(T), extraTypes).Deserialize(reader);
        }

        // Without the XML declaration and the xsi/xsd namespace declarations.
        public string Serialize(object value, Type[] extraTypes)
        {
            var ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                Get(value.GetType(), extraTypes).Serialize(writer, value, ns);
            return sb.ToString();
        }
    }
}

namespace MelriRel.DataAccess.BizEntities.DrFirstXmls
{
    using WinApp.Serializer;

    /// <summary>
    /// Shared wire conventions of the engine XML: y/n flags, and month-first dates written and read
    /// with the invariant culture.
    /// </summary>
    public static class DrFirstHelper
    {
        // The response documents read from the engine.
        public static readonly Type[] RequestResponseTypes =
        {
            typeof(SendPatientRCExtResponse), typeof(SendProblemRCExtResponse), typeof(GetNotificationCountRCExtResponse),
            typeof(UpdatePatientRCExtResponse), typeof(UpdateAllergyRCExtResponse), typeof(UpdateAllergyGroupRCExtResponse),
            typeof(UpdateMedicationRCExtResponse), typeof(UpdateProblemRCExtResponse), typeof(UpdatePrescriptionRCExtResponse),
            typeof(UpdatePrescriptionEventRCExtResponse), typeof(UpdateReviewRCExtResponse)
        };

        public const string DateTimeFormat = "MM/dd/yyyy HH:mm:ss";
        public const string DateFormat = "MM/dd/yyyy";

        /// <summary>
        /// Writes lower-case y or n.
        /// </summary>
        public static string ToYN(bool value) => value ? "y" : "n";

        /// <summary>
        /// Only y, in any case and with surrounding spaces, reads as true; null, empty, n or any
        /// other text gives false.
        /// </summary>
        public static bool FromYN(string value) => string.Equals(value?.Trim(), "y", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Null stays null; the invariant culture keeps the slashes and the 24-hour time exactly as
        /// in the format, whatever the machine's culture.
        /// </summary>
        public static string FormatDateTime(DateTime? value) => value?.ToString(DateTimeFormat, CultureInfo.InvariantCulture);

        public static string FormatDate(DateTime? value) => value?.ToString(DateFormat, CultureInfo.InvariantCulture);

        public static DateTime? ParseDate(string value)
        {
            // Tries the four formats against the trimmed text; null, empty, or text matching none
            // of them gives null rather than throwing, so an unreadable date looks the same to
            // callers as a missing one.
            return DateTime.TryParseExact(value?.Trim(), new[] { DateTimeFormat, DateFormat, "MM/dd/yyyy HH:mm", "yyyy-MM-ddTHH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date : (DateTime?)null;
        }
    }

    public static class DrFirstConvert
    {
        // The Patient element naming a local patient; none for 0 (every patient).
        public static RequestPatient ToRcopiaPatientID(int patientID) => patientID > 0 ? new RequestPatient { ExternalID = patientID.ToString() } : null;
    }

    // A patient named inside a request or a downloaded record.
    public class RequestPatient
    {
        public string RcopiaID { get; set; }
        public string ExternalID { get; set; }

        /// <summary>
        /// Parsed views of the two IDs, ignored by the serializer: a missing or non-numeric Rcopia
        /// ID gives null, and a missing or non-numeric external ID gives 0, which GetPatient treats
        /// as no local ID.
        /// </summary>
        [XmlIgnore] public long? RcopiaID_X => long.TryParse(RcopiaID, out var id) ? id : (long?)null;
        [XmlIgnore] public int ExternalID_X => int.TryParse(ExternalID, out var id) ? id : 0;

        // By the external (local) ID, else through the Rcopia ID link.
        public Entities.Patient GetPatient(IDataContextWrapper dc)
        {
            // A positive external ID wins outright; otherwise the Rcopia ID is mapped through the
            // entity link table, and no link (null) becomes 0.
            var id = ExternalID_X > 0 ? ExternalID_X : RcopiaEntityDAO.GetEntityID(dc, DrFirstEntityType.Patient, RcopiaID_X) ?? 0;
            // ID 0 skips the query and returns null; a patient marked deleted is not returned
            // either, even when the ID matches.
            return id > 0 ? dc.GetEntities<Entities.Patient>().FirstOrDefault(x => x.ID == id && !x.IsDeleted) : null;
        }
    }

    public class Caller
    {
        public string VendorName { get; set; }
        public string VendorPassword { get; set; }
    }

    [XmlRoot("RCExtRequest")]
    public class RCExtRequest
    {
        /// <summary>
        /// Written as the version attribute of the root; this default applies unless the caller
        /// sets another value.
        /// </summary>
        [XmlAttribute("version")] public string Version { get; set; } = "2.19";
        public Caller Caller { get; set; }
        public string SystemName { get; set; }
        public string RcopiaPracticeUsername { get; set; }
        /// <summary>
        /// Left out of the serialized root because its runtime type varies by command; ToXml
        /// serializes it on its own and adds it as the Request element.
        /// </summary>
        [XmlIgnore] public RequestBase Request { get; set; }

        // Fills the caller and practice from the Rcopia setting and writes the document with the command's Request element.
        public string Serialize(IDataContextWrapper dc)
        {
            // Without a stored Rcopia setting, the caller, system and practice fields keep
            // whatever they already held, possibly null, and the document is written anyway.
            var setting = DrFirstMemoryData.GetData(dc).RcopiaSetting;
            if (setting != null)
            {
                Caller = new Caller { VendorName = setting.VendorUserName, VendorPassword = setting.VendorPassword };
                SystemName = setting.SystemName;
                RcopiaPracticeUsername = setting.PracticeUserName;
            }
            return ToXml();
        }

        public string ToXml()
        {
            var helper = new SerializerHelper();
            // The root is serialized first without the Request member, then parsed, so that the
            // command's element can be added as its last child.
            var doc = XElement.Parse(helper.Serialize(this, null));
            if (Request != null)
            {
                // The request is serialized by its runtime type, whose root element carries the
                // class name; renaming it gives every command the same Request element, with that
                // command's members inside.
                var request = XElement.Parse(helper.Serialize(Request, null));
                request.Name = "Request";
                doc.Add(request);
            }
            // Written without indentation, on a single line.
            return doc.ToString(SaveOptions.DisableFormatting);
        }
    }

    public static class RCExtRequestFactory
    {
        /// <summary>
        /// Builds an envelope holding an empty request of the class matching the command;
        /// credentials are filled later by Serialize, and an update request's date and patient by
        /// its Update call. A command other than the eleven handled throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static RCExtRequest Create(IDataContextWrapper dc, DrFirstRequestCommand command)
        {
            RequestBase request;
            switch (command)
            {
                case DrFirstRequestCommand.SendPatient: request = new SendPatientRequest(); break;
                case DrFirstRequestCommand.Patient: request = new UpdatePatientRequest(); break;
                case DrFirstRequestCommand.Medication: request = new UpdateMedicationRequest(); break;
                case DrFirstRequestCommand.UpdateAllergy: request = new UpdateAllergyRequest(); break;
                case DrFirstRequestCommand.UpdateReview: request = new UpdateReviewRequest(); break;
                case DrFirstRequestCommand.GetAllergyGroupUpdates: request = new UpdateAllergyGroupRequest(); break;
                case DrFirstRequestCommand.GetNotificationCount: request = new GetNotificationCountRequest(); break;
                case DrFirstRequestCommand.CmdCommand_SendProblem: request = new SendProblemRequest(); break;
                case DrFirstRequestCommand.CmdCommand_UpdatePrescription: request = new UpdatePrescriptionRequest(); break;
                case DrFirstRequestCommand.CmdCommand_UpdatePrescriptionEvent: request = new UpdatePrescriptionEventRequest(); break;
                case DrFirstRequestCommand.CmdCommand_UpdateProblem: request = new UpdateProblemRequest(); break;
                default: throw new ArgumentOutOfRangeException(nameof(command));
            }
            return new RCExtRequest { Request = request };
        }
    }

    public abstract class RequestBase
    {
        protected RequestBase(string command) { Command = command; }

        public string Command { get; set; }
    }

    public class SendPatientRequest : RequestBase
    {
        public SendPatientRequest() : base("send_patient") { }

        public string Synchronous { get; set; }
        public string CheckEligibility { get; set; }
        [XmlArray("PatientList"), XmlArrayItem("Patient")] public List<DrFirstPatient> PatientList { get; set; }

        /// <summary>
        /// Raw y/n text is what gets serialized; setting through these _X properties guarantees
        /// only y or n is written, while reading treats anything but y as false.
        /// </summary>
        [XmlIgnore] public bool Synchronous_X { get => DrFirstHelper.FromYN(Synchronous); set => Synchronous = DrFirstHelper.ToYN(value); }
        [XmlIgnore] public bool CheckEligibility_X { get => DrFirstHelper.FromYN(CheckEligibility); set => CheckEligibility = DrFirstHelper.ToYN(value); }
    }

    public class SendProblemRequest : RequestBase
    {
        public SendProblemRequest() : base("send_problem") { }

        [XmlArray("ProblemList"), XmlArrayItem("Problem")] public List<DrFirstRequestProblem> ProblemList { get; set; }
    }

    // A download of the changes since LastUpdateDate, of one patient or (none named) all.
    public abstract class UpdateRequestBase : RequestBase
    {
        protected UpdateRequestBase(string command) : base(command) { }

        public string LastUpdateDate { get; set; }
        /// <summary>
        /// Serialized as a Patient element; XmlSerializer leaves the element out entirely while
        /// this is null.
        /// </summary>
        [XmlElement("Patient")] public RequestPatient PatientID { get; set; }

        // DateTime.MinValue (never downloaded) sends no date: everything.
        [XmlIgnore]
        public DateTime? LastUpdatedDate
        {
            get => DrFirstHelper.ParseDate(LastUpdateDate);
            // A null value compares false against MinValue, so it clears the date as well; a real
            // date is written month first with 24-hour time.
            set => LastUpdateDate = value > DateTime.MinValue ? DrFirstHelper.FormatDateTime(value) : null;
        }

        public void Update(IDataContextWrapper dc, int patientID, DrFirstEntityType entityType)
        {
            // The start date is the last download recorded for this entity type, so each call asks
            // only for what changed since then; a patient ID of 0 or below sends no Patient
            // element.
            LastUpdatedDate = RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, entityType);
            PatientID = DrFirstConvert.ToRcopiaPatientID(patientID);
        }
    }

    public class UpdatePatientRequest : UpdateRequestBase
    {
        public UpdatePatientRequest() : base("update_patient") { }

        public string IncludeAliasPatients { get; set; }
    }

    public class UpdateMedicationRequest : UpdateRequestBase { public UpdateMedicationRequest() : base("update_medication") { } }
    public class UpdateAllergyRequest : UpdateRequestBase { public UpdateAllergyRequest() : base("update_allergy") { } }
    public class UpdateAllergyGroupRequest : UpdateRequestBase { public UpdateAllergyGroupRequest() : base("get_allergy_group_updates") { } }
    public class UpdateProblemRequest : UpdateRequestBase { public UpdateProblemRequest() : base("update_problem") { } }
    public class UpdateReviewRequest : UpdateRequestBase { public UpdateReviewRequest() : base("update_review") { } }
    public class UpdatePrescriptionEventRequest : UpdateRequestBase { public UpdatePrescriptionEventRequest() : base("update_prescription_event") { } }

    public class UpdatePrescriptionRequest : UpdateRequestBase
    {
        public UpdatePrescriptionRequest() : base("update_prescription") { }

        public string Status { get; set; }
    }

    public class GetNotificationCountRequest : RequestBase
    {
        public GetNotificationCountRequest() : base("get_notification_count") { }

        public string Type { get; set; }
    }

    public abstract class BaseResponse
    {
        public const string StatusError = "error";
    }

    public abstract class RCExtResponseBase<TResponse>
    {
        [XmlAttribute("version")] public string Version { get; set; }
        public string ServerName { get; set; }
        public TResponse Response { get; set; }
    }

    public abstract class UpdateResponse<TDrFirstEntity> : BaseResponse where TDrFirstEntity : DrFirstEntity
    {
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Missing or unparseable text gives null through ParseDate.
        /// </summary>
        [XmlIgnore] public DateTime? LastUpdateDate_X => DrFirstHelper.ParseDate(LastUpdateDate);

        /// <summary>
        /// Each response type returns the very list it deserialized into, so handlers can treat
        /// every download the same way.
        /// </summary>
        public abstract IList<TDrFirstEntity> GetDrFirstEntities();
    }

    public abstract class UpdateRCExtResponseBase<TResponse, TDrFirstEntity> : RCExtResponseBase<TResponse>
        where TResponse : UpdateResponse<TDrFirstEntity> where TDrFirstEntity : DrFirstEntity
    {
        /// <summary>
        /// Null when the document had no Response element or its date can't be parsed.
        /// </summary>
        [XmlIgnore] public DateTime? LastUpdateDate_X => Response?.LastUpdateDate_X;
    }

    public class SendPatientResponse : BaseResponse
    {
        [XmlArray("PatientList"), XmlArrayItem("Patient")] public List<DrFirstPatient> PatientList { get; set; } = new List<DrFirstPatient>();
    }

    [XmlRoot("RCExtResponse")] public class SendPatientRCExtResponse : RCExtResponseBase<SendPatientResponse> { }

    public class SendProblemResponse : BaseResponse
    {
        /// <summary>
        /// Unlike the update responses' lists, this one has no initializer, so it is null when the
        /// reply carries no ProblemList.
        /// </summary>
        [XmlArray("ProblemList"), XmlArrayItem("Problem")] public List<DrFirstResponseProblem> ProblemList { get; set; }
    }

    [XmlRoot("RCExtResponse")] public class SendProblemRCExtResponse : RCExtResponseBase<SendProblemResponse> { }

    public class NotificationCount
    {
        public string Type { get; set; }
        public string Number { get; set; }
    }

    public class GetNotificationCountResponse : BaseResponse
    {
        /// <summary>
        /// No initializer here either: a reply without NotificationCountList leaves this null.
        /// </summary>
        [XmlArray("NotificationCountList"), XmlArrayItem("NotificationCount")] public List<NotificationCount> NotificationCountList { get; set; }
    }

    [XmlRoot("RCExtResponse")] public class GetNotificationCountRCExtResponse : RCExtResponseBase<GetNotificationCountResponse> { }

    public class UpdatePatientResponse : UpdateResponse<DrFirstPatient>
    {
        /// <summary>
        /// The initializer means a reply with no PatientList still gives GetDrFirstEntities an
        /// empty list rather than null; the other update responses follow the same rule.
        /// </summary>
        [XmlArray("PatientList"), XmlArrayItem("Patient")] public List<DrFirstPatient> PatientList { get; set; } = new List<DrFirstPatient>();
        public override IList<DrFirstPatient> GetDrFirstEntities() => PatientList;
    }

    [XmlRoot("RCExtResponse")] public class UpdatePatientRCExtResponse : UpdateRCExtResponseBase<UpdatePatientResponse, DrFirstPatient> { }

    public class UpdateAllergyResponse : UpdateResponse<DrFirstRequestAllergy>
    {
        [XmlArray("AllergyList"), XmlArrayItem("Allergy")] public List<DrFirstRequestAllergy> AllergyList { get; set; } = new List<DrFirstRequestAllergy>();
        public override IList<DrFirstRequestAllergy> GetDrFirstEntities() => AllergyList;
    }

    [XmlRoot("RCExtResponse")] public class UpdateAllergyRCExtResponse : UpdateRCExtResponseBase<UpdateAllergyResponse, DrFirstRequestAllergy> { }

    public class UpdateAllergyGroupResponse : UpdateResponse<DrFirstAllergyGroup>
    {
        [XmlArray("AllergyGroupList"), XmlArrayItem("AllergyGroup")] public List<DrFirstAllergyGroup> AllergyGroupList { get; set; } = new List<DrFirstAllergyGroup>();
        public override IList<DrFirstAllergyGroup> GetDrFirstEntities() => AllergyGroupList;
    }

    [XmlRoot("RCExtResponse")] public class UpdateAllergyGroupRCExtResponse : UpdateRCExtResponseBase<UpdateAllergyGroupResponse, DrFirstAllergyGroup> { }

    public class UpdateMedicationResponse : UpdateResponse<DrFirstMedication>
    {
        [XmlArray("MedicationList"), XmlArrayItem("Medication")] public List<DrFirstMedication> MedicationList { get; set; } = new List<DrFirstMedication>();
        public override IList<DrFirstMedication> GetDrFirstEntities() => MedicationList;
    }

    [XmlRoot("RCExtResponse")] public class UpdateMedicationRCExtResponse : UpdateRCExtResponseBase<UpdateMedicationResponse, DrFirstMedication> { }

    public class UpdateProblemResponse : UpdateResponse<DrFirstRequestProblem>
    {
        [XmlArray("ProblemList"), XmlArrayItem("Problem")] public List<DrFirstRequestProblem> ProblemList { get; set; } = new List<DrFirstRequestProblem>();
        public override IList<DrFirstRequestProblem> GetDrFirstEntities() => ProblemList;
    }

    [XmlRoot("RCExtResponse")] public class UpdateProblemRCExtResponse : UpdateRCExtResponseBase<UpdateProblemResponse, DrFirstRequestProblem> { }

    public class UpdatePrescriptionResponse : UpdateResponse<DrFirstPrescription>
    {
        [XmlArray("PrescriptionList"), XmlArrayItem("Prescription")] public List<DrFirstPrescription> PrescriptionList { get; set; } = new List<DrFirstPrescription>();
        public override IList<DrFirstPrescription> GetDrFirstEntities() => PrescriptionList;
    }

    [XmlRoot("RCExtResponse")] public class UpdatePrescriptionRCExtResponse : UpdateRCExtResponseBase<UpdatePrescriptionResponse, DrFirstPrescription> { }

    public class UpdatePrescriptionEventResponse : UpdateResponse<DrFirstPrescription>
    {
        /// <summary>
        /// The prescription-event reply uses the same PrescriptionList shape and item type as the
        /// prescription reply; only the command and the root class differ.
        /// </summary>
        [XmlArray("PrescriptionList"), XmlArrayItem("Prescription")] public List<DrFirstPrescription> PrescriptionList { get; set; } = new List<DrFirstPrescription>();
        public override IList<DrFirstPrescription> GetDrFirstEntities() => PrescriptionList;
    }

    [XmlRoot("RCExtResponse")] public class UpdatePrescriptionEventRCExtResponse : UpdateRCExtResponseBase<UpdatePrescriptionEventResponse, DrFirstPrescription> { }

    public class UpdateReviewResponse : UpdateResponse<DrFirstRequestReview>
    {
        /// <summary>
        /// Review items arrive under PatientReviewStatusList and PatientReviewStatus, not under a
        /// name built from the entity class.
        /// </summary>
        [XmlArray("PatientReviewStatusList"), XmlArrayItem("PatientReviewStatus")] public List<DrFirstRequestReview> PatientReviewStatusList { get; set; } = new List<DrFirstRequestReview>();
        public override IList<DrFirstRequestReview> GetDrFirstEntities() => PatientReviewStatusList;
    }

    [XmlRoot("RCExtResponse")] public class UpdateReviewRCExtResponse : UpdateRCExtResponseBase<UpdateReviewResponse, DrFirstRequestReview> { }
}
