namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    using System;
    using Antlr4.Runtime.Misc;
    using Antlr4.Runtime.Tree;

    /// <summary>
    /// This interface defines a complete generic visitor for a parse tree produced
    /// by <see cref="NoteExpressionParser"/>.
    /// </summary>
    /// <typeparam name="Result">The return type of the visit operation.</typeparam>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
    [System.CLSCompliant(false)]
    public interface INoteExpressionParserVisitor<Result> : IParseTreeVisitor<Result>
    {
        /// <summary>
        /// Visit a parse tree produced by the <c>CarePlanProviderAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCarePlanProviderAllTodayAuto([NotNull] NoteExpressionParser.CarePlanProviderAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertLab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertLab([NotNull] NoteExpressionParser.InsertLabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertPractice</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCustomTab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>HistoricalImmunizationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitHistoricalImmunizationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalImmunizationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>HospitalizationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitHospitalizationAllTodayAuto([NotNull] NoteExpressionParser.HospitalizationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>Program</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProgram([NotNull] NoteExpressionParser.ProgramContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>FamilyCarePlanNewAssignmentOrGetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFamilyCarePlanNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanNewAssignmentOrGetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCarePlanInstruction</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>FamilyHistoryNewAssignmentOrGetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllSocialHistory</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCarePlanProvider</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>ProcedurePoblemAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitProcedurePoblemAllTodayAuto([NotNull] NoteExpressionParser.ProcedurePoblemAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCondition</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>HistoricalMedicationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitHistoricalMedicationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalMedicationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertNegativeROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>AlcoholUseAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAlcoholUseAllTodayAuto([NotNull] NoteExpressionParser.AlcoholUseAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertPastSurgery</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewProblem</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewProblem([NotNull] NoteExpressionParser.NewProblemContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllDiet</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllProblem</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewMedication</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewGoal</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewGoal([NotNull] NoteExpressionParser.NewGoalContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertTextLab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>FamilyHistoryAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFamilyHistoryAllTodayAuto([NotNull] NoteExpressionParser.FamilyHistoryAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllClinicalEncounter</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllOrder</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllTeleHealth</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertSocialHistory</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>FamilyHistoryInsertAssignmentOrGetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>if_statement</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitIf_statement([NotNull] NoteExpressionParser.If_statementContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>RisksProblemAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRisksProblemAllTodayAuto([NotNull] NoteExpressionParser.RisksProblemAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>AssignOrGetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCC</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCC([NotNull] NoteExpressionParser.NewCCContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewDiet</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewDiet([NotNull] NoteExpressionParser.NewDietContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>ActiveProblemAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitActiveProblemAllTodayAuto([NotNull] NoteExpressionParser.ActiveProblemAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>FamilyCarePlanInsertAssignmentOrGetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFamilyCarePlanInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanInsertAssignmentOrGetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllGoal</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>TeleHealthAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitTeleHealthAllTodayAuto([NotNull] NoteExpressionParser.TeleHealthAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCarePlanReferral</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllFamilyHistory</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertMedication</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>OrderAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitOrderAllTodayAuto([NotNull] NoteExpressionParser.OrderAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllVital</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertSmoking</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertDrugUse</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllClinicalAssessment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllMedication</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCarePlanInstruction</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCarePlanProvider</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>TobaccoUseAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitTobaccoUseAllTodayAuto([NotNull] NoteExpressionParser.TobaccoUseAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertFamilyHistory</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>CurrentMedicationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCurrentMedicationAllTodayAuto([NotNull] NoteExpressionParser.CurrentMedicationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewTeleHealth</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllImmunization</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>CarePlanReferralAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCarePlanReferralAllTodayAuto([NotNull] NoteExpressionParser.CarePlanReferralAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllAlcoholUse</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCondition</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewSocialHistory</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>CarePlanAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCarePlanAllTodayAuto([NotNull] NoteExpressionParser.CarePlanAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAlcoholUse</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>ExerciseAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitExerciseAllTodayAuto([NotNull] NoteExpressionParser.ExerciseAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewFamilyHistory</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>OrExpression</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertOtherROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllPositiveROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertNextPendingSchedule</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewPositiveROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCustomTab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>MultiAssignOrGetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllTreatment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewOtherROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertPositiveROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewAmendment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllDrugUse</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewSmoking</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllLab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>CarePlanEducationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCarePlanEducationAllTodayAuto([NotNull] NoteExpressionParser.CarePlanEducationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertVital</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllSmoking</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewDrugUse</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertTeleHealth</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAmendment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewTextLab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCC</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCC([NotNull] NoteExpressionParser.InsertCCContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCondition</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCondition([NotNull] NoteExpressionParser.NewConditionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>GetFieldValue</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCustomTab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>TextLabAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitTextLabAllTodayAuto([NotNull] NoteExpressionParser.TextLabAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>AllergyAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAllergyAllTodayAuto([NotNull] NoteExpressionParser.AllergyAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewClinicalEncounter</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewPastSurgery</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCC</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllNegativeROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertClinicalEncounter</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllAllergy</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCarePlanProvider</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertProblem</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllergy</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewHealthConcern</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>CurrentImmunizationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCurrentImmunizationAllTodayAuto([NotNull] NoteExpressionParser.CurrentImmunizationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCarePlanInstruction</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>CarePlanInstructionAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCarePlanInstructionAllTodayAuto([NotNull] NoteExpressionParser.CarePlanInstructionAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>AssessmentAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAssessmentAllTodayAuto([NotNull] NoteExpressionParser.AssessmentAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>real_expr</c>
        /// labeled alternative in <see cref="NoteExpressionParser.real_expression"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitReal_expr([NotNull] NoteExpressionParser.Real_exprContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCarePlan</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>LabAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitLabAllTodayAuto([NotNull] NoteExpressionParser.LabAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewLab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewLab([NotNull] NoteExpressionParser.NewLabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertTreatment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewClinicalAssessment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllExercise</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>eq_expr</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewOrder</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewOrder([NotNull] NoteExpressionParser.NewOrderContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllTextLab</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewAlcoholUse</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>DietAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDietAllTodayAuto([NotNull] NoteExpressionParser.DietAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>DrugUseAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDrugUseAllTodayAuto([NotNull] NoteExpressionParser.DrugUseAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>RefillMedicationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitRefillMedicationAllTodayAuto([NotNull] NoteExpressionParser.RefillMedicationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>PastSurgeryAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPastSurgeryAllTodayAuto([NotNull] NoteExpressionParser.PastSurgeryAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertDiet</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>statements</c>
        /// labeled alternative in <see cref="NoteExpressionParser.statements"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitStatements([NotNull] NoteExpressionParser.StatementsContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>PastIllnessAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPastIllnessAllTodayAuto([NotNull] NoteExpressionParser.PastIllnessAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllHealthConcern</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>ChiefComplaintAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitChiefComplaintAllTodayAuto([NotNull] NoteExpressionParser.ChiefComplaintAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>AndExpression</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllOtherROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCarePlanReferral</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertImmunization</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>scope</c>
        /// labeled alternative in <see cref="NoteExpressionParser.scope"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitScope([NotNull] NoteExpressionParser.ScopeContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewVital</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewVital([NotNull] NoteExpressionParser.NewVitalContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertCarePlan</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>VitalAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitVitalAllTodayAuto([NotNull] NoteExpressionParser.VitalAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllPastSurgery</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewHPI</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewHPI([NotNull] NoteExpressionParser.NewHPIContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllAmendment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>ResolvedProblemAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitResolvedProblemAllTodayAuto([NotNull] NoteExpressionParser.ResolvedProblemAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewAllergy</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>IneffectiveMedicationAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitIneffectiveMedicationAllTodayAuto([NotNull] NoteExpressionParser.IneffectiveMedicationAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>value</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitValue([NotNull] NoteExpressionParser.ValueContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllHPI</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertExercise</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewExercise</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertOrder</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewNegativeROS</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertClinicalAssessment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>Assignment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAssignment([NotNull] NoteExpressionParser.AssignmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewTreatment</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllCarePlanReferral</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewCarePlan</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertAllPastIllness</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewImmunization</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertHealthConcern</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>OtherDiagnosisProblemAllTodayAuto</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitOtherDiagnosisProblemAllTodayAuto([NotNull] NoteExpressionParser.OtherDiagnosisProblemAllTodayAutoContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>NewPastIllness</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertPastIllness</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertGoal</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context);

        /// <summary>
        /// Visit a parse tree produced by the <c>InsertHPI</c>
        /// labeled alternative in <see cref="NoteExpressionParser.expr"/>.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context);
    }
}
