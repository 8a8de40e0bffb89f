namespace MelriRel.BussinessManager.PatientNotes.Expression {

using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using IToken = Antlr4.Runtime.IToken;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="NoteExpressionParser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
[System.CLSCompliant(false)]
public interface INoteExpressionParserListener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by the <c>CarePlanProviderAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCarePlanProviderAllTodayAuto([NotNull] NoteExpressionParser.CarePlanProviderAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CarePlanProviderAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCarePlanProviderAllTodayAuto([NotNull] NoteExpressionParser.CarePlanProviderAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertLab([NotNull] NoteExpressionParser.InsertLabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertLab([NotNull] NoteExpressionParser.InsertLabContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertPractice"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertPractice"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>InsertAllCustomTab</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>InsertAllCustomTab</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>HistoricalImmunizationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHistoricalImmunizationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalImmunizationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>HistoricalImmunizationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHistoricalImmunizationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalImmunizationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>HospitalizationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHospitalizationAllTodayAuto([NotNull] NoteExpressionParser.HospitalizationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>HospitalizationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHospitalizationAllTodayAuto([NotNull] NoteExpressionParser.HospitalizationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.program"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProgram([NotNull] NoteExpressionParser.ProgramContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.program"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProgram([NotNull] NoteExpressionParser.ProgramContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>FamilyCarePlanNewAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFamilyCarePlanNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanNewAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>FamilyCarePlanNewAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFamilyCarePlanNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanNewAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCarePlanInstruction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCarePlanInstruction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>FamilyHistoryNewAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>FamilyHistoryNewAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllSocialHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllSocialHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCarePlanProvider"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCarePlanProvider"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ProcedurePoblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProcedurePoblemAllTodayAuto([NotNull] NoteExpressionParser.ProcedurePoblemAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ProcedurePoblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProcedurePoblemAllTodayAuto([NotNull] NoteExpressionParser.ProcedurePoblemAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>HistoricalMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterHistoricalMedicationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalMedicationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>HistoricalMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitHistoricalMedicationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalMedicationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertNegativeROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertNegativeROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>AlcoholUseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAlcoholUseAllTodayAuto([NotNull] NoteExpressionParser.AlcoholUseAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>AlcoholUseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAlcoholUseAllTodayAuto([NotNull] NoteExpressionParser.AlcoholUseAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertPastSurgery"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertPastSurgery"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newProblem"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewProblem([NotNull] NoteExpressionParser.NewProblemContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newProblem"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewProblem([NotNull] NoteExpressionParser.NewProblemContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllDiet"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllDiet"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllProblem"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllProblem"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newMedication"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newMedication"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newGoal"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewGoal([NotNull] NoteExpressionParser.NewGoalContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newGoal"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewGoal([NotNull] NoteExpressionParser.NewGoalContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertTextLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertTextLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>FamilyHistoryAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFamilyHistoryAllTodayAuto([NotNull] NoteExpressionParser.FamilyHistoryAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>FamilyHistoryAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFamilyHistoryAllTodayAuto([NotNull] NoteExpressionParser.FamilyHistoryAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllClinicalEncounter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllClinicalEncounter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllOrder"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllOrder"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllTeleHealth"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllTeleHealth"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertSocialHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertSocialHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>FamilyHistoryInsertAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>FamilyHistoryInsertAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.if_statement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIf_statement([NotNull] NoteExpressionParser.If_statementContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.if_statement"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIf_statement([NotNull] NoteExpressionParser.If_statementContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>RisksProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRisksProblemAllTodayAuto([NotNull] NoteExpressionParser.RisksProblemAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>RisksProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRisksProblemAllTodayAuto([NotNull] NoteExpressionParser.RisksProblemAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.assignOrGetFieldValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.assignOrGetFieldValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCC"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCC([NotNull] NoteExpressionParser.NewCCContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCC"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCC([NotNull] NoteExpressionParser.NewCCContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newDiet"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewDiet([NotNull] NoteExpressionParser.NewDietContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newDiet"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewDiet([NotNull] NoteExpressionParser.NewDietContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ActiveProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterActiveProblemAllTodayAuto([NotNull] NoteExpressionParser.ActiveProblemAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ActiveProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitActiveProblemAllTodayAuto([NotNull] NoteExpressionParser.ActiveProblemAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>FamilyCarePlanInsertAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFamilyCarePlanInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanInsertAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>FamilyCarePlanInsertAssignmentOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFamilyCarePlanInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanInsertAssignmentOrGetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllGoal"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllGoal"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>TeleHealthAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTeleHealthAllTodayAuto([NotNull] NoteExpressionParser.TeleHealthAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>TeleHealthAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTeleHealthAllTodayAuto([NotNull] NoteExpressionParser.TeleHealthAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCarePlanReferral"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCarePlanReferral"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllFamilyHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllFamilyHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertMedication"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertMedication"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>OrderAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOrderAllTodayAuto([NotNull] NoteExpressionParser.OrderAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>OrderAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOrderAllTodayAuto([NotNull] NoteExpressionParser.OrderAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllVital"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllVital"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertSmoking"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertSmoking"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertDrugUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertDrugUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllClinicalAssessment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllClinicalAssessment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllMedication"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllMedication"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCarePlanInstruction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCarePlanInstruction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlanProvider"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlanProvider"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>TobaccoUseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTobaccoUseAllTodayAuto([NotNull] NoteExpressionParser.TobaccoUseAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>TobaccoUseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTobaccoUseAllTodayAuto([NotNull] NoteExpressionParser.TobaccoUseAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertFamilyHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertFamilyHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>CurrentMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCurrentMedicationAllTodayAuto([NotNull] NoteExpressionParser.CurrentMedicationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CurrentMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCurrentMedicationAllTodayAuto([NotNull] NoteExpressionParser.CurrentMedicationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newTeleHealth"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newTeleHealth"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllImmunization"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllImmunization"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>CarePlanReferralAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCarePlanReferralAllTodayAuto([NotNull] NoteExpressionParser.CarePlanReferralAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CarePlanReferralAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCarePlanReferralAllTodayAuto([NotNull] NoteExpressionParser.CarePlanReferralAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllAlcoholUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllAlcoholUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newSocialHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newSocialHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>CarePlanAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCarePlanAllTodayAuto([NotNull] NoteExpressionParser.CarePlanAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CarePlanAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCarePlanAllTodayAuto([NotNull] NoteExpressionParser.CarePlanAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAlcoholUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAlcoholUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ExerciseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterExerciseAllTodayAuto([NotNull] NoteExpressionParser.ExerciseAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ExerciseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitExerciseAllTodayAuto([NotNull] NoteExpressionParser.ExerciseAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newFamilyHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newFamilyHistory"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>OrExpression</c>
	/// labeled alternative in <see cref="NoteExpressionParser.boolean_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>OrExpression</c>
	/// labeled alternative in <see cref="NoteExpressionParser.boolean_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertOtherROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertOtherROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllPositiveROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllPositiveROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertNextPendingSchedule"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertNextPendingSchedule"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newPositiveROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newPositiveROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCustomTab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCustomTab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>MultiAssignOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>MultiAssignOrGetFieldValue</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllTreatment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllTreatment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newOtherROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newOtherROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertPositiveROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertPositiveROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>NewAmendment</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>NewAmendment</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllDrugUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllDrugUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newSmoking"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newSmoking"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>CarePlanEducationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCarePlanEducationAllTodayAuto([NotNull] NoteExpressionParser.CarePlanEducationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CarePlanEducationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCarePlanEducationAllTodayAuto([NotNull] NoteExpressionParser.CarePlanEducationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertVital"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertVital"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllSmoking"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllSmoking"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newDrugUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newDrugUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertTeleHealth"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertTeleHealth"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAmendment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAmendment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newTextLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newTextLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCC"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCC([NotNull] NoteExpressionParser.InsertCCContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCC"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCC([NotNull] NoteExpressionParser.InsertCCContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCondition([NotNull] NoteExpressionParser.NewConditionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCondition"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCondition([NotNull] NoteExpressionParser.NewConditionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.getFieldValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.getFieldValue"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCustomTab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCustomTab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>TextLabAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTextLabAllTodayAuto([NotNull] NoteExpressionParser.TextLabAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>TextLabAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTextLabAllTodayAuto([NotNull] NoteExpressionParser.TextLabAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>AllergyAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAllergyAllTodayAuto([NotNull] NoteExpressionParser.AllergyAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>AllergyAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAllergyAllTodayAuto([NotNull] NoteExpressionParser.AllergyAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newClinicalEncounter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newClinicalEncounter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newPastSurgery"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newPastSurgery"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllCC"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllCC"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllNegativeROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllNegativeROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertClinicalEncounter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertClinicalEncounter"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllAllergy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllAllergy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCarePlanProvider"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCarePlanProvider"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertProblem"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertProblem"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllergy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllergy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newHealthConcern"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newHealthConcern"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>CurrentImmunizationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCurrentImmunizationAllTodayAuto([NotNull] NoteExpressionParser.CurrentImmunizationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CurrentImmunizationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCurrentImmunizationAllTodayAuto([NotNull] NoteExpressionParser.CurrentImmunizationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlanInstruction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlanInstruction"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>CarePlanInstructionAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterCarePlanInstructionAllTodayAuto([NotNull] NoteExpressionParser.CarePlanInstructionAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>CarePlanInstructionAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitCarePlanInstructionAllTodayAuto([NotNull] NoteExpressionParser.CarePlanInstructionAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>AssessmentAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAssessmentAllTodayAuto([NotNull] NoteExpressionParser.AssessmentAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>AssessmentAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAssessmentAllTodayAuto([NotNull] NoteExpressionParser.AssessmentAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.real_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterReal_expr([NotNull] NoteExpressionParser.Real_exprContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.real_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitReal_expr([NotNull] NoteExpressionParser.Real_exprContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlan"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlan"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>LabAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterLabAllTodayAuto([NotNull] NoteExpressionParser.LabAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>LabAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitLabAllTodayAuto([NotNull] NoteExpressionParser.LabAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewLab([NotNull] NoteExpressionParser.NewLabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewLab([NotNull] NoteExpressionParser.NewLabContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertTreatment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertTreatment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newClinicalAssessment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newClinicalAssessment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllExercise"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllExercise"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Eq_expr</c>
	/// labeled alternative in <see cref="NoteExpressionParser.boolean_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Eq_expr</c>
	/// labeled alternative in <see cref="NoteExpressionParser.boolean_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newOrder"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewOrder([NotNull] NoteExpressionParser.NewOrderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newOrder"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewOrder([NotNull] NoteExpressionParser.NewOrderContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllTextLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllTextLab"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newAlcoholUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newAlcoholUse"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>DietAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDietAllTodayAuto([NotNull] NoteExpressionParser.DietAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>DietAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDietAllTodayAuto([NotNull] NoteExpressionParser.DietAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>DrugUseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDrugUseAllTodayAuto([NotNull] NoteExpressionParser.DrugUseAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>DrugUseAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDrugUseAllTodayAuto([NotNull] NoteExpressionParser.DrugUseAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>RefillMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterRefillMedicationAllTodayAuto([NotNull] NoteExpressionParser.RefillMedicationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>RefillMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitRefillMedicationAllTodayAuto([NotNull] NoteExpressionParser.RefillMedicationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>PastSurgeryAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPastSurgeryAllTodayAuto([NotNull] NoteExpressionParser.PastSurgeryAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>PastSurgeryAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPastSurgeryAllTodayAuto([NotNull] NoteExpressionParser.PastSurgeryAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertDiet"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertDiet"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStatements([NotNull] NoteExpressionParser.StatementsContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStatements([NotNull] NoteExpressionParser.StatementsContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>PastIllnessAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPastIllnessAllTodayAuto([NotNull] NoteExpressionParser.PastIllnessAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>PastIllnessAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPastIllnessAllTodayAuto([NotNull] NoteExpressionParser.PastIllnessAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllHealthConcern"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllHealthConcern"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ChiefComplaintAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterChiefComplaintAllTodayAuto([NotNull] NoteExpressionParser.ChiefComplaintAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ChiefComplaintAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitChiefComplaintAllTodayAuto([NotNull] NoteExpressionParser.ChiefComplaintAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>AndExpression</c>
	/// labeled alternative in <see cref="NoteExpressionParser.boolean_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>AndExpression</c>
	/// labeled alternative in <see cref="NoteExpressionParser.boolean_expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllOtherROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllOtherROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCarePlanReferral"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCarePlanReferral"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertImmunization"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertImmunization"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterScope([NotNull] NoteExpressionParser.ScopeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitScope([NotNull] NoteExpressionParser.ScopeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newVital"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewVital([NotNull] NoteExpressionParser.NewVitalContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newVital"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewVital([NotNull] NoteExpressionParser.NewVitalContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertCarePlan"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertCarePlan"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>VitalAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterVitalAllTodayAuto([NotNull] NoteExpressionParser.VitalAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>VitalAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitVitalAllTodayAuto([NotNull] NoteExpressionParser.VitalAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllPastSurgery"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllPastSurgery"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newHPI"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewHPI([NotNull] NoteExpressionParser.NewHPIContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newHPI"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewHPI([NotNull] NoteExpressionParser.NewHPIContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllAmendment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllAmendment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ResolvedProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterResolvedProblemAllTodayAuto([NotNull] NoteExpressionParser.ResolvedProblemAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ResolvedProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitResolvedProblemAllTodayAuto([NotNull] NoteExpressionParser.ResolvedProblemAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newAllergy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newAllergy"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>IneffectiveMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIneffectiveMedicationAllTodayAuto([NotNull] NoteExpressionParser.IneffectiveMedicationAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>IneffectiveMedicationAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIneffectiveMedicationAllTodayAuto([NotNull] NoteExpressionParser.IneffectiveMedicationAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.value"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterValue([NotNull] NoteExpressionParser.ValueContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.value"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitValue([NotNull] NoteExpressionParser.ValueContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllHPI"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllHPI"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertExercise"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertExercise"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newExercise"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newExercise"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertOrder"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertOrder"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newNegativeROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newNegativeROS"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertClinicalAssessment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertClinicalAssessment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>Assignment</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAssignment([NotNull] NoteExpressionParser.AssignmentContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>Assignment</c>
	/// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAssignment([NotNull] NoteExpressionParser.AssignmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newTreatment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newTreatment"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlanReferral"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllCarePlanReferral"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newCarePlan"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newCarePlan"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertAllPastIllness"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertAllPastIllness"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newImmunization"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newImmunization"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertHealthConcern"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertHealthConcern"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>OtherDiagnosisProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOtherDiagnosisProblemAllTodayAuto([NotNull] NoteExpressionParser.OtherDiagnosisProblemAllTodayAutoContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>OtherDiagnosisProblemAllTodayAuto</c>
	/// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOtherDiagnosisProblemAllTodayAuto([NotNull] NoteExpressionParser.OtherDiagnosisProblemAllTodayAutoContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.newPastIllness"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.newPastIllness"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertPastIllness"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertPastIllness"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertGoal"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertGoal"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="NoteExpressionParser.insertHPI"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="NoteExpressionParser.insertHPI"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context);
}
}
