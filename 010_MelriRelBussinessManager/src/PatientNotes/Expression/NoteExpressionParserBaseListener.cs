namespace MelriRel.BussinessManager.PatientNotes.Expression {
    using Antlr4.Runtime.Misc;
    using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
    using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
    using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;


    /// <summary>
    /// This class provides an empty implementation of <see cref="INoteExpressionParserListener"/>,
    /// which can be extended to create a listener which only needs to handle a subset
    /// of the available methods.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
    [System.CLSCompliant(false)]

    public class NoteExpressionParserBaseListener : INoteExpressionParserListener {
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#carePlanProviderAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCarePlanProviderAllTodayAuto([NotNull] NoteExpressionParser.CarePlanProviderAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#carePlanProviderAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCarePlanProviderAllTodayAuto([NotNull] NoteExpressionParser.CarePlanProviderAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertLab([NotNull] NoteExpressionParser.InsertLabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertLab([NotNull] NoteExpressionParser.InsertLabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertPractice}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertPractice}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCustomTab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCustomTab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#historicalImmunizationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterHistoricalImmunizationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalImmunizationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#historicalImmunizationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitHistoricalImmunizationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalImmunizationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#hospitalizationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterHospitalizationAllTodayAuto([NotNull] NoteExpressionParser.HospitalizationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#hospitalizationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitHospitalizationAllTodayAuto([NotNull] NoteExpressionParser.HospitalizationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#program}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterProgram([NotNull] NoteExpressionParser.ProgramContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#program}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitProgram([NotNull] NoteExpressionParser.ProgramContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#familyCarePlanNewAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterFamilyCarePlanNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanNewAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#familyCarePlanNewAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitFamilyCarePlanNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanNewAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCarePlanInstruction}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCarePlanInstruction}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#familyHistoryNewAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#familyHistoryNewAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllSocialHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllSocialHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCarePlanProvider}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCarePlanProvider}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#procedurePoblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterProcedurePoblemAllTodayAuto([NotNull] NoteExpressionParser.ProcedurePoblemAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#procedurePoblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitProcedurePoblemAllTodayAuto([NotNull] NoteExpressionParser.ProcedurePoblemAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCondition}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCondition}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#historicalMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterHistoricalMedicationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#historicalMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitHistoricalMedicationAllTodayAuto([NotNull] NoteExpressionParser.HistoricalMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertNegativeROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertNegativeROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#alcoholUseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAlcoholUseAllTodayAuto([NotNull] NoteExpressionParser.AlcoholUseAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#alcoholUseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAlcoholUseAllTodayAuto([NotNull] NoteExpressionParser.AlcoholUseAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertPastSurgery}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertPastSurgery}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newProblem}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewProblem([NotNull] NoteExpressionParser.NewProblemContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newProblem}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewProblem([NotNull] NoteExpressionParser.NewProblemContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllDiet}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllDiet}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllProblem}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllProblem}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newMedication}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newMedication}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newGoal}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewGoal([NotNull] NoteExpressionParser.NewGoalContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newGoal}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewGoal([NotNull] NoteExpressionParser.NewGoalContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertTextLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertTextLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#familyHistoryAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterFamilyHistoryAllTodayAuto([NotNull] NoteExpressionParser.FamilyHistoryAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#familyHistoryAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitFamilyHistoryAllTodayAuto([NotNull] NoteExpressionParser.FamilyHistoryAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllClinicalEncounter}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllClinicalEncounter}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllOrder}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllOrder}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllTeleHealth}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllTeleHealth}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertSocialHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertSocialHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#familyHistoryInsertAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#familyHistoryInsertAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#if_statement}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterIf_statement([NotNull] NoteExpressionParser.If_statementContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#if_statement}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitIf_statement([NotNull] NoteExpressionParser.If_statementContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#risksProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterRisksProblemAllTodayAuto([NotNull] NoteExpressionParser.RisksProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#risksProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitRisksProblemAllTodayAuto([NotNull] NoteExpressionParser.RisksProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#assignOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#assignOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCC}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCC([NotNull] NoteExpressionParser.NewCCContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCC}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCC([NotNull] NoteExpressionParser.NewCCContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newDiet}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewDiet([NotNull] NoteExpressionParser.NewDietContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newDiet}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewDiet([NotNull] NoteExpressionParser.NewDietContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#activeProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterActiveProblemAllTodayAuto([NotNull] NoteExpressionParser.ActiveProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#activeProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitActiveProblemAllTodayAuto([NotNull] NoteExpressionParser.ActiveProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#familyCarePlanInsertAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterFamilyCarePlanInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanInsertAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#familyCarePlanInsertAssignmentOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitFamilyCarePlanInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyCarePlanInsertAssignmentOrGetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllGoal}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllGoal}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#teleHealthAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterTeleHealthAllTodayAuto([NotNull] NoteExpressionParser.TeleHealthAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#teleHealthAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitTeleHealthAllTodayAuto([NotNull] NoteExpressionParser.TeleHealthAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCarePlanReferral}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCarePlanReferral}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllFamilyHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllFamilyHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertMedication}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertMedication}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#orderAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterOrderAllTodayAuto([NotNull] NoteExpressionParser.OrderAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#orderAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitOrderAllTodayAuto([NotNull] NoteExpressionParser.OrderAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllVital}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllVital}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertSmoking}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertSmoking}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertDrugUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertDrugUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllClinicalAssessment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllClinicalAssessment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllMedication}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllMedication}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCarePlanInstruction}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCarePlanInstruction}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCarePlanProvider}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCarePlanProvider}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#tobaccoUseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterTobaccoUseAllTodayAuto([NotNull] NoteExpressionParser.TobaccoUseAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#tobaccoUseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitTobaccoUseAllTodayAuto([NotNull] NoteExpressionParser.TobaccoUseAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertFamilyHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertFamilyHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#currentMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCurrentMedicationAllTodayAuto([NotNull] NoteExpressionParser.CurrentMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#currentMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCurrentMedicationAllTodayAuto([NotNull] NoteExpressionParser.CurrentMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newTeleHealth}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newTeleHealth}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllImmunization}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllImmunization}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#carePlanReferralAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCarePlanReferralAllTodayAuto([NotNull] NoteExpressionParser.CarePlanReferralAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#carePlanReferralAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCarePlanReferralAllTodayAuto([NotNull] NoteExpressionParser.CarePlanReferralAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllAlcoholUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllAlcoholUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCondition}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCondition}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newSocialHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newSocialHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#carePlanAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCarePlanAllTodayAuto([NotNull] NoteExpressionParser.CarePlanAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#carePlanAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCarePlanAllTodayAuto([NotNull] NoteExpressionParser.CarePlanAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAlcoholUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAlcoholUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#exerciseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterExerciseAllTodayAuto([NotNull] NoteExpressionParser.ExerciseAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#exerciseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitExerciseAllTodayAuto([NotNull] NoteExpressionParser.ExerciseAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newFamilyHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newFamilyHistory}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by the {@code OrExpression}
        /// labeled alternative in {@link NoteExpressionParser#log_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by the {@code OrExpression}
        /// labeled alternative in {@link NoteExpressionParser#log_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertOtherROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertOtherROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllPositiveROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllPositiveROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertNextPendingSchedule}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertNextPendingSchedule}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newPositiveROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newPositiveROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCustomTab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCustomTab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#multiAssignOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#multiAssignOrGetFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllTreatment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllTreatment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newOtherROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newOtherROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertPositiveROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertPositiveROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newAmendment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newAmendment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllDrugUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllDrugUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newSmoking}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newSmoking}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#carePlanEducationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCarePlanEducationAllTodayAuto([NotNull] NoteExpressionParser.CarePlanEducationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#carePlanEducationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCarePlanEducationAllTodayAuto([NotNull] NoteExpressionParser.CarePlanEducationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertVital}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertVital}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllSmoking}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllSmoking}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newDrugUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newDrugUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertTeleHealth}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertTeleHealth}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAmendment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAmendment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newTextLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newTextLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCC}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCC([NotNull] NoteExpressionParser.InsertCCContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCC}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCC([NotNull] NoteExpressionParser.InsertCCContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCondition}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCondition([NotNull] NoteExpressionParser.NewConditionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCondition}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCondition([NotNull] NoteExpressionParser.NewConditionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#getFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#getFieldValue}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCustomTab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCustomTab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#textLabAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterTextLabAllTodayAuto([NotNull] NoteExpressionParser.TextLabAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#textLabAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitTextLabAllTodayAuto([NotNull] NoteExpressionParser.TextLabAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#allergyAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAllergyAllTodayAuto([NotNull] NoteExpressionParser.AllergyAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#allergyAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAllergyAllTodayAuto([NotNull] NoteExpressionParser.AllergyAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newClinicalEncounter}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newClinicalEncounter}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newPastSurgery}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newPastSurgery}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCC}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCC}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllNegativeROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllNegativeROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertClinicalEncounter}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertClinicalEncounter}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllAllergy}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllAllergy}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCarePlanProvider}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCarePlanProvider}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertProblem}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertProblem}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllergy}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllergy}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newHealthConcern}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newHealthConcern}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#currentImmunizationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCurrentImmunizationAllTodayAuto([NotNull] NoteExpressionParser.CurrentImmunizationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#currentImmunizationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCurrentImmunizationAllTodayAuto([NotNull] NoteExpressionParser.CurrentImmunizationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCarePlanInstruction}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCarePlanInstruction}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#carePlanInstructionAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterCarePlanInstructionAllTodayAuto([NotNull] NoteExpressionParser.CarePlanInstructionAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#carePlanInstructionAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitCarePlanInstructionAllTodayAuto([NotNull] NoteExpressionParser.CarePlanInstructionAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#assessmentAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAssessmentAllTodayAuto([NotNull] NoteExpressionParser.AssessmentAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#assessmentAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAssessmentAllTodayAuto([NotNull] NoteExpressionParser.AssessmentAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#real_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterReal_expr([NotNull] NoteExpressionParser.Real_exprContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#real_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitReal_expr([NotNull] NoteExpressionParser.Real_exprContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCarePlan}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCarePlan}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#labAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterLabAllTodayAuto([NotNull] NoteExpressionParser.LabAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#labAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitLabAllTodayAuto([NotNull] NoteExpressionParser.LabAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewLab([NotNull] NoteExpressionParser.NewLabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewLab([NotNull] NoteExpressionParser.NewLabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertTreatment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertTreatment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newClinicalAssessment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newClinicalAssessment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllExercise}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllExercise}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by the {@code Eq_expr}
        /// labeled alternative in {@link NoteExpressionParser#log_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context) { }
        /// <summary>
        /// Exit a parse tree produced by the {@code Eq_expr}
        /// labeled alternative in {@link NoteExpressionParser#log_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newOrder}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewOrder([NotNull] NoteExpressionParser.NewOrderContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newOrder}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewOrder([NotNull] NoteExpressionParser.NewOrderContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllTextLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllTextLab}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newAlcoholUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newAlcoholUse}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#dietAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterDietAllTodayAuto([NotNull] NoteExpressionParser.DietAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#dietAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitDietAllTodayAuto([NotNull] NoteExpressionParser.DietAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#drugUseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterDrugUseAllTodayAuto([NotNull] NoteExpressionParser.DrugUseAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#drugUseAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitDrugUseAllTodayAuto([NotNull] NoteExpressionParser.DrugUseAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#refillMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterRefillMedicationAllTodayAuto([NotNull] NoteExpressionParser.RefillMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#refillMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitRefillMedicationAllTodayAuto([NotNull] NoteExpressionParser.RefillMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#pastSurgeryAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterPastSurgeryAllTodayAuto([NotNull] NoteExpressionParser.PastSurgeryAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#pastSurgeryAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitPastSurgeryAllTodayAuto([NotNull] NoteExpressionParser.PastSurgeryAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertDiet}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertDiet}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#statements}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterStatements([NotNull] NoteExpressionParser.StatementsContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#statements}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitStatements([NotNull] NoteExpressionParser.StatementsContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#pastIllnessAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterPastIllnessAllTodayAuto([NotNull] NoteExpressionParser.PastIllnessAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#pastIllnessAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitPastIllnessAllTodayAuto([NotNull] NoteExpressionParser.PastIllnessAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllHealthConcern}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllHealthConcern}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#chiefComplaintAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterChiefComplaintAllTodayAuto([NotNull] NoteExpressionParser.ChiefComplaintAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#chiefComplaintAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitChiefComplaintAllTodayAuto([NotNull] NoteExpressionParser.ChiefComplaintAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by the {@code AndExpression}
        /// labeled alternative in {@link NoteExpressionParser#log_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by the {@code AndExpression}
        /// labeled alternative in {@link NoteExpressionParser#log_expr}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllOtherROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllOtherROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCarePlanReferral}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCarePlanReferral}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertImmunization}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertImmunization}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#scope}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterScope([NotNull] NoteExpressionParser.ScopeContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#scope}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitScope([NotNull] NoteExpressionParser.ScopeContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newVital}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewVital([NotNull] NoteExpressionParser.NewVitalContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newVital}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewVital([NotNull] NoteExpressionParser.NewVitalContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertCarePlan}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertCarePlan}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#vitalAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterVitalAllTodayAuto([NotNull] NoteExpressionParser.VitalAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#vitalAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitVitalAllTodayAuto([NotNull] NoteExpressionParser.VitalAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllPastSurgery}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllPastSurgery}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newHPI}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewHPI([NotNull] NoteExpressionParser.NewHPIContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newHPI}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewHPI([NotNull] NoteExpressionParser.NewHPIContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllAmendment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllAmendment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#resolvedProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterResolvedProblemAllTodayAuto([NotNull] NoteExpressionParser.ResolvedProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#resolvedProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitResolvedProblemAllTodayAuto([NotNull] NoteExpressionParser.ResolvedProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newAllergy}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newAllergy}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#ineffectiveMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterIneffectiveMedicationAllTodayAuto([NotNull] NoteExpressionParser.IneffectiveMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#ineffectiveMedicationAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitIneffectiveMedicationAllTodayAuto([NotNull] NoteExpressionParser.IneffectiveMedicationAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#value}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterValue([NotNull] NoteExpressionParser.ValueContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#value}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitValue([NotNull] NoteExpressionParser.ValueContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllHPI}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllHPI}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertExercise}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertExercise}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newExercise}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newExercise}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertOrder}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertOrder}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newNegativeROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newNegativeROS}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertClinicalAssessment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertClinicalAssessment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#assignment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAssignment([NotNull] NoteExpressionParser.AssignmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#assignment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAssignment([NotNull] NoteExpressionParser.AssignmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newTreatment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newTreatment}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllCarePlanReferral}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllCarePlanReferral}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newCarePlan}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newCarePlan}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertAllPastIllness}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertAllPastIllness}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newImmunization}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newImmunization}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertHealthConcern}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertHealthConcern}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#otherDiagnosisProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterOtherDiagnosisProblemAllTodayAuto([NotNull] NoteExpressionParser.OtherDiagnosisProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#otherDiagnosisProblemAllTodayAuto}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitOtherDiagnosisProblemAllTodayAuto([NotNull] NoteExpressionParser.OtherDiagnosisProblemAllTodayAutoContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#newPastIllness}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#newPastIllness}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertPastIllness}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertPastIllness}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertGoal}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertGoal}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context) { }
        /// <summary>
        /// Enter a parse tree produced by {@link NoteExpressionParser#insertHPI}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context) { }
        /// <summary>
        /// Exit a parse tree produced by {@link NoteExpressionParser#insertHPI}.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context) { }

        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void EnterEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }
        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void ExitEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }
        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
    }
}
