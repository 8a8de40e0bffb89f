/*
 * Loads a patient's care-plan education records as list rows and turns a row into a report entity.
 * GetList opens its own data context, filters by patient and deleted flag, and projects each
 * record to this type. It then looks up each SourceID through MultimediaDAO to fill SourceName,
 * with one lookup per row that has a source. ToReportEntity copies the text fields into a report
 * entity, together with patient and practice entities that are either passed in or built from a
 * data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.ReportEntities;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.ListData
{
    public class PatientCarePlanEducationList : IIDEntity, IValidateEntity
    {
        #region Properties
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string Summary { get; set; }
        public string Detail { get; set; }
        public string Url { get; set; }
        public string SourceName { get; set; }
        public int? SourceID { get; set; }
        public bool IsWrongChart { get; set; }

        // A description of why this entity is deleted.
        public string DeleteReason { get; set; }

        // The date on which this entity is deleted.
        public DateTime? DeleteDate { get; set; }
        #endregion

        #region Get List
        /// <summary>
        /// isDeleted is compared for equality, so a call returns active records or deleted ones,
        /// never both; the default gives active records only.
        /// </summary>
        public static IList<PatientCarePlanEducationList> GetList(int patientID, bool isDeleted = false)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create();

            System.Linq.IQueryable<PatientCarePlanEducation> educations = dc.PatientCarePlanEducations.Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted);

            // The projection leaves SourceName unset; ToList runs the query here, and the loop
            // below then uses the same context for the source lookups.
            var rList = educations
                .Select(x => new PatientCarePlanEducationList
                {
                    Date = x.Date,
                    Detail = x.Detail,
                    ID = x.ID,
                    Summary = x.Summary,
                    Url = x.Url,
                    SourceID = x.SourceID,
                    IsWrongChart = x.IsWrongChart,
                    DeleteDate = x.DeleteDate,
                    DeleteReason = x.DeleteReason
                })
                .ToList();

            //Need to get source.
            foreach (var patientCarePlanEducationList in rList)
            {
                // A row with no SourceID, or whose source is not found, keeps a null SourceName.
                if (patientCarePlanEducationList.SourceID.HasValue)
                {
                    var source = WinApp.GeneralModules.DataAccess.Accessor.MultimediaDAO.GetSingle(dc, patientCarePlanEducationList.SourceID.Value);
                    if (source != null)
                    {
                        patientCarePlanEducationList.SourceName = source.ShowName;
                    }
                }
            }

            return rList;
        }
        #endregion

        #region IValidateEntity
        /// <summary>
        /// No rules are checked; the dictionary is always empty, so validation never fails.
        /// </summary>
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            return new ModelStateDictionary();
        }
        #endregion

        #region Generate Report Entity
        /// <summary>
        /// Only Detail, Date, Summary and Url are carried over; the source, wrong-chart flag and
        /// delete data are not.
        /// </summary>
        public PatientCarePlanEducationReportEntity ToReportEntity(PatientReportEntity patient, PracticeReportEntity practice)
        {
            var entity = new PatientCarePlanEducationReportEntity()
            {
                Detail = this.Detail,
                Date = this.Date
            };
            entity.Patient = patient;
            entity.Practice = practice;
            entity.Summary = this.Summary;
            entity.Url = this.Url;

            return entity;
        }

        /// <summary>
        /// Builds new patient and practice entities on every call; when converting many rows, build
        /// them once and use the other overload.
        /// </summary>
        public PatientCarePlanEducationReportEntity ToReportEntity(IDataContextWrapper dc, int patientID)
        {
            return ToReportEntity(PatientReportEntity.CreateInstance(dc, patientID),
                PracticeReportEntity.CreateInstance(dc));
        }
        #endregion
    }
}
