/*
 * Requests patient review statuses from DrFirst and stores each returned allergy, medication and
 * problem review as a PatientReviews row. GenerateRequestXml builds the UpdateReview request.
 * HandleResponseEntities does all the saving: it resolves each returned patient and walks the
 * three review lists through HandleRequestReview, HandleReviews and HandleReview. It then
 * publishes one ReviewUpdatedByDrFirstEvent per patient with the review types touched, so the
 * per-entity and after-update hooks have nothing left to do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    public class ReviewUpdator : BaseEntityUpdator<UpdateReviewRCExtResponse, UpdateReviewResponse, DrFirstRequestReview>
    {
        private readonly int _patientID;

        public ReviewUpdator(bool showHMAlert) : base(showHMAlert)
        {
        }

        public override DrFirstEntityType EntityType
        {
            get { return DrFirstEntityType.Review; }
        }

        protected override DrFirstRequestCommand RequestCommand
        {
            get { return DrFirstRequestCommand.UpdateReview; }
        }

        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            // If the factory's request is not an UpdateReviewRequest, the Update step is skipped
            // and the request is serialized as built.
            var rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
            (rcExtRequest.Request as UpdateReviewRequest)?.Update(dc, _patientID, EntityType);
            return rcExtRequest.Serialize(dc);
        }

        protected override IList<RcopiaEntityID> HandleResponseEntities(UpdateReviewRCExtResponse rcExtResponse, string connectionString)
        {
            IList<RcopiaEntityID> handledIDs = new List<RcopiaEntityID>();

            // Opens its own data context from the connection string, since no context is passed
            // in.
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                foreach (DrFirstRequestReview drFirstRequestReview in rcExtResponse.Response.PatientReviewStatusList)
                {
                    Patient patient = drFirstRequestReview?.Patient?.GetPatient(dc);

                    // A status whose patient cannot be resolved is skipped, and no entry is added
                    // to the returned IDs for it.
                    if (patient != null)
                    {
                        List<ReviewType> reviewTypes = new List<ReviewType>();

                        HandleRequestReview(dc, drFirstRequestReview, patient.ID, reviewTypes);

                        // A missing Rcopia ID is recorded as 0.
                        handledIDs.Add(new RcopiaEntityID(drFirstRequestReview.RcopiaID_X.GetValueOrDefault(),
                            drFirstRequestReview.ExternalID_X, true));

                        // Only patients with at least one dated review raise an event, and the
                        // event lists each type once.
                        if (reviewTypes.Count > 0)
                        {
                            DrFirstEventBus.Instance.Publish(new ReviewUpdatedByDrFirstEvent(reviewTypes, patient.ID.Yield()));
                        }
                    }
                }
            }

            return handledIDs;
        }

        private void HandleRequestReview(IDataContextWrapper dc, DrFirstRequestReview drFirstRequestReview, int patientID,
            List<ReviewType> reviewTypes)
        {
            // A null status section is skipped through the null-conditional. Sections are
            // processed in a fixed order: allergies, medication, problems.
            HandleReviews(dc, drFirstRequestReview.AllergyReviewStatus?.ReviewList, reviewTypes, patientID,
                ReviewType.Allergies);

            HandleReviews(dc, drFirstRequestReview.MedicationReviewStatus?.ReviewList, reviewTypes, patientID,
                ReviewType.Medication);

            HandleReviews(dc, drFirstRequestReview.ProblemReviewStatus?.ReviewList, reviewTypes, patientID,
                ReviewType.Problems);
        }

        private void HandleReviews(IDataContextWrapper dc, List<DrFirstReview> drFirstReviews, List<ReviewType> reviewTypes,
            int patientID, ReviewType type)
        {
            if (drFirstReviews != null)
            {
                // Reviews without a date are dropped here, which is what lets HandleReview read
                // ReviewDate_X.Value.
                foreach (DrFirstReview review in
                    drFirstReviews.Where(x => x.ReviewDate_X.HasValue))
                {
                    HandleReview(dc, reviewTypes, review, patientID, type);
                }
            }
        }

        private void HandleReview(IDataContextWrapper dc, List<ReviewType> reviewTypes, DrFirstReview review,
            int patientID, ReviewType type)
        {
            // reviewTypes is shared by the three sections of one patient, so a type is listed once
            // however many reviews it has.
            if (!reviewTypes.Contains(type))
            {
                reviewTypes.Add(type);
            }

            PatientReviews rowPatientReview = new PatientReviews
            {
                DateReviewed = review.ReviewDate_X.Value,
                ReviewType = type.ToString()
            };

            // The reviewer's name is stored only when both first and last names are non-blank,
            // with no middle name. Otherwise ModifiedBy is left unset.
            if (!string.IsNullOrWhiteSpace(review.Reviewer?.FirstName) && !string.IsNullOrWhiteSpace(review.Reviewer?.LastName))
            {
                rowPatientReview.ModifiedBy = new PersonName(review.Reviewer.FirstName, (string)null,
                    review.Reviewer.LastName).ToString();
            }

            PatientReviewMgr.Instance.SaveOrUpdate(dc, patientID, rowPatientReview);
        }

        protected override bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs,
            DateTime? xmlLastUpdatedDate, DrFirstRequestReview drFirstEntity, out int patientID)
        {
            /**
             * When receipt the update review response, we save the review in the HandleResponseEntities method, 
             * So, we don't need to handle each entity, just break it and return true, every record will be create in the database.
             */
            patientID = 0;
            return true;
        }

        /// <summary>
        /// Notification already went out through the ReviewUpdatedByDrFirstEvent published in
        /// HandleResponseEntities.
        /// </summary>
        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs)
        {
            //Do nothing
        }
    }
}
