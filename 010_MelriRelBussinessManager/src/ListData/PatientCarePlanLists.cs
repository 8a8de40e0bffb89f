// Grid rows of a patient's care plans, care plan instructions, care team members and referrals, and their report rows.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.ReportEntities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.ListData
{
    /// <summary>
    /// Grid row of a care plan. CarePlanMemberName is looked up per row from the plan's
    /// CarePlanProviderID.
    /// </summary>
    public class PatientCarePlanList
    {
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string Name { get; set; }
        public string Assessment { get; set; }
        public string Summary { get; set; }
        public string CarePlanMemberName { get; set; }

        // The patient's care plans, newest first; showInActive lists the deleted ones instead.
        public static IList<PatientCarePlanList> GetList(int patientID, bool showInActive)
        {
            // One context serves both the query and the per-row member-name lookups that follow.
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create();
            // The anonymous projection runs in the database and ToList ends the query. The lookups
            // below therefore run in memory, one GetPatientCarePlanMemberName call per row that
            // has a provider.
            var rows = dc.PatientCarePlans.Where(x => x.PatientID == patientID && x.IsDeleted == showInActive).OrderByDescending(x => x.Date)
                .Select(x => new { x.ID, x.Date, x.Name, x.Assessment, x.Summary, x.CarePlanProviderID }).ToList();
            // Rows without a CarePlanProviderID get a null member name and make no lookup.
            return rows.Select(x => new PatientCarePlanList
            {
                ID = x.ID,
                Date = x.Date,
                Name = x.Name,
                Assessment = x.Assessment,
                Summary = x.Summary,
                CarePlanMemberName = x.CarePlanProviderID.HasValue ? PatientCarePlanProviderDAO.GetPatientCarePlanMemberName(dc, x.CarePlanProviderID.Value, false) : null
            }).ToList();
        }
    }

    /// <summary>
    /// Grid row of a care plan instruction; ToReportEntity turns it into a report row.
    /// </summary>
    public class PatientCarePlanInstructionList
    {
        public int ID { get; set; }
        public DateTime? Date { get; set; }
        public string Instruction { get; set; }
        public string Comments { get; set; }
        public string CarePlanMemberName { get; set; }

        /// <summary>
        /// showInActive is compared with IsDeleted directly: false lists instructions that are not
        /// deleted, true lists only the deleted ones.
        /// </summary>
        public static IList<PatientCarePlanInstructionList> GetList(int patientID, bool showInActive)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create();
            // Rows are ordered by CreatedDate, not by the instruction's Date. An instruction
            // entered last with an earlier Date still comes first.
            var rows = dc.PatientCarePlanInstructions.Where(x => x.PatientID == patientID && x.IsDeleted == showInActive).OrderByDescending(x => x.CreatedDate)
                .Select(x => new { x.ID, x.Date, x.Instruction, x.Comments, x.CarePlanProviderID }).ToList();
            return rows.Select(x => new PatientCarePlanInstructionList
            {
                ID = x.ID,
                Date = x.Date,
                Instruction = x.Instruction,
                Comments = x.Comments,
                CarePlanMemberName = x.CarePlanProviderID.HasValue ? PatientCarePlanProviderDAO.GetPatientCarePlanMemberName(dc, x.CarePlanProviderID.Value, false) : null
            }).ToList();
        }

        /// <summary>
        /// Copies the shown values plus the patient and practice report headers passed in; ID is
        /// not carried over.
        /// </summary>
        public PatientCarePlanInstructionReportEntity ToReportEntity(PatientReportEntity patient, PracticeReportEntity practice)
        {
            return new PatientCarePlanInstructionReportEntity
            {
                Date = Date,
                Instruction = Instruction,
                Comments = Comments,
                CarePlanMemberName = CarePlanMemberName,
                Patient = patient,
                Practice = practice
            };
        }
    }

    /// <summary>
    /// Care team member row. MemberType is stored as an int, and MemberTypeName is the description
    /// of the matching CarePlanProviderType.
    /// </summary>
    public class PatientCarePlanProviderList
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int MemberType { get; set; }
        public string MemberTypeName { get; set; }
        public string Comments { get; set; }

        public static IList<PatientCarePlanProviderList> GetList(int patientID, bool showInActive)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create();
            // Deleted or live members are chosen by showInActive as in the other lists, newest
            // CreatedDate first.
            var rows = dc.PatientCarePlanProviders.Where(x => x.PatientID == patientID && x.IsDeleted == showInActive).OrderByDescending(x => x.CreatedDate)
                .Select(x => new { x.ID, x.Name, x.MemberType, x.Comments }).ToList();
            // Enum.IsDefined guards the cast: a stored number with no CarePlanProviderType member
            // gets a null MemberTypeName instead of a description lookup.
            return rows.Select(x => new PatientCarePlanProviderList
            {
                ID = x.ID,
                Name = x.Name,
                MemberType = x.MemberType,
                MemberTypeName = Enum.IsDefined(typeof(CarePlanProviderType), x.MemberType) ? WinApp.DataHelpers.EnumHelper.GetDescription((CarePlanProviderType)x.MemberType) : null,
                Comments = x.Comments
            }).ToList();
        }

        /// <summary>
        /// Only Name, MemberTypeName and Comments go to the report, along with the patient and
        /// practice headers.
        /// </summary>
        public PatientCarePlanProviderReportEntity ToReportEntity(PatientReportEntity patient, PracticeReportEntity practice)
        {
            return new PatientCarePlanProviderReportEntity { Name = Name, MemberTypeName = MemberTypeName, Comments = Comments, Patient = patient, Practice = practice };
        }
    }

    /// <summary>
    /// Referral row; it holds the referring physician as an ID, not as a name.
    /// </summary>
    public class PatientCarePlanReferralList
    {
        public int ID { get; set; }
        public DateTime? Date { get; set; }
        public string Reason { get; set; }
        public string Comments { get; set; }
        public int? ReferringPhysicianID { get; set; }

        public static IList<PatientCarePlanReferralList> GetList(int patientID, bool showInActive)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create();
            // With no per-row lookup needed, the query projects straight into the row type, newest
            // Date first.
            return dc.PatientCarePlanReferrals.Where(x => x.PatientID == patientID && x.IsDeleted == showInActive).OrderByDescending(x => x.Date)
                .Select(x => new PatientCarePlanReferralList { ID = x.ID, Date = x.Date, Reason = x.Reason, Comments = x.Comments, ReferringPhysicianID = x.ReferringPhysicianID })
                .ToList();
        }

        /// <summary>
        /// ReferringPhysicianID and ID are not carried into the report entity.
        /// </summary>
        public PatientCarePlanReferralReportEntity ToReportEntity(PatientReportEntity patient, PracticeReportEntity practice)
        {
            return new PatientCarePlanReferralReportEntity { Date = Date, Reason = Reason, Comments = Comments, Patient = patient, Practice = practice };
        }
    }
}
