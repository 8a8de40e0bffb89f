/*
 * Writes a parsed patient note into the patient record by walking the note's syntax tree, after a
 * verification visitor has checked it. Save runs verification first, then visits the tree:
 * assignments to demographic fields change the in-memory Patient, and each "new" node (problem,
 * medication, lab, vital, allergy, care plan and others) has its entity fetched from the verifier,
 * saved through that entity's manager and its database ID written back to the node as NewID. When
 * not in preview, Save then persists the Patient changes. The verifier, data context, patient ID
 * and the user's role IDs are shared by every visit method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    /// <summary>
    /// Most New* overrides follow one pattern: in preview they only recurse; otherwise they fetch
    /// the entity built by the verifier, save it, set context.NewID from the saved entity, and then
    /// descend into the children, so a node's NewID is already set when its children are visited.
    /// </summary>
    public class WriteDatabaseVisitor : BaseVisitor<object>
    {
        /// <summary>
        /// Supplies the parse tree, the entities built for each context, the document ranges and
        /// the errors; this visitor creates none of these itself.
        /// </summary>
        private readonly WriteDatabaseVerificationVisitor _verify;
        /// <summary>
        /// The current user's role IDs, read once in the constructor and passed to the managers
        /// that take a role list (vitals, allergies, immunizations, clinical assessments).
        /// </summary>
        private readonly List<int> _userGroupIDs = new List<int>();

        /// <summary>
        /// The verifier and data context are wrapped into the VisitorData given to the base class,
        /// together with the patient ID. Pass the data context explicitly when the caller needs
        /// these writes to share its context.
        /// </summary>
        internal WriteDatabaseVisitor(WriteDatabaseVerificationVisitor verificationVisitor, IDataContextWrapper dc, bool testing = false)
            : base(new VisitorData(verificationVisitor, dc), verificationVisitor.Patient.ID)
        {
            _verify = verificationVisitor;
            // Reads the roles through the base class's Dc, which holds the wrapper passed in
            // above.
            _userGroupIDs = UserGroupMgr.GetUserRoles(Dc, App.UserGID);
        }

        /// <summary>
        /// Creates its own data context wrapper, so writes from this instance are not shared with
        /// any context the caller holds.
        /// </summary>
        public WriteDatabaseVisitor(WriteDatabaseVerificationVisitor verificationVisitor, bool testing = false)
            : this(verificationVisitor, CreateDataContextWrapper(), testing)
        {
        }

        /// <summary>
        /// Set after a completed Save. Outside preview it stops the tree from being written a
        /// second time.
        /// </summary>
        private bool _visited;

        public DocumentErrorVisitor ErrorVisitor => _verify.ErrorVisitor;
        public DocumentErrorData DocumentData => _verify.ErrorVisitor.DocumentData;

        /// <summary>
        /// Returns the verifier's errors. Outside preview, nothing is written when there are errors
        /// or when Save has already run, and the same error list is still returned. In preview the
        /// tree is visited even when errors exist.
        /// </summary>
        public IReadOnlyList<NoteErrorInfo> Save()
        {
            // Verify runs on every call, so the returned list reflects the current document even
            // when the write step is skipped.
            var errors = _verify.Verify();
            if (!IsPreview)
            {
                if (_visited || errors.Count > 0)
                {
                    return errors;
                }
            }
            // this may push information to the datacontext, if so this method must be used
            Visit(_verify.Tree);

            // write and clear patients changes that may have happened (for instance race and ethnicity text)
            if (!IsPreview)
            {
                // Demographic assignments only changed the Patient object during the visit. This
                // call persists them, and it reads the user's roles again instead of using
                // _userGroupIDs.
                PatientMgr.Instance.Update(Dc, Patient, UserGroupMgr.GetUserRoles(Dc, App.UserGID));
            }

            // Also set in preview. Because the guard above only applies outside preview, a preview
            // Save can be repeated.
            _visited = true;
            return errors;
        }

        public override object VisitAssignment([NotNull] NoteExpressionParser.AssignmentContext context)
        {
            // Finds the document range for this assignment token. Assignments with no range, an
            // unresolved field name or a non-demographic field are passed on unchanged.
            var range = ErrorVisitor.DocumentData.GetAssignFieldRange(context.ASSIGNMENT());
            if (range != null)
            {
                if (range.Field.ResolveResult.HasValidFieldName)
                {
                    // This runs in preview too, so a preview can change the in-memory Patient.
                    // Only Save writes it to the database, and only outside preview.
                    if (range.Field.FieldID.Group == FieldGroupID.Demographic)
                    {
                        // saving occurs again on save, so don't attach to database yet
                        (range.Field.Command as IWritePropertyCommand)?
                            .WriteEntityProperty(Patient, Patient, range.Field.GetEntityValueString().ToRaw());
                    }
                }
            }
            // Recursion continues for every assignment, including those that wrote nothing.
            return base.VisitAssignment(context);
        }

        public override object VisitNewCustomTab(NoteExpressionParser.NewCustomTabContext context)
        {
            return base.VisitNewCustomTab(context);
        }

        public override object VisitNewProblem(NoteExpressionParser.NewProblemContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewProblem(context);
            }

            // A null entity means the verifier built nothing for this node. The children are still
            // visited and NewID is left as it was.
            var entity = _verify.GetEntity<PatientProblem>(context);
            if(entity == null)
            {
                return base.VisitNewProblem(context);
            }

            // Maps the verifier's entity onto the problem record for this patient. The ID of the
            // mapped object, not of the verifier's entity, becomes NewID.
            var mappedPatientProblem = PatientProblemMgr.Instance.GetMappedDBPatientProblem(_dc, entity, _patientID);

            // WriteProblems saves changes to the problems so don't save to the database yet
            PatientProblemMgr.Instance.SaveOrUpdate(_dc, _patientID, mappedPatientProblem);

            // This ID is read after SaveOrUpdate, so it is whatever the mapped object holds once
            // that call returns.
            context.NewID = mappedPatientProblem.ID;

            return base.VisitNewProblem(context);
        }

        public override object VisitNewMedication(NoteExpressionParser.NewMedicationContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewMedication(context);
            }
            var entity = _verify.GetEntity<PatientMedication>(context);
            if (entity == null)
            {
                return base.VisitNewMedication(context);
            }

            // Same map-then-save pattern as problems. The null argument and the freshly read role
            // list are passed through unchanged.
            var mappedMed = PatientMedicationMgr.Instance.GetMappedDBPatientMedication(_dc, entity, _patientID);
            // WriteMedications saves changes to the medications so don't save to the database yet
            PatientMedicationMgr.Instance.SaveOrUpdate(_dc, _patientID, mappedMed, null, UserGroupMgr.GetUserRoles(_dc, App.UserGID));

            context.NewID = mappedMed.ID;

            return base.VisitNewMedication(context);
        }

        public override object VisitNewLab(NoteExpressionParser.NewLabContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewLab(context);
            }
            var entity = _verify.GetEntity<PatientLabResult>(context);
            if (entity == null)
            {
                return base.VisitNewLab(context);
            }

            // Lab results are saved directly, without a mapping step. NewID comes from the object
            // that SaveOrUpdate returns.
            var result = PatientLabResultMgr.SaveOrUpdate(_dc, _patientID, entity, UserGroupMgr.GetUserRoles(_dc, App.UserGID));
            context.NewID = result.ID;

            return base.VisitNewLab(context);
        }
        public override object VisitNewTextLab(NoteExpressionParser.NewTextLabContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewTextLab(context);
            }
            var entity = _verify.GetEntity<PatientTextLabResult>(context);
            if (entity == null)
            {
                return base.VisitNewTextLab(context);
            }

            // Text labs use static manager methods for mapping and saving, unlike the singleton
            // Instance managers used elsewhere.
            var mapped = PatientTextLabResultMgr.GetMappedDBPatientTextLab(_dc, entity, _patientID);
            PatientTextLabResultMgr.SaveOrUpdate(_dc, mapped);

            context.NewID = mapped.ID;

            return base.VisitNewTextLab(context);
        }

        public override object VisitNewOrder(NoteExpressionParser.NewOrderContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewOrder(context);
            }
            var entity = _verify.GetEntity<PatientOrder>(context);
            if (entity == null)
            {
                return base.VisitNewOrder(context);
            }

            // Orders are saved in batches, so one order is wrapped with empty custom-field lists
            // and sent as a one-element list, along with an empty second list.
            var data = new PatientOrderData(entity, new List<CustomFieldData>(), new List<PatientOrderCustomField>());
            var savedResults = PatientOrderMgr.Instance.SaveOrUpdate(_dc, _patientID, new List<PatientOrderData> { data }, new List<PatientOrder>());
            // Takes the first saved result, which relies on SaveOrUpdate returning at least one
            // entry for the one order passed in.
            context.NewID = savedResults[0].PatientOrder.ID;

            return base.VisitNewOrder(context);
        }
        
        public override object VisitNewCC(NoteExpressionParser.NewCCContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewCC(context);
            }
            // A chief complaint can come from the node itself or be referenced from its HPI and
            // review entities. All of them are collected so the complaint is saved even when only
            // the child entities exist.
            var cc = _verify.GetEntity<PatientChiefComplaint>(context);
            var hpis = _verify.GetEntities<PatientChiefComplaintHPI>(context);
            var reviews = _verify.GetEntities<PatientChiefComplaintReview>(context);

            var ccList = new List<PatientChiefComplaint>();
            ccList.Add(cc);
            ccList.AddRange(hpis.Select(x => x.PatientChiefComplaint));
            ccList.AddRange(reviews.Select(x => x.PatientChiefComplaint));

            // Removes nulls and duplicates, using the type's default equality. For example, if cc
            // is null and two HPIs point to the same complaint object, the list shrinks to one
            // entry. If it ends up empty, nothing is saved and NewID is left as it was.
            ccList = ccList.Where(x => x != null).Distinct().ToList();
            if (ccList.Count == 0)
            {
                return base.VisitNewCC(context);
            }

            var savedCCs = PatientChiefComplaintMgr.Instance.SaveOrUpdate(_dc, _patientID, ccList);
            // NewID is the first saved complaint. When cc is not null it was added first, so this
            // is normally the node's own complaint, assuming SaveOrUpdate keeps the input order.
            context.NewID = savedCCs[0].ID;

            return base.VisitNewCC(context);
        }

        public override object VisitScope(NoteExpressionParser.ScopeContext context)
        {
            return base.VisitScope(context);
        }

        public override object VisitNewVital(NoteExpressionParser.NewVitalContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewVital(context);
            }
            var entity = _verify.GetEntity<PatientVital>(context);
            if (entity == null)
            {
                return base.VisitNewVital(context);
            }

            var mapped = PatientVitalMgr.Instance.GetMappedDBPatientVital(_dc, entity, _patientID);
            // Uses the role IDs read in the constructor rather than reading them again.
            PatientVitalMgr.Instance.SaveOrUpdate(_dc, _patientID, mapped, _userGroupIDs);

            context.NewID = mapped.ID;

            return base.VisitNewVital(context);
        }

        public override object VisitNewAllergy(NoteExpressionParser.NewAllergyContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewAllergy(context);
            }
            var entity = _verify.GetEntity<PatientAllergy>(context);
            if (entity == null)
            {
                return base.VisitNewAllergy(context);
            }

            var mapped = PatientAllergyMgr.Instance.GetMappedDBPatientAllergy(_dc, entity, _patientID);
            PatientAllergyMgr.Instance.SaveOrUpdate(_dc, _patientID, mapped, _userGroupIDs);

            context.NewID = mapped.ID;

            return base.VisitNewAllergy(context);
        }

        public override object VisitNewSocialHistory(NoteExpressionParser.NewSocialHistoryContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewSocialHistory(context);
            }
            var entity = _verify.GetEntity<PatientSocialHistory>(context);
            if (entity == null)
            {
                return base.VisitNewSocialHistory(context);
            }

            // Social history, smoking, drug use, diet, exercise and alcohol use all go through
            // PatientSocialHistoryMgr.SaveOrUpdate, with the overload chosen by entity type. NewID
            // comes from the returned object.
            var result = PatientSocialHistoryMgr.Instance.SaveOrUpdate(_dc, _patientID, entity);
            context.NewID = result.ID;

            return base.VisitNewSocialHistory(context);
        }

        public override object VisitNewSmoking(NoteExpressionParser.NewSmokingContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewSmoking(context);
            }
            var entity = _verify.GetEntity<PatientSmoking>(context);
            if (entity == null)
            {
                return base.VisitNewSmoking(context);
            }

            var result = PatientSocialHistoryMgr.Instance.SaveOrUpdate(_dc, _patientID, entity);
            context.NewID = result.ID;
            return base.VisitNewSmoking(context);
        }

        public override object VisitNewDrugUse(NoteExpressionParser.NewDrugUseContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewDrugUse(context);
            }
            var entity = _verify.GetEntity<PatientDrugUse>(context);
            if (entity == null)
            {
                return base.VisitNewDrugUse(context);
            }

            var result = PatientSocialHistoryMgr.Instance.SaveOrUpdate(_dc, _patientID, entity);
            context.NewID = result.ID;

            return base.VisitNewDrugUse(context);
        }

        public override object VisitNewDiet(NoteExpressionParser.NewDietContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewDiet(context);
            }
            var entity = _verify.GetEntity<PatientDiet>(context);
            if (entity == null)
            {
                return base.VisitNewDiet(context);
            }

            var result = PatientSocialHistoryMgr.Instance.SaveOrUpdate(_dc, _patientID, entity);
            context.NewID = result.ID;

            return base.VisitNewDiet(context);
        }

        public override object VisitNewExercise(NoteExpressionParser.NewExerciseContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewExercise(context);
            }
            var entity = _verify.GetEntity<PatientExercise>(context);
            if (entity == null)
            {
                return base.VisitNewExercise(context);
            }

            var result = PatientSocialHistoryMgr.Instance.SaveOrUpdate(_dc, _patientID, entity);
            context.NewID = result.ID;

            return base.VisitNewExercise(context);
        }

        public override object VisitNewAlcoholUse(NoteExpressionParser.NewAlcoholUseContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewAlcoholUse(context);
            }
            var entity = _verify.GetEntity<PatientDrinking>(context);
            if (entity == null)
            {
                return base.VisitNewAlcoholUse(context);
            }

            var result = PatientSocialHistoryMgr.Instance.SaveOrUpdate(_dc, _patientID, entity);
            context.NewID = result.ID;

            return base.VisitNewAlcoholUse(context);
        }

        public override object VisitNewPastIllness(NoteExpressionParser.NewPastIllnessContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewPastIllness(context);
            }
            var entity = _verify.GetEntity<PatientPastIllness>(context);
            if (entity == null)
            {
                return base.VisitNewPastIllness(context);
            }

            // Past illnesses and past surgeries are both saved by PatientPastMedicationHXMgr.
            var mapped = PatientPastMedicationHXMgr.Instance.SaveOrUpdate(_dc, _patientID, entity, null);
            context.NewID = mapped.ID;

            return base.VisitNewPastIllness(context);
        }

        public override object VisitNewPastSurgery(NoteExpressionParser.NewPastSurgeryContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewPastSurgery(context);
            }

            // From here on, saves go through SaveEntityCore. Unlike the direct methods above, it
            // also requires the verifier to have a document range for the context.
            SaveEntityCore<PatientPastSurgery, NoteExpressionParser.NewPastSurgeryContext>(context,
                patientPastSurgery => PatientPastMedicationHXMgr.Instance.SaveOrUpdate(_dc, _patientID, patientPastSurgery, null));
            return base.VisitNewPastSurgery(context);
        }

        public override object VisitNewImmunization(NoteExpressionParser.NewImmunizationContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewImmunization(context);
            }

            SaveEntityCore<PatientImmunization, NoteExpressionParser.NewImmunizationContext>(context, pi =>
            {
                // The manager saves the mapped object, and the lambda returns that same object so
                // SaveEntityCore can take its ID.
                var mapped = PatientImmunizationMgr.Instance.GetMappedDBPatientImmunization(_dc, pi, _patientID);

                PatientImmunizationMgr.Instance.SaveOrUpdate(_dc, _patientID, mapped, null, _userGroupIDs);

                return mapped;
            });

            return base.VisitNewImmunization(context);
        }

        public override object VisitNewFamilyHistory(NoteExpressionParser.NewFamilyHistoryContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewFamilyHistory(context);
            }
            SaveEntityCore<PatientFamilyMember, NoteExpressionParser.NewFamilyHistoryContext>(context, fm =>
            {
                // The family member is saved against the Patient entity rather than the patient
                // ID, and the lambda returns the same instance, so NewID is read from it after the
                // save.
                PatientFamilyMemberMgr.Instance.SaveOrUpdateFamilyMember(_dc, Patient, fm);
                return fm;
            });
            return base.VisitNewFamilyHistory(context);
        }

        public override object VisitNewCarePlanInstruction(NoteExpressionParser.NewCarePlanInstructionContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewCarePlanInstruction(context);
            }
            SaveEntityCore<PatientCarePlanInstruction, NoteExpressionParser.NewCarePlanInstructionContext>(context, instruction =>
            {
                return PatientCarePlanInstructionMgr.SaveOrUpdate(_dc, instruction, Patient.ID);
            });
            // Calls VisitChildren directly instead of base.VisitNewCarePlanInstruction, so
            // whatever the base override does is skipped on this write pass. The same applies to
            // the amendment, care plan, encounter and assessment nodes below.
            return VisitChildren(context);
        }

        public override object VisitNewAmendment(NoteExpressionParser.NewAmendmentContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewAmendment(context);
            }
            SaveEntityCore<PatientAmendment, NoteExpressionParser.NewAmendmentContext>(context, amendment =>
            {
                var mapped = PatientAmendmentMgr.Instance.GetMappedDBPatientAmendment(_dc, amendment, _patientID);
                PatientAmendmentMgr.Instance.SaveOrUpdate(_dc, Patient.ID, mapped);
                return mapped;
            });
            return VisitChildren(context);
        }

        public override object VisitNewCarePlanProvider(NoteExpressionParser.NewCarePlanProviderContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewCarePlanProvider(context);
            }
            SaveEntityCore<PatientCarePlanProvider, NoteExpressionParser.NewCarePlanProviderContext>(context, carePlanProvider =>
            {
                return PatientCarePlanProviderMgr.SaveOrUpdate(_dc, carePlanProvider, _patientID);
            });
            return VisitChildren(context);
        }

        public override object VisitNewCarePlanReferral(NoteExpressionParser.NewCarePlanReferralContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewCarePlanReferral(context);
            }
            SaveEntityCore<PatientCarePlanReferral, NoteExpressionParser.NewCarePlanReferralContext>(context, carePlanReferral =>
            {
                return PatientCarePlanReferralMgr.SaveOrUpdate(_dc, carePlanReferral, _patientID);
            });
            return VisitChildren(context);
        }

        public override object VisitNewCarePlan(NoteExpressionParser.NewCarePlanContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewCarePlan(context);
            }
            SaveEntityCore<PatientCarePlan, NoteExpressionParser.NewCarePlanContext>(context, carePlan =>
            {
                return PatientCarePlanMgr.SaveOrUpdate(_dc, carePlan, _patientID);
            });

            return VisitChildren(context);
        }

        public override object VisitNewClinicalEncounter(NoteExpressionParser.NewClinicalEncounterContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewClinicalEncounter(context);
            }
            SaveEntityCore<PatientClinicalEncounter, NoteExpressionParser.NewClinicalEncounterContext>(context, entity =>
            {
                // GetMappedOrCreate returns an existing record for this patient or a new one.
                // Whatever the save returns then supplies NewID.
                var mapped = PatientClinicalEncounterMgr.Instance.GetMappedOrCreate(_dc, entity, _patientID);
                return PatientClinicalEncounterMgr.Instance.SaveOrUpdate(_dc, mapped, _patientID);
            });
            return VisitChildren(context);
        }
        public override object VisitNewClinicalAssessment(NoteExpressionParser.NewClinicalAssessmentContext context)
        {
            if (IsPreview)
            {
                return base.VisitNewClinicalAssessment(context);
            }
            SaveEntityCore<PatientClinicalAssessment, NoteExpressionParser.NewClinicalAssessmentContext>(context, entity =>
            {
                var mapped = PatientClinicalAssessmentMgr.Instance.GetMappedOrCreate(_dc, entity, _patientID);
                // The false and null arguments are passed through as given. The mapped object is
                // returned, not the save result, so NewID is its ID once the save has run.
                PatientClinicalAssessmentMgr.Instance.SaveOrUpdate(_dc, mapped, _patientID, false, _userGroupIDs, null);
                return mapped;
            });
            return VisitChildren(context);
        }
        /// <summary>
        /// Shared save step: it does nothing unless the verifier has a document range for the
        /// context and an entity for it. Otherwise it calls the given save function and copies the
        /// ID of the returned entity into context.NewID. The function must return the entity whose
        /// ID the node should carry.
        /// </summary>
        private void SaveEntityCore<TEntity, TContext>(TContext context, Func<TEntity, TEntity> saveEntity)
            where TEntity : class, IIDEntity, IEntity
            where TContext : ParserRuleContext, IScopeRuleContext
        {
            if (_verify.GetContextDocumentRange(context) != null)
            {
                var entity = _verify.GetEntity<TEntity>(context);
                if (entity != null)
                {
                    var savedEntity = saveEntity(entity);
                    context.NewID = savedEntity.ID;
                }
            }
        }

        /// <summary>
        /// Review-of-systems, condition and HPI nodes save nothing on their own. HPI entities are
        /// saved through VisitNewCC, and these overrides only continue the traversal.
        /// </summary>
        public override object VisitNewOtherROS(NoteExpressionParser.NewOtherROSContext context)
        {
            return VisitChildren(context);
        }

        public override object VisitNewPositiveROS(NoteExpressionParser.NewPositiveROSContext context)
        {
            return VisitChildren(context);
        }

        public override object VisitNewCondition(NoteExpressionParser.NewConditionContext context)
        {
            return VisitChildren(context);
        }

        public override object VisitNewNegativeROS(NoteExpressionParser.NewNegativeROSContext context)
        {
            return VisitChildren(context);
        }

        public override object VisitNewHPI(NoteExpressionParser.NewHPIContext context)
        {
            return VisitChildren(context);
        }
        private static IDataContextWrapper CreateDataContextWrapper()
        {
            // Resolves the factory from L and passes true to Create, exactly as written. Only the
            // parameterless-context constructor uses this.
            return L.Get<IDataContextWrapperFactory>().Create(true);
        }
    }
}
