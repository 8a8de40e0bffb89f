using System.Collections.Generic;
using MelriRel.DataAccess;
using System.Data.Linq;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.BussinessManager.ListData
{
    /// <summary>
    /// One row per pair of assessment ID and RowID, with its findings split into Positive, Negative
    /// and Other lists.
    /// </summary>
    public class GroupPatientClinicalAssessmentSystemList : IIDEntity, IValidateEntity
    {
        #region Properties
        /// <summary>
        /// This field is used to create subTable For Positive.
        /// </summary>
        public EntitySet<PositiveNegativeOtherList> Positive { get; set; }
        /// <summary>
        /// This field is used to create subTable For Negative.
        /// </summary>
        public EntitySet<PositiveNegativeOtherList> Negative { get; set; }
        /// <summary>
        /// This field is used to create subTable For Other.
        /// </summary>
        public EntitySet<PositiveNegativeOtherList> Other { get; set; }
        /// <summary>
        /// This is used to get Group PatientClinicalAssessment System List.
        /// </summary>
        /// <param name="systems"></param>
        /// <returns></returns>
        public static List<GroupPatientClinicalAssessmentSystemList> GetList(IList<PatientClinicalAssessmentSystemList> systems)
        {
            // SystemName and Note come from the first row of each group only, and later rows in
            // the same group are ignored. Example: rows keyed (5,1), (5,1), (5,2) give two groups.
            return systems.GroupBy(x => new { x.PatientClinicalAssessmentID, x.RowID })
                                   .Select(g => new GroupPatientClinicalAssessmentSystemList
                                   {
                                       RowID = g.Key.RowID,
                                       PatientClinicalAssessmentID = g.Key.PatientClinicalAssessmentID,
                                       SystemName = g.FirstOrDefault()?.SystemName,
                                       Note = g.FirstOrDefault()?.Note
                                   }).ToList();
        }

        /// <summary>
        /// This is used to populate Positive, Negative And Other System List.
        /// </summary>
        /// <param name="pcaSystems"></param>
        public void PopulatePositiveNagetiveOther(IDataContextWrapper dc, IList<PatientClinicalAssessmentSystemList> pcaSystems)
        {
            // PatientClinicalAssessmentID and RowID must already be set, because each list is
            // filtered by them. Each call scans the whole input once more.
            Positive = GetPositiveNegativeOtherList(dc, pcaSystems, ReviewSystemType.Positive);
            Negative = GetPositiveNegativeOtherList(dc, pcaSystems, ReviewSystemType.Negative);
            Other = GetPositiveNegativeOtherList(dc, pcaSystems, ReviewSystemType.Other);
        }

        /// <summary>
        /// This is used to get Positive Negative Other set list.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public EntitySet<PositiveNegativeOtherList> GetPositiveNegativeOther(ReviewSystemType type)
        {
            // Any type other than Positive or Negative returns Other. All three are null until
            // PopulatePositiveNagetiveOther has run.
            if (type == ReviewSystemType.Positive)
                return Positive;
            else if (type == ReviewSystemType.Negative)
                return Negative;
            else
                return Other;
        }

        /// <summary>
        /// This is used to get Positive Negative Other List.
        /// </summary>
        /// <param name="pcaSystems"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private EntitySet<PositiveNegativeOtherList> GetPositiveNegativeOtherList(IDataContextWrapper dc, IList<PatientClinicalAssessmentSystemList> pcaSystems, ReviewSystemType type)
        {
            // Each call builds a new set, which replaces the earlier one when assigned.
            EntitySet<PositiveNegativeOtherList> wrapData = new EntitySet<PositiveNegativeOtherList>();

            // RowID is nullable, so a null RowID here matches only source rows whose RowID is also
            // null.
            var data = pcaSystems.Where(x => x.PatientClinicalAssessmentID == PatientClinicalAssessmentID && x.RowID == RowID && x.TabTypeID == (int)type)
                .Select(x => new PositiveNegativeOtherList
                {
                    ID = x.ID,
                    Name = x.AttributeName,
                    Value = CustomTabField.GetDisplayText(dc, x.FieldDateTypeID, x.Data),
                    Description = x.AttributeDescription,
                    Type = type
                }).ToList();

            wrapData.AddRange(data);

            return wrapData;
        }
        #endregion

        #region ListProperties
        public int? RowID { get; set; }
        public int PatientClinicalAssessmentID { get; set; }
        public string Note { get; set; }
        public string SystemName { get; set; }
        #endregion

        #region IValidateEntity
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            // There are no rules, so validation always passes with an empty dictionary.
            return new ModelStateDictionary();
        }
        #endregion

        #region IIDEntity
        public int ID { get; set; }
        #endregion
    }
}
