/*
 * Builds display rows for a patient's family members from the data layer. GetList collects members
 * through PatientFamilyMemberDAO.GetFamilyMemberRecursive and maps each record into a row. It then
 * rewrites the relationship of rows owned by other patients through ReplaceRelationship and a
 * RelationshipCalculator. GetList2 maps only the non-deleted rows stored directly under the
 * patient and keeps their stored relationships. In both paths, a member that points to another
 * patient takes its name and birthday from that patient's record, otherwise from the member row,
 * and the age text follows whichever birthday was chosen.
 */
using WinApp;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.ListData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp.Objects;
    using System.Data.Linq.Mapping;
    using System.Data.Linq;
    using WinApp.Editors.DXUtil;
    using MelriRel.DataAccess.ModuleHelpers;
    using DataAccess;
    using DataAccess.Accessor.Configuration;
    using DataAccess.Accessor.Dictionaries;
    using DataAccess.Entities;
    using WinApp.UICommon;

    /// <summary>
    /// One row per family member; EqualPatientID carries the linked patient's ID when the member is
    /// itself a patient.
    /// </summary>
    public class PatientFamilyMemberList : IModifiedDateEntity, IIDEntity, IValidateEntity, IIDNameEntity
    {
        /// <summary>
        /// Public entry for the recursive list; it builds a DataContextWrapper directly, while
        /// GetList2 gets its wrapper from the IDataContextWrapperFactory resolved through L.
        /// </summary>
        public static List<PatientFamilyMemberList> GetList(int patientID)
        {
            return GetList(new DataContextWrapper(false), patientID);
        }
        public static List<PatientFamilyMemberList> GetList2(int patientID)
        {
            return GetList2(L.Get<IDataContextWrapperFactory>().Create(false), patientID);
        }
        /// <summary>
        /// The PatientID and IsDeleted filter runs in the query, and ToList materialises the rows
        /// before the loop issues its PatientDAO.GetSingle lookups on the same context.
        /// </summary>
        public static List<PatientFamilyMemberList> GetList2(IDataContextWrapper dc, int patientID)
        {
            List<PatientFamilyMemberList> result = new List<PatientFamilyMemberList>();

            IList<PatientFamilyMember> list = dc.PatientFamilyMembers.Where(m => m.PatientID == patientID && m.IsDeleted == false).ToList();
            foreach (var item in list)
            {
                PatientFamilyMemberList pm = new PatientFamilyMemberList();

                pm.ID = item.ID;
                pm.EqualPatientID = item.ReferencedPatientID;
                pm.MemberStatusID = item.MemberStatusID;
                // Narrative is stored as HTML; the row keeps the text with markup removed by
                // DXHelper.ClearHtml.
                pm.Narrative = DXHelper.ClearHtml(item.Narrative, false);
                pm.PatientID = item.PatientID;
                pm.ResponsiblePartyFlag = item.ResponsiblePartyFlag;
                pm.ModifiedDate = item.ModifiedDate;
                // When a referenced patient ID is set but PatientDAO.GetSingle returns null, Name
                // and Birthday stay null and the age below is computed from a null birthday.
                if (item.ReferencedPatientID.HasValue)
                {
                    var pt = PatientDAO.GetSingle(dc, item.ReferencedPatientID.Value);
                    if (pt != null)
                    {
                        pm.Birthday = pt.CombinedBirthday;
                        pm.Name = pt.Name;
                    }
                }
                else
                {
                    pm.Birthday = item.Birthday;
                    pm.Name = item.Name;
                }
                pm.Age = AgeRangeFormatDAO.GetAgePeriodByDOB(pm.Birthday, WinApp.Enums.AgeRangeFormatTypes.PatientDetailFemalePregnacName).GetFormatedText();
                pm.RelationshipID = item.RelationshipID;

                result.Add(pm);
            }

            return result;
        }

        /// <summary>
        /// The rows come from PatientFamilyMemberDAO.GetList over the recursive member set, so
        /// which rows appear depends on that accessor, not on a filter here.
        /// </summary>
        private static List<PatientFamilyMemberList> GetList(IDataContextWrapper dc, int patientID)
        {
            List<PatientFamilyMemberList> result = new List<PatientFamilyMemberList>();

            // fms is kept because the same set is passed to ReplaceRelationship, so it decides
            // both which rows are loaded and which relationships get recalculated.
            IList<SlimPatientFamilyMember> fms = PatientFamilyMemberDAO.GetFamilyMemberRecursive(dc, patientID);

            IList<PatientFamilyMember> list = PatientFamilyMemberDAO.GetList(dc, fms);
            foreach (var item in list)
            {
                PatientFamilyMemberList pm = new PatientFamilyMemberList();

                pm.ID = item.ID;
                pm.EqualPatientID = item.ReferencedPatientID;
                pm.MemberStatusID = item.MemberStatusID;
                pm.Narrative = DXHelper.ClearHtml(item.Narrative, false);
                pm.PatientID = item.PatientID;
                pm.ResponsiblePartyFlag = item.ResponsiblePartyFlag;
                pm.ModifiedDate = item.ModifiedDate;
                if (item.ReferencedPatientID.HasValue)
                {
                    var pt = PatientDAO.GetSingle(dc, item.ReferencedPatientID.Value);
                    if (pt != null)
                    {
                        pm.Birthday = pt.CombinedBirthday;
                        pm.Name = pt.Name;
                    }
                }
                else
                {
                    pm.Birthday = item.Birthday;
                    pm.Name = item.Name;
                }
                pm.Age = AgeRangeFormatDAO.GetAgePeriodByDOB(pm.Birthday, WinApp.Enums.AgeRangeFormatTypes.PatientDetailFemalePregnacName).GetFormatedText();
                pm.RelationshipID = item.RelationshipID;

                result.Add(pm);
            }

            // Must run after every row is built, because it finds rows in result by ID and
            // overwrites their RelationshipID.
            ReplaceRelationship(patientID, fms, dc, result);

            return result;
        }
       
        //because of the patient-A's relationship with patient-S 
        // is different from the patient-S's (which was store in new patient just like patient self) 
        //relationship with the patient-A ,so we have to get the 
        //relationship by recusive again;however one has self doesn't convert it just use it
        private static void ReplaceRelationship(int originalPatientID,
                               IList<SlimPatientFamilyMember> fms, 
                               IDataContextWrapper dc,
                               IList<PatientFamilyMemberList> result)
        {
            // The extended list adds the rows that point back at the original patient, giving the
            // calculator both directions of each link.
            IList<SlimPatientFamilyMember> fmsWithSelf = AddSelf(dc, originalPatientID, fms);

            // Created lazily, so a patient whose members are all stored under that patient never
            // constructs a calculator.
            RelationshipCalculator COMPLEX = null;//may be there has no any one need to convert
            foreach (var member in fmsWithSelf)
            {
                // Rows owned by the original patient keep their stored relationship; only rows
                // reached through another patient are converted.
                if (member.PatientID != originalPatientID)
                {
                    // Entries without a matching row, such as reverse links added by AddSelf, are
                    // skipped. For example, row 7 owned by patient 12 is matched here and its
                    // RelationshipID becomes the calculated value.
                    var convertMember = result.FirstOrDefault(c => c.ID == member.ID);
                    if (convertMember != null)
                    {
                        if (COMPLEX == null)
                        {
                            COMPLEX = new RelationshipCalculator(dc, originalPatientID, fmsWithSelf);
                        }

                        convertMember.RelationshipID = COMPLEX.Calculate(member);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list: the given members first, then every family-member row whose
        /// ReferencedPatientID equals patientID, projected to SlimPatientFamilyMember. The caller's
        /// list is not modified.
        /// </summary>
        private static IList<SlimPatientFamilyMember> AddSelf(IDataContextWrapper dc, int patientID, IList<SlimPatientFamilyMember> members)
        {
            List<SlimPatientFamilyMember> fmsWithSelf = new List<SlimPatientFamilyMember>();
            fmsWithSelf.AddRange(members);
            fmsWithSelf.AddRange(dc.PatientFamilyMembers.Where(c => c.ReferencedPatientID == patientID)
                       .Select(x => new SlimPatientFamilyMember()
                                 {
                                     ID = x.ID,
                                     PatientID = x.PatientID,
                                     ReferencedPatientID = x.ReferencedPatientID,
                                     RelationshipID = x.RelationshipID
                                 }).ToList());

            return fmsWithSelf; 
        }

        #region Property
        public int ID { get; set; }

        public int PatientID { get; set; }

        public string Name { get; set; }

        public int? RelationshipID { get; set; }

        public int? MemberStatusID { get; set; }

        public DateTime? Birthday { get; set; }

        public string Age { get; set; }

        public bool ResponsiblePartyFlag { get; set; }

        public string Narrative { get; set; }

        /// <summary>
        /// Null when the member is recorded by name and birthday only rather than as a linked
        /// patient.
        /// </summary>
        public int? EqualPatientID { get; set; }
        public DateTime ModifiedDate { get; set; }

        #endregion

        #region IValidateEntity Members

        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            return new ModelStateDictionary();
        }

        #endregion
    }
}
