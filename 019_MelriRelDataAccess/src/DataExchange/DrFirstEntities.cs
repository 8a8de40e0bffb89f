// The records the Rcopia engine exchanges (patients, problems, allergies, medications, prescriptions, reviews) as XmlSerializer classes, with their mapping to the practice database.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.DataAccess.BizEntities.DrFirstXmls
{
    /// <summary>
    /// This lets records of different kinds give the local ID of the patient they belong to.
    /// Implementations here return 0 when there is none.
    /// </summary>
    public interface IGetPatientID
    {
        int GetPatientID();
    }

    public class DrFirstError
    {
        public string Number { get; set; }
        public string Text { get; set; }
    }

    // What every exchanged record carries: its Rcopia ID, the local (external) ID, the deleted flag and, in a response, its status and error.
    public abstract class DrFirstEntity
    {
        /// <summary>
        /// These are the raw XML strings; the typed forms are the _X properties below.
        /// </summary>
        public string RcopiaID { get; set; }
        public string ExternalID { get; set; }
        public string Deleted { get; set; }
        public string Status { get; set; }
        public DrFirstError Error { get; set; }

        /// <summary>
        /// A missing or non-numeric RcopiaID reads as null, so "12345" gives 12345 and "abc" gives
        /// null. Setting null clears the string.
        /// </summary>
        [XmlIgnore] public long? RcopiaID_X { get => long.TryParse(RcopiaID, out var id) ? id : (long?)null; set => RcopiaID = value?.ToString(); }
        /// <summary>
        /// A missing or unparsable ExternalID reads as 0. Writing 0 or a negative value stores
        /// null, so XmlSerializer leaves the element out.
        /// </summary>
        [XmlIgnore] public int ExternalID_X { get => int.TryParse(ExternalID, out var id) ? id : 0; set => ExternalID = value > 0 ? value.ToString() : null; }
        [XmlIgnore] public bool Deleted_X { get => DrFirstHelper.FromYN(Deleted); set => Deleted = DrFirstHelper.ToYN(value); }
        /// <summary>
        /// This is set by the Validate overrides and read by LogThenNotify for request entities.
        /// </summary>
        [XmlIgnore] public string ValidationMessage { get; protected set; }

        /// <summary>
        /// Each subclass names the kind its errors are logged under.
        /// </summary>
        protected abstract DrFirstEntityType LogEntityType { get; }

        /// <summary>
        /// The base accepts every record. Overrides also fill ValidationMessage when they reject
        /// one.
        /// </summary>
        public virtual bool Validate() => true;

        /// <summary>
        /// Either condition on its own marks an error: a Status equal to BaseResponse.StatusError,
        /// or any non-blank error text.
        /// </summary>
        public bool IsError() => Status.IsSame(BaseResponse.StatusError) || !(Error?.Text).IsBlank();

        // Logs the validation failure (a request entity) or the engine's error (a response entity) and tells the listeners.
        public void LogThenNotify(IDataContextWrapper dc, bool isRequestEntity = false)
        {
            // For a response record without Error text, the Status is logged instead. For a
            // request record, the text is null unless a failed Validate set it.
            var text = isRequestEntity ? ValidationMessage : (Error?.Text ?? Status);
            var log = new RcopiaErrorLog(LogEntityType, this, ExternalID_X, text, DateTime.Now);
            RcopiaErrorLogDAO.Add(dc, log);
            DrFirstEventBus.Instance.Publish(new GeneratingRequestXmlOrResponseErrorEvent(text));
        }
    }

    public static class DrFirstEntityExtensions
    {
        // Every record with its IDs; a record without error counts as taken.
        public static IList<RcopiaEntityID> GetRcopiaEntityIDs<T>(this IEnumerable<T> entities) where T : DrFirstEntity
        {
            var ids = new RcopiaEntityIDCollection();
            // A null collection counts as empty and null items are skipped. A missing Rcopia ID is
            // stored as 0. For example, RcopiaID "77", ExternalID "5" and no error give (77, 5,
            // true).
            ids.AddRange((entities ?? Enumerable.Empty<T>()).Where(x => x != null).Select(x => new RcopiaEntityID(x.RcopiaID_X ?? 0, x.ExternalID_X, !x.IsError())));
            return ids;
        }
    }

    public class DrFirstPatient : DrFirstEntity, IGetPatientID
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string DOB { get; set; }
        public string Sex { get; set; }
        public string SSN { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string CellPhone { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.Patient;

        public int GetPatientID() => ExternalID_X;

        // The named patients as upload records; IDs of missing patients are left out.
        public static IList<DrFirstPatient> CreateInstances(string connectionString, IList<int> patientIDs)
        {
            // The method opens its own context. ToList runs the query before the using block
            // disposes it.
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                // Duplicate IDs in the list produce duplicate records.
                return (patientIDs ?? new List<int>()).Select(id => PatientDAO.GetSingle(dc, id)).Where(x => x != null)
                    .Select(x => CreateInstance(x, RcopiaEntityDAO.GetRcopiaID(dc, DrFirstEntityType.Patient, x.ID))).ToList();
            }
        }

        public static DrFirstPatient CreateInstance(Patient patient, long? rcopiaID)
        {
            // PersOrg may be null; the name, phone and address fields are then null.
            var po = patient.PersOrg;
            return new DrFirstPatient
            {
                RcopiaID_X = rcopiaID,
                ExternalID_X = patient.ID,
                Deleted_X = patient.IsDeleted,
                FirstName = po?.FirstName,
                MiddleName = po?.MiddleInitial?.ToString(),
                LastName = po?.LastName,
                DOB = DrFirstHelper.FormatDate(patient.Birthday),
                Sex = patient.SexName.Substring(0, 1).ToLowerInvariant(),
                SSN = patient.SSN,
                HomePhone = po?.HomePhone,
                WorkPhone = po?.OfficePhone,
                CellPhone = po?.MobilePhone,
                Address1 = po?.AddressLine1 ?? po?.AddressLine,
                Address2 = po?.AddressLine2,
                City = po?.CityName,
                Zip = po?.ZipCode,
            };
        }

        // Rcopia needs the name, birth date and sex of a patient.
        public override bool Validate()
        {
            var missing = new List<string>();
            if (FirstName.IsBlank()) missing.Add("first name");
            if (LastName.IsBlank()) missing.Add("last name");
            if (DrFirstHelper.ParseDate(DOB) == null) missing.Add("date of birth");
            if (Sex.IsBlank()) missing.Add("sex");
            // All missing parts go into one message. For example, a blank last name and a bad DOB
            // give "lacks last name, date of birth."
            ValidationMessage = missing.Count == 0 ? null : $"Patient {LastName}, {FirstName} (ID {ExternalID}) lacks {string.Join(", ", missing)}.";
            return missing.Count == 0;
        }

        public string PrettyUploadErrorMessage() => $"Patient {LastName}, {FirstName} (ID {ExternalID}) was not sent to DrFirst: {Error?.Text}";

        /// <summary>
        /// The patient is found through a RequestPatient carrying this record's two IDs.
        /// </summary>
        public Patient GetPatient(IDataContextWrapper dc) => new RequestPatient { RcopiaID = RcopiaID, ExternalID = ExternalID }.GetPatient(dc);

        // A deleted record is handled here (the local patient, if any, is deleted without telling DrFirst back).
        public bool TryDelete(IDataContextWrapper dc, Patient patient)
        {
            if (!Deleted_X) return false;
            // True is returned even when no local patient exists, so the caller treats the record
            // as handled either way.
            if (patient != null) PatientDAO.Delete(dc, patient.ID, false, true);
            return true;
        }

        public void UpdatePatient(Patient patient, RcopiaPatient rcopiaPatient)
        {
            // A person record is created when missing so the assignments below have a target.
            if (patient.PersOrg == null) patient.PersOrg = new PersOrg { IsPerson = true };
            var po = patient.PersOrg;
            po.FirstName = FirstName;
            // Only the first character of the trimmed middle name is kept.
            po.MiddleInitial = MiddleName.IsBlank() ? (char?)null : MiddleName.Trim()[0];
            po.LastName = LastName;
            // The display name is "Last, First", for example "Doe, Jane".
            po.Name = $"{LastName}, {FirstName}";
            po.AddressLine1 = Address1;
            po.AddressLine2 = Address2;
            po.CityName = City;
            po.ZipCode = Zip;
            po.HomePhone = HomePhone;
            po.OfficePhone = WorkPhone;
            po.MobilePhone = CellPhone;
            patient.Birthday = DrFirstHelper.ParseDate(DOB) ?? patient.Birthday;
            // The sex is matched by the first letter of a SexEntity name, ignoring case. When
            // nothing matches, Sex becomes null; a blank value leaves it as it was.
            if (!Sex.IsBlank()) patient.Sex = (byte?)SexEntity.Items.FirstOrDefault(x => x.Name.StartsWith(Sex.Trim().Substring(0, 1), StringComparison.OrdinalIgnoreCase))?.ID;
            if (!SSN.IsBlank()) patient.SSN = SSN;
            // The link record takes the Rcopia ID and the engine's status.
            rcopiaPatient.RcopiaID = RcopiaID_X;
            rcopiaPatient.Status = Status;
            rcopiaPatient.ModifiedDate = DateTime.Now;
        }
    }

    // A patient's problem as sent to Rcopia (and downloaded from it).
    public partial class DrFirstRequestProblem : DrFirstEntity, IGetPatientID
    {
        public RequestPatient Patient { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string OnsetDate { get; set; }
        public string ResolvedDate { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.PatientProblem;

        /// <summary>
        /// Returns 0 when the patient is missing or its external ID is not numeric.
        /// </summary>
        public int GetPatientID() => Patient?.ExternalID_X ?? 0;

        public static DrFirstRequestProblem CreateInstanceForDelete(PatientProblem pp, long? rcopiaID)
        {
            // A delete record carries only the IDs, the patient and the deleted flag, with no code
            // or dates.
            return new DrFirstRequestProblem { ExternalID_X = pp.ID, RcopiaID_X = rcopiaID, Deleted_X = true, Patient = new RequestPatient { ExternalID = pp.PatientID.ToString() } };
        }

        public static DrFirstRequestProblem CreateInstance(IDataContextWrapper dc, PatientProblem pp, bool isAdded)
        {
            var code = pp.PrimaryDiagnosisCodeID.HasValue ? dc.GetEntities<DiagnosisCode>().FirstOrDefault(x => x.ID == pp.PrimaryDiagnosisCodeID.Value) : null;
            return new DrFirstRequestProblem
            {
                ExternalID_X = pp.ID,
                RcopiaID_X = isAdded ? null : RcopiaEntityDAO.GetRcopiaID(dc, DrFirstEntityType.PatientProblem, pp.ID),
                Deleted_X = pp.IsDeleted,
                Patient = new RequestPatient { ExternalID = pp.PatientID.ToString(), RcopiaID = RcopiaEntityDAO.GetRcopiaID(dc, DrFirstEntityType.Patient, pp.PatientID)?.ToString() },
                Code = code?.ICD10Code ?? code?.Code,
                Description = pp.Description ?? code?.Description ?? code?.Name,
                OnsetDate = DrFirstHelper.FormatDate(pp.OnsetDate),
                ResolvedDate = DrFirstHelper.FormatDate(pp.ResolvedDate),
            };
        }

        // A problem needs its patient, and (unless deleted) a code or description.
        public override bool Validate()
        {
            // For example, a deleted problem of patient 12 is valid even with no code and no
            // description.
            var valid = GetPatientID() > 0 && (Deleted_X || !Code.IsBlank() || !Description.IsBlank());
            ValidationMessage = valid ? null : $"Problem {ExternalID} of patient {Patient?.ExternalID} has no patient or no code and description.";
            return valid;
        }

        public string GetDescription() => Description.IsBlank() ? Code : Description;

        // By the Rcopia ID link, else by the external (local) ID.
        public PatientProblem GetPatientProblem(IDataContextWrapper dc)
        {
            // The Rcopia link wins. Only when it yields nothing is the external ID used, and 0
            // then means not found.
            var id = RcopiaEntityDAO.GetEntityID(dc, DrFirstEntityType.PatientProblem, RcopiaID_X) ?? ExternalID_X;
            return id > 0 ? dc.GetEntities<PatientProblem>().FirstOrDefault(x => x.ID == id) : null;
        }

        // A new problem for the record's patient when none exists; false without a local patient.
        public bool TryCreatePatientProblem(IDataContextWrapper dc, out bool isCreatedByRcopia, ref PatientProblem pp)
        {
            isCreatedByRcopia = false;
            // An existing problem passes through with the flag false.
            if (pp != null) return true;
            var patient = Patient?.GetPatient(dc);
            if (patient == null) return false;
            pp = new PatientProblem { TypeID = 1 };
            // Adding the problem to the patient's collection lets it be saved with the patient on
            // the next submit.
            patient.PatientProblems.Add(pp);
            isCreatedByRcopia = true;
            return true;
        }

        public void UpdatePatientProblem(IDataContextWrapper dc, PatientProblem pp)
        {
            pp.Description = GetDescription();
            pp.OnsetDate = DrFirstHelper.ParseDate(OnsetDate) ?? pp.OnsetDate;
            // Unlike OnsetDate, ResolvedDate is always overwritten and is cleared when missing.
            pp.ResolvedDate = DrFirstHelper.ParseDate(ResolvedDate);
            if (!Code.IsBlank())
            {
                // The code may match either column. An unknown code leaves the current link in
                // place.
                var code = dc.GetEntities<DiagnosisCode>().FirstOrDefault(x => x.ICD10Code == Code || x.Code == Code);
                if (code != null) pp.PrimaryDiagnosisCodeID = code.ID;
            }
        }
    }

    // The engine's answer for one sent problem.
    public class DrFirstResponseProblem : DrFirstEntity
    {
        public RequestPatient Patient { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.PatientProblem;
    }

    public class DrFirstReviewer
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    public class DrFirstReview
    {
        public string ReviewDate { get; set; }
        public DrFirstReviewer Reviewer { get; set; }

        /// <summary>
        /// Null when the date is missing or unparsable.
        /// </summary>
        [XmlIgnore] public DateTime? ReviewDate_X => DrFirstHelper.ParseDate(ReviewDate);
    }

    public class DrFirstReviewStatus
    {
        /// <summary>
        /// The list maps to a ReviewList element holding Review children.
        /// </summary>
        [XmlArray("ReviewList"), XmlArrayItem("Review")] public List<DrFirstReview> ReviewList { get; set; }
    }

    // One patient's review status: when its allergies, medications and problems were last reviewed, and by whom.
    public class DrFirstRequestReview : DrFirstEntity
    {
        public RequestPatient Patient { get; set; }
        public DrFirstReviewStatus AllergyReviewStatus { get; set; }
        public DrFirstReviewStatus MedicationReviewStatus { get; set; }
        public DrFirstReviewStatus ProblemReviewStatus { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.Review;
    }

    public class DrFirstAllergen
    {
        public string RcopiaID { get; set; }
        public string Name { get; set; }
        public string NDCID { get; set; }
        public string ConceptID { get; set; }
        public string ConceptType { get; set; }

        // "No known drug allergies".
        public bool IsNKDA() => (Name ?? "").Trim().Equals("NKDA", StringComparison.OrdinalIgnoreCase) || (Name ?? "").IndexOf("no known drug allerg", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    // A patient's allergy downloaded from Rcopia.
    public partial class DrFirstRequestAllergy : DrFirstEntity
    {
        public RequestPatient Patient { get; set; }
        public DrFirstAllergen Allergen { get; set; }
        public string Reaction { get; set; }
        public string OnsetDate { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.Allergy;

        // By the Rcopia ID link, else by the external (local) ID.
        public PatientAllergy GetPatientAllergy(IDataContextWrapper dc)
        {
            // This follows the same link-then-external-ID order as the problem lookup.
            var id = RcopiaEntityDAO.GetEntityID(dc, DrFirstEntityType.Allergy, RcopiaID_X) ?? ExternalID_X;
            return id > 0 ? dc.GetEntities<PatientAllergy>().FirstOrDefault(x => x.ID == id) : null;
        }

        // A deleted record is handled here: the local allergy, if any, is marked deleted.
        public bool TryDelete(IDataContextWrapper dc, PatientAllergy patientAllergy)
        {
            if (!Deleted_X) return false;
            // An allergy that is already deleted is left alone, so its DeleteDate keeps the first
            // time it was deleted.
            if (patientAllergy != null && !patientAllergy.IsDeleted)
            {
                patientAllergy.IsDeleted = true;
                patientAllergy.DeleteDate = DateTime.Now;
                patientAllergy.DeleteReason = "Deleted in DrFirst";
                // This submits at once, which also saves any other changes pending in the context.
                dc.SubmitChanges();
            }
            return true;
        }

        // A new allergy for the record's patient when none exists; false without a local patient.
        public bool TryCreatePatientAllergy(IDataContextWrapper dc, ref PatientAllergy patientAllergy, out bool isInsert)
        {
            isInsert = false;
            if (patientAllergy != null) return true;
            var patient = Patient?.GetPatient(dc);
            if (patient == null) return false;
            patientAllergy = new PatientAllergy { TypeID = 1, IsActive = true };
            // Added through the patient's collection, so it is saved on the next submit and starts
            // active.
            patient.PatientAllergies.Add(patientAllergy);
            isInsert = true;
            return true;
        }
    }

    public class DrFirstDrug
    {
        public string RcopiaID { get; set; }
        public string NDCID { get; set; }
        public string RxnormID { get; set; }
        public string BrandName { get; set; }
        public string GenericName { get; set; }
        public string Strength { get; set; }
        public string Form { get; set; }
        public string Route { get; set; }

        /// <summary>
        /// Parsed the same way as the entity's RcopiaID; a missing or non-numeric value gives null.
        /// </summary>
        [XmlIgnore] public long? RcopiaID_X => long.TryParse(RcopiaID, out var id) ? id : (long?)null;

        /// <summary>
        /// The brand name is preferred, and the generic name is used when the brand is blank.
        /// </summary>
        public string GetName() => BrandName.IsBlank() ? GenericName : BrandName;
    }

    // How a drug is taken: the drug, dose, route, timing, quantity and refills.
    public partial class DrFirstSig
    {
        public DrFirstDrug Drug { get; set; }
        public string Dose { get; set; }
        public string DoseUnit { get; set; }
        public string Route { get; set; }
        public string DoseTiming { get; set; }
        public string DoseOther { get; set; }
        public string Duration { get; set; }
        public string Quantity { get; set; }
        public string QuantityUnit { get; set; }
        public string Refills { get; set; }
        public string OtherNotes { get; set; }

        // "1 tablet oral twice a day", with the other dosing text after it.
        public string ToSigText()
        {
            // Blank parts are skipped and the rest trimmed, so "1", "tablet", null and "twice a
            // day" give "1 tablet twice a day". Duration, quantity, refills and notes are not
            // included.
            return string.Join(" ", new[] { Dose, DoseUnit, Route, DoseTiming, DoseOther }.Where(x => !x.IsBlank()).Select(x => x.Trim()));
        }
    }

    // A patient's medication downloaded from Rcopia.
    public partial class DrFirstMedication : DrFirstEntity
    {
        public RequestPatient Patient { get; set; }
        public DrFirstSig Sig { get; set; }
        public string StartDate { get; set; }
        public string StopDate { get; set; }
        public string StopReason { get; set; }
        public string Comments { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.Medication;

        /// <summary>
        /// This is separate from LogEntityType and selects the link kind used for the local ID
        /// lookup. Prescriptions override it so their links stay apart from medication links.
        /// </summary>
        protected virtual DrFirstEntityType LinkEntityType => DrFirstEntityType.Medication;

        // By the Rcopia ID link, else by the external (local) ID.
        public PatientMedication GetPatientMedication(IDataContextWrapper dc)
        {
            var id = RcopiaEntityDAO.GetEntityID(dc, LinkEntityType, RcopiaID_X) ?? ExternalID_X;
            return id > 0 ? dc.GetEntities<PatientMedication>().FirstOrDefault(x => x.ID == id) : null;
        }

        // A new medication for the record's patient when none exists; false without a local patient or drug.
        public bool TryCreatePatientMedication(IDataContextWrapper dc, ref PatientMedication pm, out bool isNew)
        {
            isNew = false;
            if (pm != null) return true;
            var patient = Patient?.GetPatient(dc);
            // Both a local patient and a drug are needed before a medication is made.
            if (patient == null || Sig?.Drug == null) return false;
            // The patient is set through the association property here, not by adding to a
            // collection.
            pm = new PatientMedication { TypeID = 1, Patient = patient };
            isNew = true;
            return true;
        }

        public void UpdatePatientMedication(IDataContextWrapper dc, PatientMedication pm)
        {
            // The old name is kept when there is no drug. The Sig is kept only when Sig itself is
            // null, since ToSigText never returns null.
            pm.Name = Sig?.Drug?.GetName() ?? pm.Name;
            pm.Sig = Sig?.ToSigText() ?? pm.Sig;
            pm.StartDate = DrFirstHelper.ParseDate(StartDate) ?? pm.StartDate;
            // The stop date and the reason are always overwritten and cleared when missing.
            pm.StopDate = DrFirstHelper.ParseDate(StopDate);
            pm.DiscontinuingReason = StopReason;
            // Comments are replaced only by non-blank text.
            if (!Comments.IsBlank()) pm.Comments = Comments;
        }
    }

    // A prescription (or a prescription event) downloaded from Rcopia.
    public partial class DrFirstPrescription : DrFirstMedication
    {
        /// <summary>
        /// UpdatePatientMedication uses this as the StartDate fallback.
        /// </summary>
        public string CreatedDate { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.Prescription;

        protected override DrFirstEntityType LinkEntityType => DrFirstEntityType.Prescription;

        // The prescription's medication an event belongs to.
        public PatientMedication GetPatientMedication_Event(IDataContextWrapper dc) => GetPatientMedication(dc);

    }

    // An entry of the practice's allergy dictionary (an allergy group in Rcopia).
    public partial class DrFirstAllergyGroup : DrFirstEntity
    {
        /// <summary>
        /// UpdateAllergy copies this name into the dictionary entry.
        /// </summary>
        public string Name { get; set; }

        protected override DrFirstEntityType LogEntityType => DrFirstEntityType.AllergyGroup;
    }
}
