/*
 * Saves a patient's chief complaints with their HPI entries and reviews, and offers lookups and
 * deletion for them. Both public SaveOrUpdate overloads route into SaveOrUpdateCore. It preloads
 * HPI data, then, inside one transaction, passes each complaint through the private per-complaint
 * SaveOrUpdate, which uses the GetMapped helpers to load or create the stored entities. Each
 * complaint is submitted on its own, then any extra review deletions run, and a final submit ends
 * the transaction. Newly inserted HPI entries have their generated IDs copied back onto the
 * caller's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.UICommon;
using System.Collections;
using WinApp.DataHelpers;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using System.Data.Linq;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientChiefComplaintMgr : BasePatientMgr
    {
        /// <summary>
        /// Creates its own context and queues the explicitly listed review IDs for deletion after
        /// all complaints are mapped, within the same transaction.
        /// </summary>
        public IList<PatientChiefComplaint> SaveOrUpdate(int patientID, IList<PatientChiefComplaint> ccs, IList<int> deletedReviewIDs)
        {
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);
            return this.SaveOrUpdateCore(dc, patientID, ccs, () => this.DeleteReviews(dc, deletedReviewIDs), true);
        }

        /// <summary>
        /// Uses the caller's context and deletes no reviews beyond those dropped from each
        /// complaint's own review list.
        /// </summary>
        public IList<PatientChiefComplaint> SaveOrUpdate(IDataContextWrapper dc, int patientID, IList<PatientChiefComplaint> ccs)
        {
            return this.SaveOrUpdateCore(dc, patientID, ccs, null, true);
        }

        /// <summary>
        /// Queues every HPI row and review of the given complaint for deletion, then submits them
        /// together.
        /// </summary>
        protected override void DeleteSubTables(IDataContextWrapper dc, int ID)
        {
            foreach (PatientChiefComplaintHPI ccHPI in dc.PatientChiefComplaintHPIs.Where(p => p.PatientChiefComplaintID == ID))
            {
                dc.DeleteOnSubmit<PatientChiefComplaintHPI>(ccHPI);
            }

            var deletedReviewIDs = dc.PatientChiefComplaintReviews.Where(p => p.PatientChiefComplainID == ID).Select(p => p.ID).ToList();

            this.DeleteReviews(dc, deletedReviewIDs);

            dc.SubmitChanges();
        }

        /// <summary>
        /// IDs with no matching review are skipped, and an empty list does nothing. Deletions are
        /// only queued here; the caller's submit applies them.
        /// </summary>
        private void DeleteReviews(IDataContextWrapper dc, IList<int> deletedReviewIDs)
        {
            foreach (var reviewID in deletedReviewIDs)
            {
                PatientChiefComplaintReview review = dc.PatientChiefComplaintReviews.FirstOrDefault(x => x.ID == reviewID);
                if (review != null)
                {
                    dc.DeleteOnSubmit<PatientChiefComplaintReview>(review);
                }
            }
        }

        private IList<PatientChiefComplaint> SaveOrUpdateCore(IDataContextWrapper dc, int patientID, IList<PatientChiefComplaint> ccs, Action deletingReviews, bool deletingCalculatedReviews)
        {
            IList<PatientChiefComplaint> dbCCs = new List<PatientChiefComplaint>();

            // These lookups are loaded before the transaction so that per-complaint mapping can
            // search them in memory. Only HPI rows belonging to the submitted complaint IDs are
            // fetched.
            List<HPI> hpis = dc.HPIs.ToList();
            int[] ccIDs = ccs.Select(x => x.ID).ToArray();
            List<PatientChiefComplaintHPI> dbCCHPIs = dc.PatientChiefComplaintHPIs.Where(x => ccIDs.Contains(x.PatientChiefComplaintID)).ToList();

            TransactionHelper.ExecuteTransactionScope(
                        () =>
                        {
                            Patient patient = PatientDAO.GetSingle(dc, patientID, false);

                            foreach (var patientCC in ccs)
                            {
                                PatientChiefComplaint dbCC = this.SaveOrUpdate(dc, patient, patientCC, patientCC.PatientChiefComplaintHPIs, patientCC.PatientChiefComplaintReviews, hpis, dbCCHPIs, deletingCalculatedReviews);
                                dbCCs.Add(dbCC);
                            }

                            // This runs after every complaint has been mapped and submitted, so
                            // the listed reviews are removed in the same final submit.
                            if (deletingReviews != null)
                            {
                                deletingReviews();
                            }

                            dc.SubmitChanges();
                        }
                );

            return dbCCs;
        }

        private PatientChiefComplaint SaveOrUpdate(IDataContextWrapper dc, Patient patient, PatientChiefComplaint sourcePatientCC,
            IList<PatientChiefComplaintHPI> ccHPIs, IList<PatientChiefComplaintReview> reviews, List<HPI> hpis, List<PatientChiefComplaintHPI> dbCCHPIs, bool deletingCalculatedReviews)
        {
            PatientChiefComplaint dbPatientCC = this.GetMappedDBPatientCC(dc, sourcePatientCC, patient);

            // Points the context's audit root at this complaint before its changes are submitted.
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(dbPatientCC);

            // Keyed by the caller's HPI object so that, after the submit, generated IDs can be
            // written back. The same source object appearing twice in the list makes
            // Dictionary.Add throw ArgumentException.
            Dictionary<PatientChiefComplaintHPI, PatientChiefComplaintHPI> newCCHpis = new Dictionary<PatientChiefComplaintHPI, PatientChiefComplaintHPI>();

            try
            {
                // Stored HPI entries absent from the incoming list, as judged by the entities'
                // equality, are detached from the complaint.
                List<PatientChiefComplaintHPI> removeCCHpis = dbPatientCC.PatientChiefComplaintHPIs.Except(ccHPIs).ToList();
                for (int i = 0; i < removeCCHpis.Count; i++)
                {
                    dbPatientCC.PatientChiefComplaintHPIs.Remove(removeCCHpis[i]);
                }

                for (int i = 0; i < ccHPIs.Count; i++)
                {
                    var sourceCCHPI = ccHPIs[i];

                    var newCCHpi = this.GetMappedDBPatientCCHPI(sourceCCHPI, hpis, dbCCHPIs);
                    newCCHpi.PatientChiefComplaint = dbPatientCC;

                    newCCHpis.Add(sourceCCHPI, newCCHpi);
                }

                // Example: stored reviews 5, 7 and 9 with incoming reviews 7 and 0 give deletions
                // 5 and 9. Review 0 is inserted below as new.
                if (deletingCalculatedReviews)
                {
                    List<int> deletedReviewIDs = dbPatientCC.PatientChiefComplaintReviews.Select(x => x.ID).Except(reviews.Select(x => x.ID)).ToList();
                    for (int i = 0; i < deletedReviewIDs.Count; i++)
                    {
                        var review = dbPatientCC.PatientChiefComplaintReviews.FirstOrDefault(x => x.ID == deletedReviewIDs[i]);
                        if (review != null)
                        {
                            dbPatientCC.PatientChiefComplaintReviews.Remove(review);
                        }
                    }
                }

                // Each incoming review is loaded or created, filled from the source, and attached
                // to this complaint.
                for (int i = 0; i < reviews.Count; i++)
                {
                    this.GetMappedDBPatientReview(dc, reviews[i]).PatientChiefComplaint = dbPatientCC;
                }

                // Each complaint is submitted on its own, which gives inserted rows their IDs
                // before the write-back loop below.
                dc.SubmitChanges();
            }
            catch (ChangeConflictException)
            {
                // On a concurrency conflict, the values in memory win over the database values,
                // and the resubmit stops at the first remaining conflict.
                dc.ChangeConflicts.ResolveAll(RefreshMode.KeepCurrentValues);
                dc.SubmitChanges(ConflictMode.FailOnFirstConflict);
            }

            foreach (var s in newCCHpis)
            {
                // Example: a source HPI with ID 0 whose inserted row received ID 42 now carries
                // 42. Existing IDs are left alone.
                if (s.Key.ID <= 0)
                {
                    s.Key.ID = s.Value.ID;
                }
            }

            return dbPatientCC;
        }

        private PatientChiefComplaint GetMappedDBPatientCC(IDataContextWrapper dc, PatientChiefComplaint sourceCC, Patient patient)
        {
            // An ID of zero or less means a new complaint. Otherwise the stored row is loaded
            // through the same context.
            bool isInsert = sourceCC.ID <= 0;

            PatientChiefComplaint dbCC = null;

            if (isInsert)
            {
                dbCC = new PatientChiefComplaint();
            }
            else
            {
                dbCC = PatientChiefComplaintDAO.GetSingle(dc, sourceCC.ID);
            }

            dbCC.Patient = patient;

            // The source's Map writes into the stored entity with the context available, after the
            // patient link is set.
            sourceCC.Map(dbCC, dc);

            return dbCC;
        }

        private PatientChiefComplaintReview GetMappedDBPatientReview(IDataContextWrapper dc, PatientChiefComplaintReview review)
        {
            bool isInsert = review.ID <= 0;

            PatientChiefComplaintReview dbPatientCCReview = null;

            if (isInsert)
            {
                dbPatientCCReview = new PatientChiefComplaintReview();
            }
            else
            {
                dbPatientCCReview = PatientChiefComplaintReviewDAO.GetSingle(dc, review.ID);
            }

            review.Map(dbPatientCCReview, dc);

            return dbPatientCCReview;
        }

        /// <summary>
        /// Existing entries are taken from the preloaded list rather than queried again. The
        /// matching HPI definition is picked by HPIID from the preloaded HPI list.
        /// </summary>
        private PatientChiefComplaintHPI GetMappedDBPatientCCHPI(PatientChiefComplaintHPI sourceCCHPI, IList<HPI> hpis, IList<PatientChiefComplaintHPI> dbCCHPIs)
        {
            bool isInsert = sourceCCHPI.ID <= 0;

            PatientChiefComplaintHPI newCCHpi = null;

            if (isInsert)
            {
                newCCHpi = new PatientChiefComplaintHPI();
            }
            else
            {
                newCCHpi = dbCCHPIs.FirstOrDefault(x => x.ID == sourceCCHPI.ID);
            }

            sourceCCHPI.Map(newCCHpi, hpis.FirstOrDefault(x => x.ID == sourceCCHPI.HPIID));

            return newCCHpi;
        }

        public static PatientChiefComplaint GetSingle(IDataContextWrapper dc, int id) { return PatientChiefComplaintDAO.GetSingle(dc, id); }

        public static IList<PatientChiefComplaint> GetList(IDataContextWrapper dc, int patientID, bool isDeleted = false) 
        { 
            return PatientChiefComplaintDAO.GetList(dc, new int[] { patientID }, isDeleted); 
        }

        /// <summary>
        /// Duplicate patient IDs are removed before the query. A null array is passed through as
        /// null.
        /// </summary>
        public static List<IDName> GetCCIDNames(int[] patientID, bool isDeleted = false)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(false);

            return PatientChiefComplaintDAO.GetCCIDNames(dc, patientID?.Distinct().ToArray(), isDeleted);
        }

        /// <summary>
        /// Delegates to the base class's typed delete, passing the reason and the isWrong flag
        /// unchanged.
        /// </summary>
        public void Delete(int ccID, string deleteReason, bool isWrong)
        {
            base.Delete<PatientChiefComplaint>(ccID, deleteReason, isWrong);
        }

        /// <summary>
        /// rowID is an offset into the complaints ordered newest first, so 0 gives the latest. An
        /// offset past the end returns null.
        /// </summary>
        public static PatientChiefComplaint GetEntity(Patient patient, int rowID)
        {
            return patient.PatientChiefComplaints.OrderByDescending(v => v.ComplaintDate).Skip(rowID).FirstOrDefault();
        }

        /// <summary>
        /// Shared instance for callers of the non-static members.
        /// </summary>
        public static readonly PatientChiefComplaintMgr Instance = new PatientChiefComplaintMgr();
    }
}
