using System;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

using IParseTree = Antlr4.Runtime.Tree.IParseTree;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;

namespace MelriRel.BussinessManager.PatientNotes.Expression {
using System.CodeDom.Compiler;
using Antlr4.Runtime;
using IToken = Antlr4.Runtime.IToken;

[GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
[CLSCompliant(false)]
public class NoteExpressionParserBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, INoteExpressionParserVisitor<Result> {
	public virtual Result VisitCarePlanProviderAllTodayAuto([NotNull] NoteExpressionParser.CarePlanProviderAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertLab([NotNull] NoteExpressionParser.InsertLabContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context) { return VisitChildren(context); }

	public virtual Result VisitHistoricalImmunizationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalImmunizationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitHospitalizationAllTodayAuto([NotNull] NoteExpressionParser.HospitalizationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitProgram([NotNull] NoteExpressionParser.ProgramContext context) { return VisitChildren(context); }

	public virtual Result VisitFamilyCarePlanNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanNewAssignmentOrGetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context) { return VisitChildren(context); }

	public virtual Result VisitFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context) { return VisitChildren(context); }

	public virtual Result VisitProcedurePoblemAllTodayAuto([NotNull] NoteExpressionParser.ProcedurePoblemAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context) { return VisitChildren(context); }

	public virtual Result VisitHistoricalMedicationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalMedicationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context) { return VisitChildren(context); }

	public virtual Result VisitAlcoholUseAllTodayAuto([NotNull] NoteExpressionParser.AlcoholUseAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context) { return VisitChildren(context); }

	public virtual Result VisitNewProblem([NotNull] NoteExpressionParser.NewProblemContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context) { return VisitChildren(context); }

	public virtual Result VisitNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context) { return VisitChildren(context); }

	public virtual Result VisitNewGoal([NotNull] NoteExpressionParser.NewGoalContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context) { return VisitChildren(context); }

	public virtual Result VisitFamilyHistoryAllTodayAuto([NotNull] NoteExpressionParser.FamilyHistoryAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context) { return VisitChildren(context); }

	public virtual Result VisitFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitIf_statement([NotNull] NoteExpressionParser.If_statementContext context) { return VisitChildren(context); }

	public virtual Result VisitRisksProblemAllTodayAuto([NotNull] NoteExpressionParser.RisksProblemAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCC([NotNull] NoteExpressionParser.NewCCContext context) { return VisitChildren(context); }

	public virtual Result VisitNewDiet([NotNull] NoteExpressionParser.NewDietContext context) { return VisitChildren(context); }

	public virtual Result VisitActiveProblemAllTodayAuto([NotNull] NoteExpressionParser.ActiveProblemAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitFamilyCarePlanInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanInsertAssignmentOrGetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context) { return VisitChildren(context); }

	public virtual Result VisitTeleHealthAllTodayAuto([NotNull] NoteExpressionParser.TeleHealthAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context) { return VisitChildren(context); }

	public virtual Result VisitOrderAllTodayAuto([NotNull] NoteExpressionParser.OrderAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context) { return VisitChildren(context); }

	public virtual Result VisitTobaccoUseAllTodayAuto([NotNull] NoteExpressionParser.TobaccoUseAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context) { return VisitChildren(context); }

	public virtual Result VisitCurrentMedicationAllTodayAuto([NotNull] NoteExpressionParser.CurrentMedicationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context) { return VisitChildren(context); }

	public virtual Result VisitCarePlanReferralAllTodayAuto([NotNull] NoteExpressionParser.CarePlanReferralAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context) { return VisitChildren(context); }

	public virtual Result VisitNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context) { return VisitChildren(context); }

	public virtual Result VisitCarePlanAllTodayAuto([NotNull] NoteExpressionParser.CarePlanAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context) { return VisitChildren(context); }

	public virtual Result VisitExerciseAllTodayAuto([NotNull] NoteExpressionParser.ExerciseAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context) { return VisitChildren(context); }

	public virtual Result VisitOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context) { return VisitChildren(context); }

	public virtual Result VisitNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context) { return VisitChildren(context); }

	public virtual Result VisitMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context) { return VisitChildren(context); }

	public virtual Result VisitNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context) { return VisitChildren(context); }

	public virtual Result VisitNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context) { return VisitChildren(context); }

	public virtual Result VisitNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context) { return VisitChildren(context); }

	public virtual Result VisitCarePlanEducationAllTodayAuto([NotNull] NoteExpressionParser.CarePlanEducationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context) { return VisitChildren(context); }

	public virtual Result VisitNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context) { return VisitChildren(context); }

	public virtual Result VisitNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCC([NotNull] NoteExpressionParser.InsertCCContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCondition([NotNull] NoteExpressionParser.NewConditionContext context) { return VisitChildren(context); }

	public virtual Result VisitGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context) { return VisitChildren(context); }

	public virtual Result VisitTextLabAllTodayAuto([NotNull] NoteExpressionParser.TextLabAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitAllergyAllTodayAuto([NotNull] NoteExpressionParser.AllergyAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context) { return VisitChildren(context); }

	public virtual Result VisitNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context) { return VisitChildren(context); }

	public virtual Result VisitNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context) { return VisitChildren(context); }

	public virtual Result VisitCurrentImmunizationAllTodayAuto([NotNull] NoteExpressionParser.CurrentImmunizationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context) { return VisitChildren(context); }

	public virtual Result VisitCarePlanInstructionAllTodayAuto([NotNull] NoteExpressionParser.CarePlanInstructionAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitAssessmentAllTodayAuto([NotNull] NoteExpressionParser.AssessmentAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitReal_expr([NotNull] NoteExpressionParser.Real_exprContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context) { return VisitChildren(context); }

	public virtual Result VisitLabAllTodayAuto([NotNull] NoteExpressionParser.LabAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitNewLab([NotNull] NoteExpressionParser.NewLabContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context) { return VisitChildren(context); }

	public virtual Result VisitNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context) { return VisitChildren(context); }

	public virtual Result VisitEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context) { return VisitChildren(context); }

	public virtual Result VisitNewOrder([NotNull] NoteExpressionParser.NewOrderContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context) { return VisitChildren(context); }

	public virtual Result VisitNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context) { return VisitChildren(context); }

	public virtual Result VisitDietAllTodayAuto([NotNull] NoteExpressionParser.DietAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitDrugUseAllTodayAuto([NotNull] NoteExpressionParser.DrugUseAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitRefillMedicationAllTodayAuto([NotNull] NoteExpressionParser.RefillMedicationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitPastSurgeryAllTodayAuto([NotNull] NoteExpressionParser.PastSurgeryAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context) { return VisitChildren(context); }

	public virtual Result VisitStatements([NotNull] NoteExpressionParser.StatementsContext context) { return VisitChildren(context); }

	public virtual Result VisitPastIllnessAllTodayAuto([NotNull] NoteExpressionParser.PastIllnessAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context) { return VisitChildren(context); }

	public virtual Result VisitChiefComplaintAllTodayAuto([NotNull] NoteExpressionParser.ChiefComplaintAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context) { return VisitChildren(context); }

	public virtual Result VisitScope([NotNull] NoteExpressionParser.ScopeContext context) { return VisitChildren(context); }

	public virtual Result VisitNewVital([NotNull] NoteExpressionParser.NewVitalContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context) { return VisitChildren(context); }

	public virtual Result VisitVitalAllTodayAuto([NotNull] NoteExpressionParser.VitalAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context) { return VisitChildren(context); }

	public virtual Result VisitNewHPI([NotNull] NoteExpressionParser.NewHPIContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context) { return VisitChildren(context); }

	public virtual Result VisitResolvedProblemAllTodayAuto([NotNull] NoteExpressionParser.ResolvedProblemAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context) { return VisitChildren(context); }

	public virtual Result VisitIneffectiveMedicationAllTodayAuto([NotNull] NoteExpressionParser.IneffectiveMedicationAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitValue([NotNull] NoteExpressionParser.ValueContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context) { return VisitChildren(context); }

	public virtual Result VisitNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context) { return VisitChildren(context); }

	public virtual Result VisitNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context) { return VisitChildren(context); }

	public virtual Result VisitAssignment([NotNull] NoteExpressionParser.AssignmentContext context) { return VisitChildren(context); }

	public virtual Result VisitNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context) { return VisitChildren(context); }

	public virtual Result VisitNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context) { return VisitChildren(context); }

	public virtual Result VisitNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context) { return VisitChildren(context); }

	public virtual Result VisitOtherDiagnosisProblemAllTodayAuto([NotNull] NoteExpressionParser.OtherDiagnosisProblemAllTodayAutoContext context) { return VisitChildren(context); }

	public virtual Result VisitNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context) { return VisitChildren(context); }

	public virtual Result VisitInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context) { return VisitChildren(context); }
}
} // namespace MelriRel.BussinessManager.PatientNotes.Expression
