// Reads and writes of the patient's clinical records (allergies, problems, medications, vitals, encounters, care plans, ...).
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientAllergyDAO : EntityDAO<PatientAllergy>
    {
        public static readonly PatientAllergyDAO Instance = new PatientAllergyDAO();

        // The patient's allergies in force, latest first.
        public static IList<PatientAllergy> GetListForNote(IGetSequenceNumber dc, int patientID)
        {
            // Deleted rows are left out, and the newest CreatedDate comes first.
            return dc.GetEntities<PatientAllergy>().Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.CreatedDate).ToList();
        }

        public static PatientAllergy GetPatientAllergyByType(IGetSequenceNumber dc, int patientID, AllergyIntolType type)
        {
            // The type is compared as its int value. With no ordering, if a patient has several
            // live allergies of the type, which one comes back is not fixed here; null when there
            // is none.
            return dc.GetEntities<PatientAllergy>().FirstOrDefault(x => x.PatientID == patientID && x.TypeID == (int)type && !x.IsDeleted);
        }
    }

    public partial class PatientAmendmentDAO : EntityDAO<PatientAmendment>
    {
        public static readonly PatientAmendmentDAO Instance = new PatientAmendmentDAO();

        public static IQueryable<PatientAmendment> GetList(int patientID, bool isDeleted)
        {
            // Opens its own context and returns an unexecuted query, which runs against that
            // context when enumerated; latest AmendmentDate first.
            return new DataContextWrapper(false).PatientAmendments.Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted)
                .OrderByDescending(x => x.AmendmentDate);
        }
    }

    public partial class PatientCarePlanDAO : EntityDAO<PatientCarePlan>
    {
        public static readonly PatientCarePlanDAO Instance = new PatientCarePlanDAO();
    }

    public partial class PatientCarePlanEducationDAO : EntityDAO<PatientCarePlanEducation>
    {
        public static readonly PatientCarePlanEducationDAO Instance = new PatientCarePlanEducationDAO();
    }

    public partial class PatientCarePlanInstructionDAO : EntityDAO<PatientCarePlanInstruction>
    {
        public static readonly PatientCarePlanInstructionDAO Instance = new PatientCarePlanInstructionDAO();
    }

    public partial class PatientCarePlanProviderDAO : EntityDAO<PatientCarePlanProvider>
    {
        public static readonly PatientCarePlanProviderDAO Instance = new PatientCarePlanProviderDAO();

        // The member's name; with isDetail the kind of member follows in brackets.
        public static string GetPatientCarePlanMemberName(IGetSequenceNumber dc, int id, bool isDetail)
        {
            // A missing member gives an empty string, not null.
            PatientCarePlanProvider member = DAOHelper.GetSingle<PatientCarePlanProvider>(dc, id);
            if (member == null)
            {
                return string.Empty;
            }
            // Enum.IsDefined keeps a MemberType outside CarePlanProviderType from being shown as a
            // bare number; such members show the name alone.
            if (!isDetail || !Enum.IsDefined(typeof(CarePlanProviderType), member.MemberType))
            {
                return member.Name;
            }
            // The enum value's ToString gives the member name, e.g. a member named N of a defined
            // type T reads "N (T)".
            return member.Name + " (" + ((CarePlanProviderType)member.MemberType) + ")";
        }
    }

    public partial class PatientCarePlanReferralDAO : EntityDAO<PatientCarePlanReferral>
    {
        public static readonly PatientCarePlanReferralDAO Instance = new PatientCarePlanReferralDAO();

        public static IQueryable<PatientCarePlanReferral> GetList(IGetSequenceNumber dc, int patientId)
        {
            // Only live referrals are returned, unordered; the query is deferred until the caller
            // enumerates it.
            return dc.GetEntities<PatientCarePlanReferral>().Where(x => x.PatientID == patientId && !x.IsDeleted);
        }
    }

    public partial class PatientChartAccessDAO : EntityDAO<PatientChartAccess>
    {
        public static readonly PatientChartAccessDAO Instance = new PatientChartAccessDAO();
    }

    public partial class PatientChiefComplaintDAO
    {
        public static PatientChiefComplaint GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientChiefComplaint>(dc, id);
        }

        public static IList<PatientChiefComplaint> GetList(IGetSequenceNumber dc, int[] patientIDs, bool isDeleted)
        {
            // A null or empty ID array returns an empty list without a query.
            if (patientIDs == null || patientIDs.Length == 0)
            {
                return new List<PatientChiefComplaint>();
            }
            // patientIDs.Contains becomes an IN, so complaints of all given patients come back in
            // one list, newest ComplaintDate first.
            return dc.GetEntities<PatientChiefComplaint>().Where(x => patientIDs.Contains(x.PatientID) && x.IsDeleted == isDeleted)
                .OrderByDescending(x => x.ComplaintDate).ToList();
        }

        public static IList<PatientChiefComplaint> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            // The single-patient overload goes through the array version, so both share its
            // filtering and ordering.
            return GetList(dc, new[] { patientID }, isDeleted);
        }

        public static List<IDName> GetCCIDNames(IGetSequenceNumber dc, int[] patientIDs, bool isDeleted)
        {
            // Each complaint's Description is used as the display name.
            return GetList(dc, patientIDs, isDeleted).Select(x => new IDName { ID = x.ID, Name = x.Description }).ToList();
        }
    }

    public partial class PatientChiefComplaintReviewDAO
    {
        public static PatientChiefComplaintReview GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientChiefComplaintReview>(dc, id);
        }

        // Whether any review answer was given on the custom field.
        public static bool HasCustomFieldID(IGetSequenceNumber dc, int fieldID)
        {
            // There is no IsDeleted filter, so answers on deleted reviews count as well.
            return dc.GetEntities<PatientChiefComplaintReview>().Any(x => x.CustomFieldID == fieldID);
        }
    }

    public partial class PatientClinicalAssessmentDAO
    {
        public static PatientClinicalAssessment GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientClinicalAssessment>(dc, id);
        }

        public static IList<PatientClinicalAssessment> GetList(IGetSequenceNumber dc, int patientID)
        {
            // Live assessments of the patient, newest CreatedDate first.
            return dc.GetEntities<PatientClinicalAssessment>().Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.CreatedDate).ToList();
        }
    }

    public partial class PatientClinicalEncounterDAO : EntityDAO<PatientClinicalEncounter>
    {
        public static readonly PatientClinicalEncounterDAO Instance = new PatientClinicalEncounterDAO();

        public IQueryable<PatientClinicalEncounter> GetList(IGetSequenceNumber dc, int patientID)
        {
            // Latest ClinicalEncounterDateFrom first; the query is deferred and runs on dc.
            return dc.GetEntities<PatientClinicalEncounter>().Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.ClinicalEncounterDateFrom);
        }
    }

    public partial class PatientEmergencyAccessDAO : EntityDAO<PatientEmergencyAccess>
    {
        public static readonly PatientEmergencyAccessDAO Instance = new PatientEmergencyAccessDAO();
    }

    public partial class PatientFamilyMemberDAO
    {
        public static PatientFamilyMember GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientFamilyMember>(dc, id);
        }

        // The patient's family members, and the members of each member who is a patient too.
        public static List<SlimPatientFamilyMember> GetFamilyMemberRecursive(IGetSequenceNumber dc, int patientID, bool isDeleted = false)
        {
            // This is a breadth-first walk over a queue of patient IDs. The visited set stops
            // cycles, such as two patients who list each other.
            var members = new List<SlimPatientFamilyMember>();
            var visitedPatients = new HashSet<int>();
            var pending = new Queue<int>();
            pending.Enqueue(patientID);
            while (pending.Count > 0)
            {
                int current = pending.Dequeue();
                // HashSet.Add returns false for a patient already seen, so each patient's member
                // rows are queried once.
                if (!visitedPatients.Add(current))
                {
                    continue;
                }
                // Each visited patient costs one query, and the isDeleted filter applies at every
                // level of the walk.
                foreach (var member in dc.GetEntities<PatientFamilyMember>().Where(x => x.PatientID == current && x.IsDeleted == isDeleted)
                    .Select(x => new SlimPatientFamilyMember { ID = x.ID, PatientID = x.PatientID, ReferencedPatientID = x.ReferencedPatientID }).ToList())
                {
                    // Each member row is kept once, by its ID, using a linear search of the list
                    // built so far.
                    if (members.All(m => m.ID != member.ID))
                    {
                        members.Add(member);
                    }
                    // Example: patient 1 has a row referencing patient 2 and a row with no
                    // reference, and patient 2 has a row referencing patient 1. Visiting 1 adds
                    // two rows and queues 2. Visiting 2 adds one row and queues 1, which is
                    // skipped as visited, so the result has three rows.
                    if (member.ReferencedPatientID.HasValue)
                    {
                        pending.Enqueue(member.ReferencedPatientID.Value);
                    }
                }
            }
            // Rows come in the order they were found, the starting patient's first.
            return members;
        }

        public static IList<PatientFamilyMember> GetList(IGetSequenceNumber dc, IList<SlimPatientFamilyMember> members)
        {
            // A null or empty list returns an empty list without a query.
            if (members == null || members.Count == 0)
            {
                return new List<PatientFamilyMember>();
            }
            var ids = members.Select(x => x.ID).ToList();
            // Full rows are reloaded by ID with no deleted filter; the given list alone decides
            // which rows come back, and the database decides their order.
            return dc.GetEntities<PatientFamilyMember>().Where(x => ids.Contains(x.ID)).ToList();
        }
    }

    public partial class PatientFamilyMemberConditionDAO
    {
        public static PatientFamilyMemberCondition GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientFamilyMemberCondition>(dc, id);
        }

        public static void Delete(IDataContextWrapper dc, PatientFamilyMemberCondition condition)
        {
            // This only marks the row for deletion; it leaves the database when the caller calls
            // SubmitChanges on dc.
            dc.DeleteOnSubmit(condition);
        }

        // The conditions of the patient's family members recorded on the day.
        public static IQueryable<PatientFamilyMemberCondition> GetByDate(IGetSequenceNumber dc, int patientID, DateTime date)
        {
            // The range is half-open, from midnight to the next midnight, and the time part of
            // date is ignored. A condition created at 23:59 counts; one created at the next
            // midnight does not.
            DateTime from = date.Date, to = date.Date.AddDays(1);
            // The patient is reached through each condition's PatientFamilyMember.
            return dc.GetEntities<PatientFamilyMemberCondition>()
                .Where(x => x.PatientFamilyMember.PatientID == patientID && !x.IsDeleted && x.CreatedDate >= from && x.CreatedDate < to);
        }

        public static IQueryable<PatientFamilyMemberCondition> GetByMember(IGetSequenceNumber dc, int memberID)
        {
            // Live conditions of one family member; deferred query.
            return dc.GetEntities<PatientFamilyMemberCondition>().Where(x => x.FamilyMemberID == memberID && !x.IsDeleted);
        }

        public static List<PatientFamilyMemberCondition> GetByFamilyMemberIDs(IGetSequenceNumber dc, IList<int> familyMemberIDs, bool isDeleted)
        {
            if (familyMemberIDs == null || familyMemberIDs.Count == 0)
            {
                return new List<PatientFamilyMemberCondition>();
            }
            // The IDs are copied into a List that the query's Contains then uses.
            var ids = familyMemberIDs.ToList();
            return dc.GetEntities<PatientFamilyMemberCondition>().Where(x => ids.Contains(x.FamilyMemberID) && x.IsDeleted == isDeleted).ToList();
        }

        // Caption of a family member's tab: the name, or "New Family Member" before it is saved.
        public static string GetTabPageCaption(int id, string name)
        {
            // An ID of 0 with the name "X" gives "New Family Member". A saved ID with a blank name
            // also falls back to it.
            if (id <= 0 || string.IsNullOrWhiteSpace(name))
            {
                return "New Family Member";
            }
            return name;
        }
    }

    public partial class PatientImmunizationDAO : EntityDAO<PatientImmunization>
    {
        public static readonly PatientImmunizationDAO Instance = new PatientImmunizationDAO();

        public static IQueryable<PatientImmunization> GetList(IGetSequenceNumber dc, int patientID)
        {
            return dc.GetEntities<PatientImmunization>().Where(x => x.PatientID == patientID && !x.IsDeleted);
        }

        public static IQueryable<PatientImmunization> GetList(int patientID)
        {
            // This overload opens its own context for the deferred query.
            return GetList(new DataContextWrapper(false), patientID);
        }

        // Drops a row saved during an edit that was then cancelled.
        public static void DeleteWhenCancel(IDataContextWrapper dc, PatientImmunization entity)
        {
            // Nothing happens for an unsaved entity; otherwise the stored row is removed at once
            // (see PatientRecordHelper).
            PatientRecordHelper.DeleteWhenCancel(dc, entity);
        }
    }

    public partial class PatientImplantableDeviceDAO : EntityDAO<PatientImplantableDevice>
    {
        public static readonly PatientImplantableDeviceDAO Instance = new PatientImplantableDeviceDAO();

        public PatientImplantableDevice GetSingleByCode(IGetSequenceNumber dc, int patientID, string snomedCode)
        {
            // The SNOMED code must match exactly, and the patient's deleted devices are skipped;
            // null when none is found.
            return dc.GetEntities<PatientImplantableDevice>().FirstOrDefault(x => x.PatientID == patientID && x.SnomedCode == snomedCode && !x.IsDeleted);
        }

        public static List<PatientImplantableDevice> GetList(int patientID, ImplantableDeviceType type)
        {
            // The type is compared as its int value, and the rows are loaded at once through a
            // context opened for this call.
            return new DataContextWrapper(false).PatientImplantableDevices.Where(x => x.PatientID == patientID && x.TypeID == (int)type && !x.IsDeleted).ToList();
        }

        public static List<PatientImplantableDevice> GetList(int patientID)
        {
            return new DataContextWrapper(false).PatientImplantableDevices.Where(x => x.PatientID == patientID && !x.IsDeleted).ToList();
        }

        public static void DeleteWhenCancel(IDataContextWrapper dc, PatientImplantableDevice entity)
        {
            PatientRecordHelper.DeleteWhenCancel(dc, entity);
        }
    }

    public partial class PatientMedicationDAO : EntityDAO<PatientMedication>
    {
        public static readonly PatientMedicationDAO Instance = new PatientMedicationDAO();

        public static List<PatientMedication> GetList(IGetSequenceNumber dc, int patientID)
        {
            // Live medications, newest CreatedDate first.
            return dc.GetEntities<PatientMedication>().Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.CreatedDate).ToList();
        }
    }

    public partial class PatientPastIllnessDAO : EntityDAO<PatientPastIllness>
    {
        public static readonly PatientPastIllnessDAO Instance = new PatientPastIllnessDAO();

        public static IList<PatientPastIllness> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            // The isDeleted flag picks deleted or live illnesses; newest DateIdentified first.
            return dc.GetEntities<PatientPastIllness>().Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted)
                .OrderByDescending(x => x.DateIdentified).ToList();
        }
    }

    public partial class PatientPastSurgeryDAO : EntityDAO<PatientPastSurgery>
    {
        public static readonly PatientPastSurgeryDAO Instance = new PatientPastSurgeryDAO();

        public static IList<PatientPastSurgery> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            // The isDeleted flag picks deleted or live surgeries; newest SurgeryDate first.
            return dc.GetEntities<PatientPastSurgery>().Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted)
                .OrderByDescending(x => x.SurgeryDate).ToList();
        }
    }

    public partial class PatientProblemDAO : EntityDAO<PatientProblem>
    {
        public static readonly PatientProblemDAO Instance = new PatientProblemDAO();

        public static List<PatientProblem> GetList(IGetSequenceNumber dc, int patientID)
        {
            return dc.GetEntities<PatientProblem>().Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.CreatedDate).ToList();
        }

        // The problems sent to FHIR: the patient's diagnoses in force or resolved, not procedures or risks.
        public static List<PatientProblem> GetListByFhir(IGetSequenceNumber dc, int patientID)
        {
            // Four problem types are kept, and the array's Contains becomes an IN on TypeID.
            int[] types = { (int)ProblemTypes.Current, (int)ProblemTypes.Chronic, (int)ProblemTypes.Resolved, (int)ProblemTypes.Historical };
            return dc.GetEntities<PatientProblem>().Where(x => x.PatientID == patientID && !x.IsDeleted && types.Contains(x.TypeID)).ToList();
        }

        public static List<vPatientProblemList> GetvPatientProblemList(int patientID)
        {
            // The view rows are not filtered on deletion; the context is opened for this call.
            return new DataContextWrapper(false).GetEntities<vPatientProblemList>().Where(x => x.PatientID == patientID).ToList();
        }

        public static void DeleteWhenCancel(IDataContextWrapper dc, PatientProblem entity)
        {
            PatientRecordHelper.DeleteWhenCancel(dc, entity);
        }
    }

    public partial class PatientReviewDAO
    {
        public static PatientReviews GetLatest(IGetSequenceNumber dc, int patientID, ReviewType type)
        {
            // Review types are stored by their enum member name, so renaming a ReviewType member
            // would stop matching existing rows.
            string name = type.ToString();
            // The latest DateReviewed wins, with no deleted filter; null when the patient has no
            // review of the type.
            return dc.GetEntities<PatientReviews>().Where(x => x.PatientID == patientID && x.ReviewType == name)
                .OrderByDescending(x => x.DateReviewed).FirstOrDefault();
        }
    }

    public partial class PatientSocialHistoryDAO
    {
        public static PatientSocialHistory GetSingleByPatientID(IGetSequenceNumber dc, int patientID)
        {
            // If a patient has several rows, the newest CreatedDate is returned; null when there
            // are none.
            return dc.GetEntities<PatientSocialHistory>().Where(x => x.PatientID == patientID).OrderByDescending(x => x.CreatedDate).FirstOrDefault();
        }
    }

    public partial class PatientTeleHealthDAO
    {
        public static PatientTeleHealth GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientTeleHealth>(dc, id);
        }

        public static IList<vPatientTeleHealth> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            // The view rows are filtered by patient and the isDeleted flag; latest CallTimeFrom
            // first.
            return dc.GetEntities<vPatientTeleHealth>().Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted)
                .OrderByDescending(x => x.CallTimeFrom).ToList();
        }
    }

    public partial class PatientTextLabResultDAO : EntityDAO<PatientTextLabResult>
    {
        public static readonly PatientTextLabResultDAO Instance = new PatientTextLabResultDAO();

        public static List<PatientTextLabResult> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            // The isDeleted flag picks deleted or live text results; latest OnDate first.
            return dc.GetEntities<PatientTextLabResult>().Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted)
                .OrderByDescending(x => x.OnDate).ToList();
        }

        public static IQueryable<vPatientTextLabResultList> GetUnsignedList(IGetSequenceNumber dc)
        {
            // Unsigned, live text results of all patients; deferred query.
            return dc.GetEntities<vPatientTextLabResultList>().Where(x => !x.IsSigned && !x.IsDeleted);
        }
    }

    public partial class PatientVitalDAO : EntityDAO<PatientVital>
    {
        public static readonly PatientVitalDAO Instance = new PatientVitalDAO();

        // The vital at the position among the patient's vitals in force, latest first.
        public static PatientVital GetEntity(Patient patient, int rowID)
        {
            // rowID is a zero-based position, not an ID: 0 gives the latest vital, 2 the third
            // latest. A missing VitalDate falls back to CreatedDate. Skip with a negative count
            // skips nothing, and a position past the end gives null.
            return patient.PatientVitals.Where(x => !x.IsDeleted).OrderByDescending(x => x.VitalDate ?? x.CreatedDate).Skip(rowID).FirstOrDefault();
        }

        public static IList<PatientVital> GetList(IGetSequenceNumber dc, int patientID)
        {
            // Unlike GetEntity, this list sorts by VitalDate alone, so when VitalDate is null its
            // positions may not match GetEntity's rowID.
            return dc.GetEntities<PatientVital>().Where(x => x.PatientID == patientID && !x.IsDeleted).OrderByDescending(x => x.VitalDate).ToList();
        }

        public static IQueryable<PatientVital> GetList(int patientID)
        {
            return new DataContextWrapper(false).PatientVitals.Where(x => x.PatientID == patientID && !x.IsDeleted);
        }

        public static List<vPatientVitalList> GetViewList(int patientID)
        {
            // Live view rows, latest VitalDate first, loaded through a context opened for this
            // call.
            return new DataContextWrapper(false).GetEntities<vPatientVitalList>().Where(x => x.PatientID == patientID && !x.IsDeleted)
                .OrderByDescending(x => x.VitalDate).ToList();
        }
    }

    public partial class PatientWarningDAO : EntityDAO<PatientWarning>
    {
        public static readonly PatientWarningDAO Instance = new PatientWarningDAO();

        public static IQueryable<PatientWarning> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            // The isDeleted flag picks deleted or live warnings, unordered.
            return dc.GetEntities<PatientWarning>().Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted);
        }

        // The warning is stored with the signing line the user added to its text.
        public static int Add(IDataContextWrapper dc, PatientWarning entity, string contentWithSign)
        {
            // A null or empty contentWithSign keeps the entity's own Content.
            if (!string.IsNullOrEmpty(contentWithSign))
            {
                entity.Content = contentWithSign;
            }
            return DAOHelper.Add(dc, entity, false);
        }

        public static int Update(IDataContextWrapper dc, PatientWarning entity, string contentWithSign)
        {
            if (!string.IsNullOrEmpty(contentWithSign))
            {
                entity.Content = contentWithSign;
            }
            // Same rule as Add: Content is replaced only by a non-empty signed text.
            return DAOHelper.Update(dc, entity);
        }

        // The re-occurring warnings shown at the display point, with who wrote them.
        public static IList<ContentCreatedBy> GetReOccuringPatientWarning(IGetSequenceNumber dc, PatientWarningDisplays pwDisplay, int patientID)
        {
            // The display point is compared as its int value, and only live, re-occurring warnings
            // are kept, newest first, as content, author and date.
            return dc.GetEntities<PatientWarning>()
                .Where(x => x.PatientID == patientID && !x.IsDeleted && x.IsReOccuring && x.DisplayID == (int)pwDisplay)
                .OrderByDescending(x => x.CreatedDate)
                .Select(x => new ContentCreatedBy { Content = x.Content, CreatedBy = x.CreatedBy, CreatedDate = x.CreatedDate })
                .ToList();
        }
    }

    /// <summary>
    /// Used by the DeleteWhenCancel methods of immunizations, implantable devices and problems.
    /// </summary>
    internal static class PatientRecordHelper
    {
        public static void DeleteWhenCancel<T>(IDataContextWrapper dc, T entity) where T : class, IIDEntity
        {
            // A null or unsaved entity (ID 0 or less) has no stored row, so nothing is removed.
            if (entity == null || entity.ID <= 0)
            {
                return;
            }
            // The row is reloaded by ID through dc, and that loaded object is deleted rather than
            // the entity passed in.
            T dbEntity = DAOHelper.GetSingle<T>(dc, entity.ID);
            if (dbEntity != null)
            {
                // The delete is submitted right away, unlike
                // PatientFamilyMemberConditionDAO.Delete. Any other pending changes on dc are
                // submitted with it.
                dc.DeleteOnSubmit(dbEntity);
                dc.SubmitChanges();
            }
        }
    }
}
