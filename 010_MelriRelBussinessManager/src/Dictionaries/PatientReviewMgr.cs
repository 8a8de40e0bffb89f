/*
 * Reads and updates each patient's latest review record for a given ReviewType, and builds its
 * display text. None of these methods submits except SaveOrUpdate. Changes made by
 * UpdateReviewDateOrCreateIfDoesNotExist stay pending on the context until the caller submits.
 */
using System;
using System.Windows.Forms;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientReviewMgr : BasePatientMgr
    {
        #region Static Class
        /// <summary>
        /// With no earlier review, a new record is queued for insert, with the type stored as the
        /// enum name and DateReviewed not set here. Otherwise only the latest record's DateReviewed
        /// is set to now.
        /// </summary>
        public PatientReviews UpdateReviewDateOrCreateIfDoesNotExist(IDataContextWrapper dc, int patientID, ReviewType type)
        {
            PatientReviews latest = PatientReviewDAO.GetLatest(dc, patientID, type);
            if (latest == null)
            {
                latest = new PatientReviews();
                latest.PatientID = patientID;
                latest.ReviewType = type.ToString();
                dc.InsertOnSubmit(latest);
            }
            else
            {
                latest.DateReviewed = DateTime.Now;
            }

            return latest;
        }

        public PatientReviews GetLatest(IDataContextWrapper dc, int patientID, ReviewType type)
        {
            return PatientReviewDAO.GetLatest(dc, patientID, type);
        }

        public PatientReviews SaveOrUpdate(IDataContextWrapper dc, int patientID, PatientReviews patientReview)
        {
           return base.SaveOrUpdateCore(dc, patientID, patientReview);
        }

        /// <summary>
        /// Returns "None" when the patient has no review of this type; otherwise the latest
        /// review's Description, which may itself be null.
        /// </summary>
        public string GetLatestViewText(IDataContextWrapper dc, int patientID, ReviewType type)
        {
            PatientReviews patientReviews = PatientReviewDAO.GetLatest(dc, patientID, type);
            if (patientReviews == null)
                return "None";

            return patientReviews.Description;
        }

        #endregion
        public static readonly PatientReviewMgr Instance = new PatientReviewMgr();
    }
}
