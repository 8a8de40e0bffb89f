/*
 * Maps each entity built from a note expression to the parser rule context it came from, and
 * afterwards links child entities to parent entities found in enclosing scopes. CreateReferences
 * runs three passes in a fixed order. Care plan goals, health concerns and treatments get the care
 * plan of their enclosing CarePlan scope. Family member conditions get the member of their
 * FamilyHistory scope. Chief complaint HPIs and reviews are attached to a complaint, with shared
 * lists making sure each HPI or review is attached only once. Entries that are not complaints but
 * own HPIs or reviews gain a new placeholder complaint.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using MelriRel.DataAccess;
using FieldIDs = MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    /// <summary>
    /// Keys are the parsed entities and values are the rule contexts that produced them, which the
    /// visitor uses to find related entities.
    /// </summary>
    public class EntityParseRuleContext : Dictionary<IIDEntity, ParserRuleContext>
    {
        /// <summary>
        /// The chief complaint pass runs last and is the only one that adds entries, so the first
        /// two passes never see its placeholder complaints.
        /// </summary>
        public void CreateReferences(WriteDatabaseVerificationVisitor verificationVisitor)
        {
            CreateCarePlanReference(verificationVisitor);
            CreateFamilyHistoryReference(verificationVisitor);
            CreateCCReference(verificationVisitor);
        }

        public void CreateCarePlanReference(WriteDatabaseVerificationVisitor verificationVisitor)
        {
            foreach (var entityKV in this)
            {
                var goal = entityKV.Key as PatientCarePlanGoal;
                if (goal != null)
                {
                    // The care plan is taken from the nearest enclosing CarePlan scope of this
                    // entity's rule, not from the entity itself.
                    var carePlanCtx = entityKV.Value.GetParentScopeContext(FieldIDs.FieldGroupID.CarePlan);
                    var carePlan = verificationVisitor.GetEntity<PatientCarePlan>(carePlanCtx);
                    // An existing care plan link is never overwritten, and the patient is set only
                    // when the care plan is set here.
                    if (goal.PatientCarePlan == null && carePlan != null)
                    {
                        goal.PatientCarePlan = carePlan;
                        goal.Patient = verificationVisitor.Patient;
                    }
                }
                else
                {
                    // Health concerns follow the same rule as goals: link only if unlinked and a
                    // care plan was found.
                    var healthConcern = entityKV.Key as PatientCarePlanHealthConcern;
                    if (healthConcern != null)
                    {
                        var carePlanCtx = entityKV.Value.GetParentScopeContext(FieldIDs.FieldGroupID.CarePlan);
                        var carePlan = verificationVisitor.GetEntity<PatientCarePlan>(carePlanCtx);
                        if (healthConcern.PatientCarePlan == null && carePlan != null)
                        {
                            healthConcern.PatientCarePlan = carePlan;
                            healthConcern.Patient = verificationVisitor.Patient;
                        }
                    }
                    else
                    {
                        // Treatments are the last care plan child type handled; any other entity
                        // type is left untouched by this pass.
                        var treatment = entityKV.Key as PatientCarePlanTreatment;
                        if (treatment != null)
                        {
                            var carePlanCtx = entityKV.Value.GetParentScopeContext(FieldIDs.FieldGroupID.CarePlan);
                            var carePlan = verificationVisitor.GetEntity<PatientCarePlan>(carePlanCtx);
                            if (treatment.PatientCarePlan == null && carePlan != null)
                            {
                                treatment.PatientCarePlan = carePlan;
                                treatment.Patient = verificationVisitor.Patient;
                            }
                        }
                    }
                }
            }
        }

        public void CreateFamilyHistoryReference(WriteDatabaseVerificationVisitor verificationVisitor)
        {
            foreach (var entityKV in this)
            {
                var memberCondition = entityKV.Key as PatientFamilyMemberCondition;
                if (memberCondition != null)
                {
                    var memberCtx = entityKV.Value.GetParentScopeContext(FieldIDs.FieldGroupID.FamilyHistory);
                    var member = verificationVisitor.GetEntity<PatientFamilyMember>(memberCtx);
                    // Unlike the care plan pass, a found member replaces any member already set on
                    // the condition.
                    if (member != null)
                    {
                        memberCondition.PatientFamilyMember = member;
                    }
                }
            }
        }

        public void CreateCCReference(WriteDatabaseVerificationVisitor verificationVisitor)
        {
            // Placeholders are collected here and added after the loop, because adding to this
            // dictionary while enumerating it would throw InvalidOperationException.
            var tempIIDList = new EntityParseRuleContext();
            // These lists live for the whole pass and are compared by reference, so an HPI or
            // review reachable from several entries keeps only the complaint of the first entry,
            // in enumeration order, that reaches it.
            IList<PatientChiefComplaintReview> refedReviews = new List<PatientChiefComplaintReview>();
            IList<PatientChiefComplaintHPI> refedHPIs = new List<PatientChiefComplaintHPI>();
            IList<PatientChiefComplaint> refedCCs = new List<PatientChiefComplaint>();

            foreach (var entityKV in this)
            {
                var entity = entityKV.Key;

                var cc = entity as PatientChiefComplaint;
                if (cc != null)
                {
                    // Identity check so a complaint is processed at most once even if it turns up
                    // again.
                    if (!refedCCs.Any(x => ReferenceEquals(x, cc)))
                    {
                        CreateCCReferenceCore(verificationVisitor, entityKV, cc, refedHPIs, refedReviews);
                        refedCCs.Add(cc);
                    }
                }
                else
                {
                    // A non-complaint entry gets a fresh complaint to hang any HPIs or reviews
                    // found under its context on.
                    var ccPlaceHolder = new PatientChiefComplaint();
                    CreateCCReferenceCore(verificationVisitor, entityKV, ccPlaceHolder, refedHPIs, refedReviews);
                    // The placeholder is kept only if its HPI or review collections are non-empty
                    // after linking; otherwise it is dropped.
                    if (ccPlaceHolder.PatientChiefComplaintHPIs.Count > 0 || ccPlaceHolder.PatientChiefComplaintReviews.Count > 0)
                    {
                        // The placeholder reuses the same rule context as the entry that produced
                        // it.
                        tempIIDList.Add(ccPlaceHolder, entityKV.Value);
                    }
                }
            }

            foreach (var item in tempIIDList)
            {
                Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Assigns complaint cc to each HPI from GetEntities and each review from GetNestedEntities
        /// for the entry's context, skipping any already recorded. Example: if contexts A and B
        /// both yield HPI h and A is handled first, h stays linked to A's complaint.
        /// </summary>
        private static void CreateCCReferenceCore(WriteDatabaseVerificationVisitor verificationVisitor, KeyValuePair<IIDEntity, ParserRuleContext> entityKV, PatientChiefComplaint cc, IList<PatientChiefComplaintHPI> refedHPIs, IList<PatientChiefComplaintReview> refedReviews)
        {
            using (var hpiListEnumnor = verificationVisitor.GetEntities<PatientChiefComplaintHPI>(entityKV.Value).GetEnumerator())
            {
                while (hpiListEnumnor.MoveNext())
                {
                    var hpi = hpiListEnumnor.Current;
                    // Recording the HPI after assignment prevents later entries from moving it to
                    // another complaint.
                    if (!refedHPIs.Any(x => ReferenceEquals(x, hpi)))
                    {
                        hpi.PatientChiefComplaint = cc;
                        refedHPIs.Add(hpi);
                    }
                }
            }

            using (var reviewListEnumnor = verificationVisitor.GetNestedEntities<PatientChiefComplaintReview>(entityKV.Value).GetEnumerator())
            {
                while (reviewListEnumnor.MoveNext())
                {
                    var review = reviewListEnumnor.Current;
                    // Reviews use their own shared list, so the HPI and review checks are
                    // independent.
                    if (!refedReviews.Any(x => ReferenceEquals(x, review)))
                    {
                        review.PatientChiefComplaint = cc;
                        refedReviews.Add(review);
                    }
                }
            }
        }
    }
}
