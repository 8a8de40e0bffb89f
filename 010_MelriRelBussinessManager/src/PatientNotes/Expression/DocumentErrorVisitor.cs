/*
 * Parses a note document's text with the NoteExpression ANTLR lexer and parser, then walks the
 * tree to record where each scripted construct sits in the document and which field references
 * fail to resolve. The constructors build the tree at once, so the error listener holds syntax
 * errors before any walk. VisitTree must then be called to fill DocumentData with ranges for the
 * program, if statements, block commands, All/Today markers, assignments and field fetches. Errors
 * merges unknown-field, read-only-field, syntax and DateTime type errors drawn from those
 * collections. The Delete methods use the same recorded ranges to strip command blocks and empty
 * grid rows or columns from Document.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    /// <summary>
    /// Results build up in DocumentData rather than in return values: each override here returns
    /// either the base result or null, and callers read the collections afterwards.
    /// </summary>
    public class DocumentErrorVisitor : BaseVisitor<object>
    {
        /// <summary>
        /// Written only by the visit methods and read by GetErrors, the Delete methods and
        /// GetContextDocumentRange. Each visitor starts with its own fresh instance.
        /// </summary>
        public DocumentErrorData DocumentData { get; private set; } = new DocumentErrorData();
        /// <summary>
        /// Initialized inline, so it exists before the base constructor and the constructor body
        /// run. GetTree attaches it to the parser, which reports into it while program() parses the
        /// whole text.
        /// </summary>
        private readonly NoteExpressionErrorListener _errorListener = new NoteExpressionErrorListener();

        /// <summary>
        /// Parsing happens here rather than in VisitTree, so syntax errors in
        /// visitorData.Document.Text are known as soon as the visitor exists. The base constructor
        /// runs first, so whatever it sets up from visitorData and patientID is in place before the
        /// tree is built.
        /// </summary>
        public DocumentErrorVisitor(VisitorData visitorData, int patientID)
            : base(visitorData, patientID)
        {
            Tree = GetTree(visitorData.Document.Text);
        }

        /// <summary>
        /// Same as the patient-ID constructor, except the base receives a NullNoteLetterPatient
        /// object. The tree is built from the same document text in the same way.
        /// </summary>
        public DocumentErrorVisitor(VisitorData visitorData, NullNoteLetterPatient patient)
            : base(visitorData, patient)
        {
            Tree = GetTree(visitorData.Document.Text);
        }

        /// <summary>
        /// Walks Tree once and fills DocumentData. A repeat call returns at once, because every
        /// visit appends to the range and error lists and a second walk would record each entry
        /// twice. The flag is set only after Visit returns, so if the walk throws, a later call
        /// walks the tree again. Returns this so calls can chain, e.g. new
        /// DocumentErrorVisitor(data, id).VisitTree().Errors.
        /// </summary>
        public virtual DocumentErrorVisitor VisitTree()
        {
            if (_visited)
            {
                return this;
            }
            this.Visit(Tree);
            _visited = true;
            return this;
        }

        /// <summary>
        /// Builds the usual ANTLR pipeline: characters to tokens, tokens to a parser, with program
        /// as the entry rule. AddErrorListener adds _errorListener next to the parser's default
        /// listeners rather than replacing them. ANTLR's default strategy recovers from syntax
        /// errors, so a tree comes back even for broken text, and the visits then run over that
        /// recovered tree.
        /// </summary>
        private NoteExpressionParser.ProgramContext GetTree(string content)
        {
            AntlrInputStream inputStream = new AntlrInputStream(content);
            NoteExpressionLexer noteExpressionLexer = new NoteExpressionLexer(inputStream);
            CommonTokenStream commonTokenStream = new CommonTokenStream(noteExpressionLexer);
            NoteExpressionParser noteExpressionParser = new NoteExpressionParser(commonTokenStream);
            noteExpressionParser.AddErrorListener(_errorListener);
            var t = noteExpressionParser.program();
            return t;
        }

        /// <summary>
        /// Assigned only by the constructors. Even for empty text, program() returns a context, so
        /// the walk always has a root.
        /// </summary>
        public NoteExpressionParser.ProgramContext Tree { get; }
        /// <summary>
        /// Lets VisitTree walk the tree at most once per instance.
        /// </summary>
        private bool _visited;

        /// <summary>
        /// Filled while the constructor parses, so it is available before VisitTree. Only parser
        /// errors land here, because the listener is attached to the parser and not to the lexer.
        /// </summary>
        public ReadOnlyCollection<NoteErrorInfo> SyntaxErrors => _errorListener.Errors;

        /// <summary>
        /// Rebuilt as a new list on every read, so reading it repeatedly repeats the work. Apart
        /// from syntax errors, every source comes from DocumentData, which only the visit methods
        /// fill, so read it after VisitTree.
        /// </summary>
        public ReadOnlyCollection<NoteErrorInfo> Errors => GetErrors(true);

        /// <summary>
        /// Looks up the range recorded for a given parse node by comparing RuleContext with ==,
        /// scanning ContextRanges from the start. Returns the default value when that node was
        /// never recorded, for example before VisitTree or for a node kind that adds no range.
        /// </summary>
        public RuleContextRangeBase GetContextDocumentRange(ParserRuleContext context)
        {
            return DocumentData.ContextRanges.FirstOrDefault(x => x.RuleContext == context);
        }

        /// <summary>
        /// Removes from Document the text of every recorded range flagged IsNewScope, whatever its
        /// type. ToList fixes the set of ranges before the first deletion runs. Before VisitTree
        /// this class has recorded nothing, so nothing is removed.
        /// </summary>
        public void DeleteNewCommandRanges()
        {
            var newRanges = DocumentData.ContextRanges.Where(x => x.IsNewScope).ToList();
            foreach (var range in newRanges)
            {
                range.DeleteRanges(this.Document);
            }
        }

        /// <summary>
        /// Unlike DeleteNewCommandRanges, it examines only entries that are RuleContextRange or
        /// derive from it. Other ContextRanges entries are skipped before IsInsertScope is read.
        /// </summary>
        public void DeleteInsertCommandRanges()
        {
            var insertRanges = DocumentData.ContextRanges.OfType<RuleContextRange>().Where(x => x.IsInsertScope).ToList();
            foreach (var range in insertRanges)
            {
                range.DeleteRanges(this.Document);
            }
        }

        /// <summary>
        /// Collects the tables from every recorded fetch range into one list and lets Document
        /// decide which columns are empty. Fetch ranges come only from VisitGetFieldValue, so with
        /// no fetches the list passed is empty.
        /// </summary>
        public void DeleteEmptyGridColumns()
        {
            Document.DeleteEmptyGridColumns(DocumentData.FetchFieldRanges.SelectMany(x => x.Tables).ToList());
        }

        /// <summary>
        /// Works like DeleteEmptyGridColumns but for rows. The table list is rebuilt from
        /// FetchFieldRanges on each call.
        /// </summary>
        public void DeleteEmptyGridRows()
        {
            Document.DeleteEmptyGridRows(DocumentData.FetchFieldRanges.SelectMany(x => x.Tables).ToList());
        }

        /// <summary>
        /// Pass-through: a scope records no range of its own. Any range inside it comes from the
        /// constructs it contains.
        /// </summary>
        public override object VisitScope([NotNull] NoteExpressionParser.ScopeContext context)
        {
            return base.VisitScope(context);
        }
        /// <summary>
        /// The range is recorded before the base visit, so an if statement comes before anything
        /// the base visit records for its contents. This pre-order holds for every recording
        /// override in this class.
        /// </summary>
        public override object VisitIf_statement([NotNull] NoteExpressionParser.If_statementContext context)
        {
            DocumentData.ContextRanges.Add(new IfStatmentRange(_doc, context));
            return base.VisitIf_statement(context);
        }
        /// <summary>
        /// From here to VisitValue, every override except VisitProgram only defers to the base
        /// class and adds nothing to DocumentData.
        /// </summary>
        public override object VisitOrExpression([NotNull] NoteExpressionParser.OrExpressionContext context)
        {

            return base.VisitOrExpression(context);
        }

        /// <summary>
        /// Family history assignment-or-get nodes are passed through. Block-level family history
        /// commands record their ranges further down.
        /// </summary>
        public override object VisitFamilyHistoryNewAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryNewAssignmentOrGetFieldValueContext context)
        {

            return base.VisitFamilyHistoryNewAssignmentOrGetFieldValue(context);
        }

        public override object VisitAndExpression([NotNull] NoteExpressionParser.AndExpressionContext context)
        {

            return base.VisitAndExpression(context);
        }

        public override object VisitStatements([NotNull] NoteExpressionParser.StatementsContext context)
        {

            return base.VisitStatements(context);
        }

        public override object VisitFamilyHistoryInsertAssignmentOrGetFieldValue([NotNull] NoteExpressionParser.FamilyHistoryInsertAssignmentOrGetFieldValueContext context)
        {

            return base.VisitFamilyHistoryInsertAssignmentOrGetFieldValue(context);
        }

        public override object VisitReal_expr([NotNull] NoteExpressionParser.Real_exprContext context)
        {

            return base.VisitReal_expr(context);
        }

        public override object VisitMultiAssignOrGetFieldValue([NotNull] NoteExpressionParser.MultiAssignOrGetFieldValueContext context)
        {

            return base.VisitMultiAssignOrGetFieldValue(context);
        }

        /// <summary>
        /// Tree is a ProgramContext, so a walk started by VisitTree enters here first, and the
        /// program range is the first entry this class adds to ContextRanges.
        /// </summary>
        public override object VisitProgram([NotNull] NoteExpressionParser.ProgramContext context)
        {
            DocumentData.ContextRanges.Add(new ProgramContextRange(_doc, context));
            return base.VisitProgram(context);
        }

        public override object VisitEq_expr([NotNull] NoteExpressionParser.Eq_exprContext context)
        {

            return base.VisitEq_expr(context);
        }

        /// <summary>
        /// Passed through. Field names are resolved only in VisitAssignment and VisitGetFieldValue.
        /// </summary>
        public override object VisitAssignOrGetFieldValue([NotNull] NoteExpressionParser.AssignOrGetFieldValueContext context)
        {
            return base.VisitAssignOrGetFieldValue(context);
        }
        public override object VisitValue([NotNull] NoteExpressionParser.ValueContext context)
        {
            return base.VisitValue(context);
        }

        /// <summary>
        /// Every block-command override from here down follows one pattern: give AddContextRange
        /// the node plus its opening and closing command tokens, then hand the node to the base
        /// visit. Anything recorded for the block's contents therefore comes after the block's own
        /// range.
        /// </summary>
        public override object VisitInsertAllergy([NotNull] NoteExpressionParser.InsertAllergyContext context)
        {
            // A generated token accessor returns null when that token is absent from the recovered
            // tree, e.g. an unclosed block. AddContextRange receives that null unchanged.
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLERGY(), context.END_INSERT_ALLERGY());
            return base.VisitInsertAllergy(context);
        }
        /// <summary>
        /// The InsertAll form differs from the single Insert form only in the command tokens
        /// passed. Both go into the same ContextRanges list.
        /// </summary>
        public override object VisitInsertAllAllergy([NotNull] NoteExpressionParser.InsertAllAllergyContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLALLERGY(), context.END_INSERT_ALLALLERGY());
            return base.VisitInsertAllAllergy(context);
        }
        /// <summary>
        /// New commands share ContextRanges with Insert commands. The Delete methods later tell
        /// them apart by the flags on each range, not by which list holds them.
        /// </summary>
        public override object VisitNewAllergy([NotNull] NoteExpressionParser.NewAllergyContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_ALLERGY(), context.END_NEW_ALLERGY());
            return base.VisitNewAllergy(context);
        }
        public override object VisitNewAlcoholUse([NotNull] NoteExpressionParser.NewAlcoholUseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_ALCOHOLUSE(), context.END_NEW_ALCOHOLUSE());
            return base.VisitNewAlcoholUse(context);
        }
        public override object VisitInsertAlcoholUse([NotNull] NoteExpressionParser.InsertAlcoholUseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALCOHOLUSE(), context.END_INSERT_ALCOHOLUSE());
            return base.VisitInsertAlcoholUse(context);
        }
        public override object VisitInsertAllAlcoholUse([NotNull] NoteExpressionParser.InsertAllAlcoholUseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLALCOHOLUSE(), context.END_INSERT_ALLALCOHOLUSE());
            return base.VisitInsertAllAlcoholUse(context);
        }
        /// <summary>
        /// Chief complaint has its own Insert, InsertAll and New rules. Each adds one range for
        /// each matching node, so repeated blocks give repeated entries.
        /// </summary>
        public override object VisitInsertCC([NotNull] NoteExpressionParser.InsertCCContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CC(), context.END_INSERT_CC());
            return base.VisitInsertCC(context);
        }
        public override object VisitInsertAllCC([NotNull] NoteExpressionParser.InsertAllCCContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCC(), context.END_INSERT_ALLCC());
            return base.VisitInsertAllCC(context);
        }
        public override object VisitNewCC([NotNull] NoteExpressionParser.NewCCContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CC(), context.END_NEW_CC());
            return base.VisitNewCC(context);
        }
        public override object VisitInsertHPI([NotNull] NoteExpressionParser.InsertHPIContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_HPI(), context.END_INSERT_HPI());
            return base.VisitInsertHPI(context);
        }
        public override object VisitInsertAllHPI([NotNull] NoteExpressionParser.InsertAllHPIContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLHPI(), context.END_INSERT_ALLHPI());
            return base.VisitInsertAllHPI(context);
        }
        public override object VisitNewHPI([NotNull] NoteExpressionParser.NewHPIContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_HPI(), context.END_NEW_HPI());
            return base.VisitNewHPI(context);
        }
        /// <summary>
        /// Negative, positive and other ROS each have separate Insert, InsertAll and New rules with
        /// their own tokens, so they are recorded independently of one another.
        /// </summary>
        public override object VisitInsertNegativeROS([NotNull] NoteExpressionParser.InsertNegativeROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_NEGATIVEROS(), context.END_INSERT_NEGATIVEROS());
            return base.VisitInsertNegativeROS(context);
        }
        public override object VisitInsertAllNegativeROS([NotNull] NoteExpressionParser.InsertAllNegativeROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLNEGATIVEROS(), context.END_INSERT_ALLNEGATIVEROS());
            return base.VisitInsertAllNegativeROS(context);
        }
        public override object VisitNewNegativeROS([NotNull] NoteExpressionParser.NewNegativeROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_NEGATIVEROS(), context.END_NEW_NEGATIVEROS());
            return base.VisitNewNegativeROS(context);
        }
        public override object VisitInsertPositiveROS([NotNull] NoteExpressionParser.InsertPositiveROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_POSITIVEROS(), context.END_INSERT_POSITIVEROS());
            return base.VisitInsertPositiveROS(context);
        }
        public override object VisitInsertAllPositiveROS([NotNull] NoteExpressionParser.InsertAllPositiveROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLPOSITIVEROS(), context.END_INSERT_ALLPOSITIVEROS());
            return base.VisitInsertAllPositiveROS(context);
        }
        public override object VisitNewPositiveROS([NotNull] NoteExpressionParser.NewPositiveROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_POSITIVEROS(), context.END_NEW_POSITIVEROS());
            return base.VisitNewPositiveROS(context);
        }
        public override object VisitInsertOtherROS([NotNull] NoteExpressionParser.InsertOtherROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_OTHERROS(), context.END_INSERT_OTHERROS());
            return base.VisitInsertOtherROS(context);
        }
        public override object VisitInsertAllOtherROS([NotNull] NoteExpressionParser.InsertAllOtherROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLOTHERROS(), context.END_INSERT_ALLOTHERROS());
            return base.VisitInsertAllOtherROS(context);
        }
        public override object VisitNewOtherROS([NotNull] NoteExpressionParser.NewOtherROSContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_OTHERROS(), context.END_NEW_OTHERROS());
            return base.VisitNewOtherROS(context);
        }
        public override object VisitNewCustomTab([NotNull] NoteExpressionParser.NewCustomTabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CUSTOMTAB(), context.END_NEW_CUSTOMTAB());
            return base.VisitNewCustomTab(context);
        }
        public override object VisitInsertAllCustomTab([NotNull] NoteExpressionParser.InsertAllCustomTabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCUSTOMTAB(), context.END_INSERT_ALLCUSTOMTAB());
            return base.VisitInsertAllCustomTab(context);
        }
        public override object VisitInsertCustomTab([NotNull] NoteExpressionParser.InsertCustomTabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CUSTOMTAB(), context.END_INSERT_CUSTOMTAB());
            return base.VisitInsertCustomTab(context);
        }
        /// <summary>
        /// Each care plan related rule here and below (goal, health concern, treatment,
        /// instruction, provider, referral) records its own range. None is merged into the care
        /// plan's range.
        /// </summary>
        public override object VisitInsertAllCarePlan([NotNull] NoteExpressionParser.InsertAllCarePlanContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCARE_PLAN(), context.END_INSERT_ALLCARE_PLAN());
            return base.VisitInsertAllCarePlan(context);
        }
        public override object VisitNewCarePlan([NotNull] NoteExpressionParser.NewCarePlanContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CARE_PLAN(), context.END_NEW_CARE_PLAN());
            return base.VisitNewCarePlan(context);
        }
        public override object VisitInsertCarePlan([NotNull] NoteExpressionParser.InsertCarePlanContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CARE_PLAN(), context.END_INSERT_CARE_PLAN());
            return base.VisitInsertCarePlan(context);
        }

        public override object VisitInsertAllGoal([NotNull] NoteExpressionParser.InsertAllGoalContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLGOAL(), context.END_INSERT_ALLGOAL());
            return base.VisitInsertAllGoal(context);
        }
        public override object VisitNewGoal([NotNull] NoteExpressionParser.NewGoalContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_GOAL(), context.END_NEW_GOAL());
            return base.VisitNewGoal(context);
        }
        public override object VisitInsertGoal([NotNull] NoteExpressionParser.InsertGoalContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_GOAL(), context.END_INSERT_GOAL());
            return base.VisitInsertGoal(context);
        }
        public override object VisitInsertAllHealthConcern([NotNull] NoteExpressionParser.InsertAllHealthConcernContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLHEALTHCONCERN(), context.END_INSERT_ALLHEALTHCONCERN());
            return base.VisitInsertAllHealthConcern(context);
        }
        public override object VisitNewHealthConcern([NotNull] NoteExpressionParser.NewHealthConcernContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_HEALTHCONCERN(), context.END_NEW_HEALTHCONCERN());
            return base.VisitNewHealthConcern(context);
        }
        public override object VisitInsertHealthConcern([NotNull] NoteExpressionParser.InsertHealthConcernContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_HEALTHCONCERN(), context.END_INSERT_HEALTHCONCERN());
            return base.VisitInsertHealthConcern(context);
        }
        public override object VisitInsertAllTreatment([NotNull] NoteExpressionParser.InsertAllTreatmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLTREATMENT(), context.END_INSERT_ALLTREATMENT());
            return base.VisitInsertAllTreatment(context);
        }
        public override object VisitNewTreatment([NotNull] NoteExpressionParser.NewTreatmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_TREATMENT(), context.END_NEW_TREATMENT());
            return base.VisitNewTreatment(context);
        }
        public override object VisitInsertTreatment([NotNull] NoteExpressionParser.InsertTreatmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_TREATMENT(), context.END_INSERT_TREATMENT());
            return base.VisitInsertTreatment(context);
        }
        public override object VisitInsertAllCarePlanInstruction([NotNull] NoteExpressionParser.InsertAllCarePlanInstructionContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCARE_PLAN_INSTRUCTION(), context.END_INSERT_ALLCARE_PLAN_INSTRUCTION());
            return base.VisitInsertAllCarePlanInstruction(context);
        }
        public override object VisitNewCarePlanInstruction([NotNull] NoteExpressionParser.NewCarePlanInstructionContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CARE_PLAN_INSTRUCTION(), context.END_NEW_CARE_PLAN_INSTRUCTION());
            return base.VisitNewCarePlanInstruction(context);
        }
        public override object VisitInsertCarePlanInstruction([NotNull] NoteExpressionParser.InsertCarePlanInstructionContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CARE_PLAN_INSTRUCTION(), context.END_INSERT_CARE_PLAN_INSTRUCTION());
            return base.VisitInsertCarePlanInstruction(context);
        }
        public override object VisitInsertAllCarePlanProvider([NotNull] NoteExpressionParser.InsertAllCarePlanProviderContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCARE_PLAN_PROVIDER(), context.END_INSERT_ALLCARE_PLAN_PROVIDER());
            return base.VisitInsertAllCarePlanProvider(context);
        }
        public override object VisitNewCarePlanProvider([NotNull] NoteExpressionParser.NewCarePlanProviderContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CARE_PLAN_PROVIDER(), context.END_NEW_CARE_PLAN_PROVIDER());
            return base.VisitNewCarePlanProvider(context);
        }
        public override object VisitInsertCarePlanProvider([NotNull] NoteExpressionParser.InsertCarePlanProviderContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CARE_PLAN_PROVIDER(), context.END_INSERT_CARE_PLAN_PROVIDER());
            return base.VisitInsertCarePlanProvider(context);
        }
        public override object VisitInsertAllCarePlanReferral([NotNull] NoteExpressionParser.InsertAllCarePlanReferralContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCARE_PLAN_REFERRAL(), context.END_INSERT_ALLCARE_PLAN_REFERRAL());
            return base.VisitInsertAllCarePlanReferral(context);
        }
        public override object VisitNewCarePlanReferral([NotNull] NoteExpressionParser.NewCarePlanReferralContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CARE_PLAN_REFERRAL(), context.END_NEW_CARE_PLAN_REFERRAL());
            return base.VisitNewCarePlanReferral(context);
        }
        public override object VisitInsertCarePlanReferral([NotNull] NoteExpressionParser.InsertCarePlanReferralContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CARE_PLAN_REFERRAL(), context.END_INSERT_CARE_PLAN_REFERRAL());
            return base.VisitInsertCarePlanReferral(context);
        }
        public override object VisitInsertClinicalAssessment([NotNull] NoteExpressionParser.InsertClinicalAssessmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CLINICAL_ASSESSMENT(), context.END_INSERT_CLINICAL_ASSESSMENT());
            return base.VisitInsertClinicalAssessment(context);
        }
        public override object VisitInsertAllClinicalAssessment([NotNull] NoteExpressionParser.InsertAllClinicalAssessmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCLINICAL_ASSESSMENT(), context.END_INSERT_ALLCLINICAL_ASSESSMENT());
            return base.VisitInsertAllClinicalAssessment(context);
        }
        public override object VisitNewClinicalAssessment([NotNull] NoteExpressionParser.NewClinicalAssessmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CLINICAL_ASSESSMENT(), context.END_NEW_CLINICAL_ASSESSMENT());
            return base.VisitNewClinicalAssessment(context);
        }
        public override object VisitInsertClinicalEncounter([NotNull] NoteExpressionParser.InsertClinicalEncounterContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CLINICAL_ENCOUNTER(), context.END_INSERT_CLINICAL_ENCOUNTER());
            return base.VisitInsertClinicalEncounter(context);
        }
        public override object VisitInsertAllClinicalEncounter([NotNull] NoteExpressionParser.InsertAllClinicalEncounterContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCLINICAL_ENCOUNTER(), context.END_INSERT_ALLCLINICAL_ENCOUNTER());
            return base.VisitInsertAllClinicalEncounter(context);
        }
        public override object VisitNewClinicalEncounter([NotNull] NoteExpressionParser.NewClinicalEncounterContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CLINICAL_ENCOUNTER(), context.END_NEW_CLINICAL_ENCOUNTER());
            return base.VisitNewClinicalEncounter(context);
        }
        public override object VisitInsertCondition([NotNull] NoteExpressionParser.InsertConditionContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_CONDITION(), context.END_INSERT_CONDITION());
            return base.VisitInsertCondition(context);
        }
        public override object VisitInsertAllCondition([NotNull] NoteExpressionParser.InsertAllConditionContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLCONDITION(), context.END_INSERT_ALLCONDITION());
            return base.VisitInsertAllCondition(context);
        }
        public override object VisitNewCondition([NotNull] NoteExpressionParser.NewConditionContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_CONDITION(), context.END_NEW_CONDITION());
            return base.VisitNewCondition(context);
        }
        public override object VisitInsertDiet([NotNull] NoteExpressionParser.InsertDietContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_DIET(), context.END_INSERT_DIET());
            return base.VisitInsertDiet(context);
        }
        public override object VisitInsertAllDiet([NotNull] NoteExpressionParser.InsertAllDietContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLDIET(), context.END_INSERT_ALLDIET());
            return base.VisitInsertAllDiet(context);
        }
        public override object VisitNewDiet([NotNull] NoteExpressionParser.NewDietContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_DIET(), context.END_NEW_DIET());
            return base.VisitNewDiet(context);
        }
        public override object VisitInsertExercise([NotNull] NoteExpressionParser.InsertExerciseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_EXERCISE(), context.END_INSERT_EXERCISE());
            return base.VisitInsertExercise(context);
        }
        public override object VisitInsertAllExercise([NotNull] NoteExpressionParser.InsertAllExerciseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLEXERCISE(), context.END_INSERT_ALLEXERCISE());
            return base.VisitInsertAllExercise(context);
        }
        public override object VisitNewExercise([NotNull] NoteExpressionParser.NewExerciseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_EXERCISE(), context.END_NEW_EXERCISE());
            return base.VisitNewExercise(context);
        }
        /// <summary>
        /// This block-level node records the family history range. The family history
        /// assignment-or-get rules near the top add none.
        /// </summary>
        public override object VisitNewFamilyHistory([NotNull] NoteExpressionParser.NewFamilyHistoryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_FAMILYHISTORY(), context.END_NEW_FAMILYHISTORY());
            return base.VisitNewFamilyHistory(context);
        }
        public override object VisitInsertAllFamilyHistory([NotNull] NoteExpressionParser.InsertAllFamilyHistoryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLFAMILYHISTORY(), context.END_INSERT_ALLFAMILYHISTORY());
            return base.VisitInsertAllFamilyHistory(context);
        }
        public override object VisitInsertFamilyHistory([NotNull] NoteExpressionParser.InsertFamilyHistoryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_FAMILYHISTORY(), context.END_INSERT_FAMILYHISTORY());
            return base.VisitInsertFamilyHistory(context);
        }
        public override object VisitNewDrugUse([NotNull] NoteExpressionParser.NewDrugUseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_DRUGUSE(), context.END_NEW_DRUGUSE());
            return base.VisitNewDrugUse(context);
        }
        public override object VisitInsertAllDrugUse([NotNull] NoteExpressionParser.InsertAllDrugUseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLDRUGUSE(), context.END_INSERT_ALLDRUGUSE());
            return base.VisitInsertAllDrugUse(context);
        }
        public override object VisitInsertDrugUse([NotNull] NoteExpressionParser.InsertDrugUseContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_DRUGUSE(), context.END_INSERT_DRUGUSE());
            return base.VisitInsertDrugUse(context);
        }
        public override object VisitInsertImmunization([NotNull] NoteExpressionParser.InsertImmunizationContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_IMMUNIZATION(), context.END_INSERT_IMMUNIZATION());
            return base.VisitInsertImmunization(context);
        }
        public override object VisitInsertAllImmunization([NotNull] NoteExpressionParser.InsertAllImmunizationContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLIMMUNIZATION(), context.END_INSERT_ALLIMMUNIZATION());
            return base.VisitInsertAllImmunization(context);
        }
        public override object VisitNewImmunization([NotNull] NoteExpressionParser.NewImmunizationContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_IMMUNIZATION(), context.END_NEW_IMMUNIZATION());
            return base.VisitNewImmunization(context);
        }
        public override object VisitNewSmoking([NotNull] NoteExpressionParser.NewSmokingContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_SMOKING(), context.END_NEW_SMOKING());
            return base.VisitNewSmoking(context);
        }
        public override object VisitInsertAllSmoking([NotNull] NoteExpressionParser.InsertAllSmokingContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLSMOKING(), context.END_INSERT_ALLSMOKING());
            return base.VisitInsertAllSmoking(context);
        }
        public override object VisitInsertSmoking([NotNull] NoteExpressionParser.InsertSmokingContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_SMOKING(), context.END_INSERT_SMOKING());
            return base.VisitInsertSmoking(context);
        }
        public override object VisitInsertAllPastSurgery([NotNull] NoteExpressionParser.InsertAllPastSurgeryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLPASTSURGERY(), context.END_INSERT_ALLPASTSURGERY());
            return base.VisitInsertAllPastSurgery(context);
        }
        public override object VisitNewPastSurgery([NotNull] NoteExpressionParser.NewPastSurgeryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_PASTSURGERY(), context.END_NEW_PASTSURGERY());
            return base.VisitNewPastSurgery(context);
        }
        public override object VisitInsertPastSurgery([NotNull] NoteExpressionParser.InsertPastSurgeryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_PASTSURGERY(), context.END_INSERT_PASTSURGERY());
            return base.VisitInsertPastSurgery(context);
        }
        /// <summary>
        /// Lab and text lab are separate rules with separate tokens, so each records under its own
        /// override.
        /// </summary>
        public override object VisitInsertAllLab([NotNull] NoteExpressionParser.InsertAllLabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLLAB(), context.END_INSERT_ALLLAB());
            return base.VisitInsertAllLab(context);
        }
        public override object VisitInsertLab([NotNull] NoteExpressionParser.InsertLabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_LAB(), context.END_INSERT_LAB());
            return base.VisitInsertLab(context);
        }
        public override object VisitNewLab([NotNull] NoteExpressionParser.NewLabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_LAB(), context.END_NEW_LAB());
            return base.VisitNewLab(context);
        }
        public override object VisitInsertPastIllness([NotNull] NoteExpressionParser.InsertPastIllnessContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_PASTILLNESS(), context.END_INSERT_PASTILLNESS());
            return base.VisitInsertPastIllness(context);
        }
        public override object VisitNewPastIllness([NotNull] NoteExpressionParser.NewPastIllnessContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_PASTILLNESS(), context.END_NEW_PASTILLNESS());
            return base.VisitNewPastIllness(context);
        }
        public override object VisitInsertAllPastIllness([NotNull] NoteExpressionParser.InsertAllPastIllnessContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLPASTILLNESS(), context.END_INSERT_ALLPASTILLNESS());
            return base.VisitInsertAllPastIllness(context);
        }
        public override object VisitNewSocialHistory([NotNull] NoteExpressionParser.NewSocialHistoryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_SOCIALHISTORY(), context.END_NEW_SOCIALHISTORY());
            return base.VisitNewSocialHistory(context);
        }
        public override object VisitInsertAllSocialHistory([NotNull] NoteExpressionParser.InsertAllSocialHistoryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLSOCIALHISTORY(), context.END_INSERT_ALLSOCIALHISTORY());
            return base.VisitInsertAllSocialHistory(context);
        }
        public override object VisitInsertSocialHistory([NotNull] NoteExpressionParser.InsertSocialHistoryContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_SOCIALHISTORY(), context.END_INSERT_SOCIALHISTORY());
            return base.VisitInsertSocialHistory(context);
        }
        public override object VisitInsertOrder([NotNull] NoteExpressionParser.InsertOrderContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ORDER(), context.END_INSERT_ORDER());
            return base.VisitInsertOrder(context);
        }
        public override object VisitInsertAllOrder([NotNull] NoteExpressionParser.InsertAllOrderContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLORDER(), context.END_INSERT_ALLORDER());
            return base.VisitInsertAllOrder(context);
        }
        public override object VisitNewOrder([NotNull] NoteExpressionParser.NewOrderContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_ORDER(), context.END_NEW_ORDER());
            return base.VisitNewOrder(context);
        }
        public override object VisitInsertProblem([NotNull] NoteExpressionParser.InsertProblemContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_PROBLEM(), context.END_INSERT_PROBLEM());
            return base.VisitInsertProblem(context);
        }
        public override object VisitNewProblem([NotNull] NoteExpressionParser.NewProblemContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_PROBLEM(), context.END_NEW_PROBLEM());
            return base.VisitNewProblem(context);
        }
        public override object VisitInsertAllProblem([NotNull] NoteExpressionParser.InsertAllProblemContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLPROBLEM(), context.END_INSERT_ALLPROBLEM());
            return base.VisitInsertAllProblem(context);
        }
        public override object VisitInsertMedication([NotNull] NoteExpressionParser.InsertMedicationContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_MEDICATION(), context.END_INSERT_MEDICATION());
            return base.VisitInsertMedication(context);
        }
        public override object VisitInsertAllMedication([NotNull] NoteExpressionParser.InsertAllMedicationContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLMEDICATION(), context.END_INSERT_ALLMEDICATION());
            return base.VisitInsertAllMedication(context);
        }
        public override object VisitNewMedication([NotNull] NoteExpressionParser.NewMedicationContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_MEDICATION(), context.END_NEW_MEDICATION());
            return base.VisitNewMedication(context);
        }
        public override object VisitInsertAllTextLab([NotNull] NoteExpressionParser.InsertAllTextLabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLTEXTLAB(), context.END_INSERT_ALLTEXTLAB());
            return base.VisitInsertAllTextLab(context);
        }
        public override object VisitInsertTextLab([NotNull] NoteExpressionParser.InsertTextLabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_TEXTLAB(), context.END_INSERT_TEXTLAB());
            return base.VisitInsertTextLab(context);
        }
        public override object VisitNewTextLab([NotNull] NoteExpressionParser.NewTextLabContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_TEXTLAB(), context.END_NEW_TEXTLAB());
            return base.VisitNewTextLab(context);
        }
        public override object VisitNewVital([NotNull] NoteExpressionParser.NewVitalContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_VITAL(), context.END_NEW_VITAL());
            return base.VisitNewVital(context);
        }
        public override object VisitInsertVital([NotNull] NoteExpressionParser.InsertVitalContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_VITAL(), context.END_INSERT_VITAL());
            return base.VisitInsertVital(context);
        }
        public override object VisitInsertAllVital([NotNull] NoteExpressionParser.InsertAllVitalContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLVITAL(), context.END_INSERT_ALLVITAL());
            return base.VisitInsertAllVital(context);
        }

        public override object VisitNewAmendment([NotNull] NoteExpressionParser.NewAmendmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_AMENDMENT(), context.END_NEW_AMENDMENT());
            return base.VisitNewAmendment(context);
        }

        /// <summary>
        /// Practice has only an Insert form in this class, so a practice block is recorded through
        /// this override alone.
        /// </summary>
        public override object VisitInsertPractice([NotNull] NoteExpressionParser.InsertPracticeContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_PRACTICE(), context.END_INSERT_PRACTICE());
            return base.VisitInsertPractice(context);
        }

        public override object VisitInsertAmendment([NotNull] NoteExpressionParser.InsertAmendmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_AMENDMENT(), context.END_INSERT_AMENDMENT());
            return base.VisitInsertAmendment(context);
        }
        public override object VisitInsertAllAmendment([NotNull] NoteExpressionParser.InsertAllAmendmentContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLAMENDMENT(), context.END_INSERT_ALLAMENDMENT());
            return base.VisitInsertAllAmendment(context);
        }

        public override object VisitNewTeleHealth([NotNull] NoteExpressionParser.NewTeleHealthContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_NEW_TELEHEALTH(), context.END_NEW_TELEHEALTH());
            return base.VisitNewTeleHealth(context);
        }

        public override object VisitInsertTeleHealth([NotNull] NoteExpressionParser.InsertTeleHealthContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_TELEHEALTH(), context.END_INSERT_TELEHEALTH());
            return base.VisitInsertTeleHealth(context);
        }
        public override object VisitInsertAllTeleHealth([NotNull] NoteExpressionParser.InsertAllTeleHealthContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_ALLTELEHEALTH(), context.END_INSERT_ALLTELEHEALTH());
            return base.VisitInsertAllTeleHealth(context);
        }
        /// <summary>
        /// Next pending schedule likewise has only an Insert form here.
        /// </summary>
        public override object VisitInsertNextPendingSchedule([NotNull] NoteExpressionParser.InsertNextPendingScheduleContext context)
        {
            DocumentData.AddContextRange(_doc, context, context.START_INSERT_NEXTPENDINGSCHEDULE(), context.END_INSERT_NEXTPENDINGSCHEDULE());
            return base.VisitInsertNextPendingSchedule(context);
        }

        /// <summary>
        /// Any node passed to this method that implements IHistoryAllTodayRuleContext adds one
        /// AllTodayRanges entry per marker present, and then its children are walked.
        /// VisitAssignment and VisitGetFieldValue return without calling base, so this method is
        /// never invoked for those nodes' children.
        /// </summary>
        public override object VisitChildren(Antlr4.Runtime.Tree.IRuleNode node)
        {
            // A node that does not implement the interface yields null and is only walked.
            IHistoryAllTodayRuleContext c = (node as IHistoryAllTodayRuleContext);
            if (c != null)
            {
                if (c.All != null)
                {
                    DocumentData.AllTodayRanges.Add(new HistoryAllTodayRange(_doc, c as ParserRuleContext, c.All, false));
                }
                if (c.Today != null)
                {
                    // The last argument tells the markers apart: false for All, true for Today.
                    // The two checks are independent, so one node can add none, one or two ranges.
                    DocumentData.AllTodayRanges.Add(new HistoryAllTodayRange(_doc, c as ParserRuleContext, c.Today, true));
                }

            }

            // Always continues into the children, so nested nodes with markers are found whatever
            // this node recorded.
            return base.VisitChildren(node);
        }

        /// <summary>
        /// Resolves the assigned field name using the node's field group IDs plus Dc and Tabs, then
        /// files the outcome. A writable field gets an AssignValueFieldRange and a read-only field
        /// goes to WrittenForbiddenFields. An unresolved name goes to NotExistFields unless it is a
        /// keyboard assignment field. Returns null without calling base, so this visitor never
        /// walks an assignment's children.
        /// </summary>
        public override object VisitAssignment([NotNull] NoteExpressionParser.AssignmentContext context)
        {
            // Used only to get FieldName for the keyboard check below. The resolved field object
            // is what gets stored.
            AssignmentNode aa = new AssignmentNode(context.ASSIGNMENT().GetText());
            var list = GetFieldGroupIDs(context);
            ResolverData resolverData = new ResolverData(Dc, list, Tabs);
            var field = new AssignValueField(context, context.ASSIGNMENT(), resolverData);
            if (field.ResolveResult.HasValidFieldName)
            {
                // A read-only field is reported and gets no range, so it never appears in
                // AssignFieldRanges.
                if (field.FieldID.CanWrite == false)
                {
                    DocumentData.WrittenForbiddenFields.Add(field);
                    return null;
                }
                // The range covers the whole assignment node, unlike fetch ranges, which cover
                // only the GET_FIELD_VALUE token.
                var range = new AssignValueFieldRange(Document, context.CreateDocumentRange(Document), field);
                DocumentData.AssignFieldRanges.Add(range);
            }
            else if (NoteMacroHelper.IsKeyboardAssignmentField(aa.FieldName) == false)
            {
                // Reached only for an unresolved name that is not a keyboard assignment field. An
                // unresolved keyboard field yields neither a range nor an error.
                DocumentData.NotExistFields.Add(field);
            }

            return null;
        }
        /// <summary>
        /// Resolves a field read like VisitAssignment does, but with no write check and no keyboard
        /// exemption, so every unresolved name is reported. Returns null without descending into
        /// the children.
        /// </summary>
        public override object VisitGetFieldValue([NotNull] NoteExpressionParser.GetFieldValueContext context)
        {
            var list = GetFieldGroupIDs(context);
            ResolverData resolverData = new ResolverData(Dc, list, Tabs);
            var field = new FetchValueField(context, context.GET_FIELD_VALUE(), resolverData);
            if (field.ResolveResult.HasValidFieldName)
            {
                // A field in the embedded system group is wrapped by
                // EmbeddedSystemFetchValueField.CreateInstance before its range is stored. Any
                // other resolved field is stored as it is. Each branch adds exactly one fetch
                // range.
                if (field.ResolveResult.Command.FieldID.Group.ID == FieldGroupID.EmbededSystem.ID)
                {
                    field = EmbeddedSystemFetchValueField.CreateInstance(field);
                    DocumentData.FetchFieldRanges.Add(new FetchValueFieldRange(context.GET_FIELD_VALUE().CreateDocumentRange(Document), field));
                    return null;
                }

                DocumentData.FetchFieldRanges.Add(new FetchValueFieldRange(context.GET_FIELD_VALUE().CreateDocumentRange(Document), field));
                return null;
            }

            // Unresolved fetches produce no range, so DeleteEmptyGridColumns and
            // DeleteEmptyGridRows never see their tables.
            DocumentData.NotExistFields.Add(field);
            return null;
        }
        /// <summary>
        /// The result has a fixed order: unknown fields, then read-only fields, then syntax errors,
        /// then DateTime mismatches. Within each group, entries keep the order they were recorded
        /// in. The only caller passes true; passing false would leave out the unknown-field group.
        /// </summary>
        private ReadOnlyCollection<NoteErrorInfo> GetErrors(bool includeNotExistsField)
        {
            List<NoteErrorInfo> list = new List<NoteErrorInfo>();
            if (includeNotExistsField)
            {
                foreach (var item in DocumentData.NotExistFields)
                {
                    list.Add(NoteErrorInfo.CreateInstanceForDoesNotExistField(item));
                }
            }

            foreach (var item in DocumentData.WrittenForbiddenFields)
            {
                list.Add(NoteErrorInfo.CreateInstanceForReadOnlyField(item));
            }

            list.AddRange(SyntaxErrors);
            list.AddRange(GetTypeCodeErrorInfos());
            return new ReadOnlyCollection<NoteErrorInfo>(list);
        }
        /// <summary>
        /// Reports assign fields that carry a DateTime value when their command type is not marked
        /// DateTime by FieldTypeCodeAttribute. The attribute is read from the runtime type of
        /// item.Command. A missing attribute gives null, which also counts as a mismatch. Fields
        /// with any other value type are never checked.
        /// </summary>
        private IList<NoteErrorInfo> GetTypeCodeErrorInfos()
        {
            IList<NoteErrorInfo> list = new List<NoteErrorInfo>();
            foreach (var item in DocumentData.GetAssignFields())
            {
                TypeCode? tc = item.Command.GetType().GetCustomAttribute<FieldTypeCodeAttribute>()?.TypeCode;
                if (item.ValueType == AssigmentDataType.DateTime)
                {
                    if (tc == TypeCode.DateTime)
                    {
                        continue;
                    }

                    // Example: a field named Visit whose command is marked TypeCode.String, given
                    // a DateTime value, yields "Visit'DataType isn't DateTime." with the token's
                    // line and column. Line and column are null when the token or its symbol is
                    // null.
                    list.Add(new NoteErrorInfo($"{ item.FieldName}'DataType isn't DateTime.", item.Token?.Symbol?.Line, item.Token?.Symbol?.Column));
                }
            }
            return list;
        }
    }
}
