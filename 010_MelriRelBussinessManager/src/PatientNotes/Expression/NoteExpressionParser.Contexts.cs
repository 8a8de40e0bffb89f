// Hand-written halves of the generated note parser's contexts: scope contexts know their field groups and
// marker tokens, history markers their commands, the program its first and last token, and IF evaluates itself.
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes
{
    /// <summary>
    /// A marker interface that adds no members to IScopeRuleContext. The single-record insert
    /// contexts implement it, so their kind can be told apart by a type test alone.
    /// </summary>
    public interface IInsertScopeRuleContext : IScopeRuleContext { }

    /// <summary>
    /// The marker for the insert-all contexts, whose boundary tokens are the ALL forms such as
    /// START_INSERT_ALLVITAL.
    /// </summary>
    public interface IInsertAllScopeRuleContext : IScopeRuleContext { }

    /// <summary>
    /// The marker for the new-record contexts, whose boundary tokens are the START_NEW_ and
    /// END_NEW_ pairs.
    /// </summary>
    public interface INewScopeRuleContext : IScopeRuleContext { }
}

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
public partial class NoteExpressionParser
{
    public partial class ProgramContext
    {
        /// <summary>
        /// Returns the first terminal of the whole parse tree that is not the end-of-file token the
        /// parser appends. Terminals walks the tree depth-first, left to right. For a program whose
        /// tokens are A B C followed by EOF, this gives A. FirstOrDefault stops the lazy walk at
        /// the first match, so the rest of the tree is not visited. A tree holding only EOF gives
        /// null.
        /// </summary>
        public ITerminalNode StartToken => Terminals(this).FirstOrDefault(x => x.Symbol.Type != TokenConstants.Eof);

        /// <summary>
        /// Returns the last non-EOF terminal; for A B C EOF this is C, so StartToken and EndToken
        /// together bound the program's text without the sentinel. LastOrDefault has to run the
        /// walk over every node, so its cost grows with the size of the tree.
        /// </summary>
        public ITerminalNode EndToken => Terminals(this).LastOrDefault(x => x.Symbol.Type != TokenConstants.Eof);

        /// <summary>
        /// Lazy recursive iterator that yields leaves in source order. ANTLR error nodes also
        /// implement ITerminalNode, so tokens the parser marked as errors come out of the walk as
        /// well. Each nesting level re-yields the results of the level below it.
        /// </summary>
        private static IEnumerable<ITerminalNode> Terminals(IParseTree tree)
        {
            // A terminal is a leaf. It is yielded on its own and its children are never examined.
            if (tree is ITerminalNode node)
            {
                yield return node;
                // Ends the leaf case here, so the child loop below runs only for rule contexts.
                yield break;
            }
            // Children are visited by index, which is their order in the source, so the flattened
            // sequence keeps token order.
            for (int i = 0; i < tree.ChildCount; i++)
                foreach (var t in Terminals(tree.GetChild(i))) yield return t;
        }
    }

    public partial class If_statementContext
    {
        // Sets the statement's result to the branch its condition selects (none: no ELSE and a false condition).
        public void Eval(UpdateGuideDocumentVisitor visitor)
        {
            // Looks up the range that the error visitor keeps for this exact context. The as-cast
            // gives null when no range is registered or when the registered range is of another
            // type.
            var range = visitor.DocumentErrorVisitor.GetContextDocumentRange(this) as IfStatmentRange;
            // In that case nothing is set and no exception is thrown, so the statement simply gets
            // no result.
            if (range == null)
                return;
            // No text is changed here. The method only chooses which of the two block ranges
            // already held on the IfStatmentRange becomes the result. For example, a condition
            // that compares equal sets ResultRange to IfTrueBlockRange.
            range.ResultRange = Eval(boolean_expr(), visitor) ? range.IfTrueBlockRange : range.IfFalseBlockRange;
        }

        /// <summary>
        /// Recursive evaluator over the condition tree. Any node kind not matched below counts as
        /// false, and so does a null child that a parse error left behind.
        /// </summary>
        private static bool Eval(Boolean_exprContext expr, UpdateGuideDocumentVisitor visitor)
        {
            switch (expr)
            {
                // The && short-circuits: when the left operand is false, the right operand is
                // never evaluated, so its field values are never read.
                case AndExpressionContext and:
                    return Eval(and.boolean_expr(0), visitor) && Eval(and.boolean_expr(1), visitor);
                // The || short-circuits: a true left operand skips the right operand entirely.
                case OrExpressionContext or:
                    return Eval(or.boolean_expr(0), visitor) || Eval(or.boolean_expr(1), visitor);
                // A comparison node. Its two operands are compared as text, never as numbers or
                // dates, so "10" and "10.0" differ.
                case Eq_exprContext eq:
                    var real = eq.real_expr();
                    // A missing comparison, or one with fewer than two values, is false for != as
                    // well as for =, because this return comes before the NOTEQUALS test.
                    if (real == null || real.value().Length < 2)
                        return false;
                    // Only the first two values are compared, and any further values are ignored.
                    // The comparison is ordinal and ignores case; both sides are already trimmed
                    // by Value. Example: the constant "Male" and a field that reads "male "
                    // compare equal.
                    bool equal = string.Equals(Value(real.value(0), visitor), Value(real.value(1), visitor), System.StringComparison.OrdinalIgnoreCase);
                    // A NOTEQUALS token inverts the result: "Male" against "male " with != gives
                    // false.
                    return real.NOTEQUALS() != null ? !equal : equal;
            }
            // Reached for every other Boolean_exprContext subtype and for a null expression.
            return false;
        }

        // A quoted constant without its quotes, or the value the field reads from its bound entity.
        private static string Value(ValueContext value, UpdateGuideDocumentVisitor visitor)
        {
            // A quoted constant takes priority. The field path is tried only when the value holds
            // no constant.
            var constant = value.CONSTANTVALUE_WITH_QUOTE();
            // Trim('"') strips every leading and trailing quote character, and Trim then removes
            // the outer white space. Example: the token " Yes " becomes Yes, and "" becomes the
            // empty string.
            if (constant != null)
                return constant.GetText().Trim('"').Trim();
            // The null-conditional chain leaves node null when the value has no field part.
            var node = value.getFieldValue()?.GET_FIELD_VALUE();
            // The terminal node itself is the key: DocumentData maps it to the fetch-field range
            // built for that spot, and that range carries the bound Field. When no range is found,
            // field is null.
            var field = node == null ? null : visitor.DocumentErrorVisitor.DocumentData.GetFetchFieldRange(node)?.Field;
            // Any null along the chain yields the empty string. A field that cannot be resolved
            // therefore compares equal to the constant "" and unequal to every non-empty constant.
            return field?.GetEntityValue()?.ToString()?.Trim() ?? string.Empty;
        }
    }


    public partial class InsertVitalContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Insert form of the Vital scope. Each read builds a new list, so a caller that adds to or
        /// clears it changes only its own copy. Every scope context lists exactly one group, except
        /// the three CustomTab ones, whose list is empty.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Vital };
        /// <summary>
        /// The START_/END_ accessors are generated by the parser and return null when this context
        /// holds no such token, so callers of StartToken and EndToken must allow for null.
        /// </summary>
        public ITerminalNode StartToken => START_INSERT_VITAL();
        public ITerminalNode EndToken => END_INSERT_VITAL();
        /// <summary>
        /// An auto-property that starts at 0. No context here writes it, so its value is whatever
        /// outside code assigns during a pass.
        /// </summary>
        public int NewID { get; set; }
    }

    public partial class InsertAllVitalContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all form of Vital. It lists the same group as the insert form and differs only in
        /// its ALL markers and marker interface, so the kind of a scope has to be read from its
        /// type, not its groups.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Vital };
        public ITerminalNode StartToken => START_INSERT_ALLVITAL();
        public ITerminalNode EndToken => END_INSERT_ALLVITAL();
        public int NewID { get; set; }
    }

    public partial class NewVitalContext : INewScopeRuleContext
    {
        /// <summary>
        /// New form of Vital, told apart by INewScopeRuleContext and the START_NEW_/END_NEW_ pair.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Vital };
        public ITerminalNode StartToken => START_NEW_VITAL();
        public ITerminalNode EndToken => END_NEW_VITAL();
        public int NewID { get; set; }
    }

    public partial class InsertAllergyContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// All three Allergy forms map to FieldGroupID.PatientAllergy.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientAllergy };
        public ITerminalNode StartToken => START_INSERT_ALLERGY();
        public ITerminalNode EndToken => END_INSERT_ALLERGY();
        public int NewID { get; set; }
    }

    public partial class InsertAllAllergyContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Allergy: the same PatientAllergy group, bounded by the ALLALLERGY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientAllergy };
        public ITerminalNode StartToken => START_INSERT_ALLALLERGY();
        public ITerminalNode EndToken => END_INSERT_ALLALLERGY();
        public int NewID { get; set; }
    }

    public partial class NewAllergyContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Allergy: the same PatientAllergy group, bounded by the NEW_ALLERGY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientAllergy };
        public ITerminalNode StartToken => START_NEW_ALLERGY();
        public ITerminalNode EndToken => END_NEW_ALLERGY();
        public int NewID { get; set; }
    }

    public partial class InsertTextLabContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Text lab scopes map to FieldGroupID.TextLab. This group is kept apart from LabResult,
        /// which the Lab scopes use.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.TextLab };
        public ITerminalNode StartToken => START_INSERT_TEXTLAB();
        public ITerminalNode EndToken => END_INSERT_TEXTLAB();
        public int NewID { get; set; }
    }

    public partial class InsertAllTextLabContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all TextLab: the TextLab group between the ALLTEXTLAB markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.TextLab };
        public ITerminalNode StartToken => START_INSERT_ALLTEXTLAB();
        public ITerminalNode EndToken => END_INSERT_ALLTEXTLAB();
        public int NewID { get; set; }
    }

    public partial class NewTextLabContext : INewScopeRuleContext
    {
        /// <summary>
        /// New TextLab: the TextLab group between the NEW_TEXTLAB markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.TextLab };
        public ITerminalNode StartToken => START_NEW_TEXTLAB();
        public ITerminalNode EndToken => END_NEW_TEXTLAB();
        public int NewID { get; set; }
    }

    public partial class InsertSocialHistoryContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Social history scopes map to the SocialHistory group. Smoking, DrugUse, AlcoholUse, Diet
        /// and Exercise each have their own separate group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.SocialHistory };
        public ITerminalNode StartToken => START_INSERT_SOCIALHISTORY();
        public ITerminalNode EndToken => END_INSERT_SOCIALHISTORY();
        public int NewID { get; set; }
    }

    public partial class InsertAllSocialHistoryContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all SocialHistory, bounded by the ALLSOCIALHISTORY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.SocialHistory };
        public ITerminalNode StartToken => START_INSERT_ALLSOCIALHISTORY();
        public ITerminalNode EndToken => END_INSERT_ALLSOCIALHISTORY();
        public int NewID { get; set; }
    }

    public partial class NewSocialHistoryContext : INewScopeRuleContext
    {
        /// <summary>
        /// New SocialHistory, bounded by the NEW_SOCIALHISTORY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.SocialHistory };
        public ITerminalNode StartToken => START_NEW_SOCIALHISTORY();
        public ITerminalNode EndToken => END_NEW_SOCIALHISTORY();
        public int NewID { get; set; }
    }

    public partial class InsertSmokingContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Smoking scopes map to the Smoking group. The matching history keywords below are named
        /// TOBACCO_USE, not Smoking.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Smoking };
        public ITerminalNode StartToken => START_INSERT_SMOKING();
        public ITerminalNode EndToken => END_INSERT_SMOKING();
        public int NewID { get; set; }
    }

    public partial class InsertAllSmokingContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Smoking: the Smoking group between the ALLSMOKING markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Smoking };
        public ITerminalNode StartToken => START_INSERT_ALLSMOKING();
        public ITerminalNode EndToken => END_INSERT_ALLSMOKING();
        public int NewID { get; set; }
    }

    public partial class NewSmokingContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Smoking: the Smoking group between the NEW_SMOKING markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Smoking };
        public ITerminalNode StartToken => START_NEW_SMOKING();
        public ITerminalNode EndToken => END_NEW_SMOKING();
        public int NewID { get; set; }
    }

    public partial class InsertDrugUseContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Drug use scopes map to the DrugUse group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.DrugUse };
        public ITerminalNode StartToken => START_INSERT_DRUGUSE();
        public ITerminalNode EndToken => END_INSERT_DRUGUSE();
        public int NewID { get; set; }
    }

    public partial class InsertAllDrugUseContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all DrugUse, bounded by the ALLDRUGUSE markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.DrugUse };
        public ITerminalNode StartToken => START_INSERT_ALLDRUGUSE();
        public ITerminalNode EndToken => END_INSERT_ALLDRUGUSE();
        public int NewID { get; set; }
    }

    public partial class NewDrugUseContext : INewScopeRuleContext
    {
        /// <summary>
        /// New DrugUse, bounded by the NEW_DRUGUSE markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.DrugUse };
        public ITerminalNode StartToken => START_NEW_DRUGUSE();
        public ITerminalNode EndToken => END_NEW_DRUGUSE();
        public int NewID { get; set; }
    }

    public partial class InsertAlcoholUseContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Alcohol use scopes map to the AlcoholUse group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.AlcoholUse };
        public ITerminalNode StartToken => START_INSERT_ALCOHOLUSE();
        public ITerminalNode EndToken => END_INSERT_ALCOHOLUSE();
        public int NewID { get; set; }
    }

    public partial class InsertAllAlcoholUseContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all AlcoholUse, bounded by the ALLALCOHOLUSE markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.AlcoholUse };
        public ITerminalNode StartToken => START_INSERT_ALLALCOHOLUSE();
        public ITerminalNode EndToken => END_INSERT_ALLALCOHOLUSE();
        public int NewID { get; set; }
    }

    public partial class NewAlcoholUseContext : INewScopeRuleContext
    {
        /// <summary>
        /// New AlcoholUse, bounded by the NEW_ALCOHOLUSE markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.AlcoholUse };
        public ITerminalNode StartToken => START_NEW_ALCOHOLUSE();
        public ITerminalNode EndToken => END_NEW_ALCOHOLUSE();
        public int NewID { get; set; }
    }

    public partial class InsertDietContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Diet scopes map to the Diet group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Diet };
        public ITerminalNode StartToken => START_INSERT_DIET();
        public ITerminalNode EndToken => END_INSERT_DIET();
        public int NewID { get; set; }
    }

    public partial class InsertAllDietContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Diet, bounded by the ALLDIET markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Diet };
        public ITerminalNode StartToken => START_INSERT_ALLDIET();
        public ITerminalNode EndToken => END_INSERT_ALLDIET();
        public int NewID { get; set; }
    }

    public partial class NewDietContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Diet, bounded by the NEW_DIET markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Diet };
        public ITerminalNode StartToken => START_NEW_DIET();
        public ITerminalNode EndToken => END_NEW_DIET();
        public int NewID { get; set; }
    }

    public partial class InsertExerciseContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Exercise scopes map to the Exercise group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Exercise };
        public ITerminalNode StartToken => START_INSERT_EXERCISE();
        public ITerminalNode EndToken => END_INSERT_EXERCISE();
        public int NewID { get; set; }
    }

    public partial class InsertAllExerciseContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Exercise, bounded by the ALLEXERCISE markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Exercise };
        public ITerminalNode StartToken => START_INSERT_ALLEXERCISE();
        public ITerminalNode EndToken => END_INSERT_ALLEXERCISE();
        public int NewID { get; set; }
    }

    public partial class NewExerciseContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Exercise, bounded by the NEW_EXERCISE markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Exercise };
        public ITerminalNode StartToken => START_NEW_EXERCISE();
        public ITerminalNode EndToken => END_NEW_EXERCISE();
        public int NewID { get; set; }
    }

    public partial class InsertPastIllnessContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Past illness scopes map to the PastIllness group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PastIllness };
        public ITerminalNode StartToken => START_INSERT_PASTILLNESS();
        public ITerminalNode EndToken => END_INSERT_PASTILLNESS();
        public int NewID { get; set; }
    }

    public partial class InsertAllPastIllnessContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all PastIllness, bounded by the ALLPASTILLNESS markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PastIllness };
        public ITerminalNode StartToken => START_INSERT_ALLPASTILLNESS();
        public ITerminalNode EndToken => END_INSERT_ALLPASTILLNESS();
        public int NewID { get; set; }
    }

    public partial class NewPastIllnessContext : INewScopeRuleContext
    {
        /// <summary>
        /// New PastIllness, bounded by the NEW_PASTILLNESS markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PastIllness };
        public ITerminalNode StartToken => START_NEW_PASTILLNESS();
        public ITerminalNode EndToken => END_NEW_PASTILLNESS();
        public int NewID { get; set; }
    }

    public partial class InsertPastSurgeryContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Past surgery scopes map to the PastSurgery group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PastSurgery };
        public ITerminalNode StartToken => START_INSERT_PASTSURGERY();
        public ITerminalNode EndToken => END_INSERT_PASTSURGERY();
        public int NewID { get; set; }
    }

    public partial class InsertAllPastSurgeryContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all PastSurgery, bounded by the ALLPASTSURGERY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PastSurgery };
        public ITerminalNode StartToken => START_INSERT_ALLPASTSURGERY();
        public ITerminalNode EndToken => END_INSERT_ALLPASTSURGERY();
        public int NewID { get; set; }
    }

    public partial class NewPastSurgeryContext : INewScopeRuleContext
    {
        /// <summary>
        /// New PastSurgery, bounded by the NEW_PASTSURGERY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PastSurgery };
        public ITerminalNode StartToken => START_NEW_PASTSURGERY();
        public ITerminalNode EndToken => END_NEW_PASTSURGERY();
        public int NewID { get; set; }
    }

    public partial class InsertOrderContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Order scopes map to the Order group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Order };
        public ITerminalNode StartToken => START_INSERT_ORDER();
        public ITerminalNode EndToken => END_INSERT_ORDER();
        public int NewID { get; set; }
    }

    public partial class InsertAllOrderContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Order, bounded by the ALLORDER markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Order };
        public ITerminalNode StartToken => START_INSERT_ALLORDER();
        public ITerminalNode EndToken => END_INSERT_ALLORDER();
        public int NewID { get; set; }
    }

    public partial class NewOrderContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Order, bounded by the NEW_ORDER markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Order };
        public ITerminalNode StartToken => START_NEW_ORDER();
        public ITerminalNode EndToken => END_NEW_ORDER();
        public int NewID { get; set; }
    }

    public partial class InsertCCContext : IInsertScopeRuleContext, IInsertCCScopeRuleContext
    {
        /// <summary>
        /// Besides the insert marker, this context implements IInsertCCScopeRuleContext, so it also
        /// carries a chief complaint. The group is FieldGroupID.CC.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CC };
        public ITerminalNode StartToken => START_INSERT_CC();
        public ITerminalNode EndToken => END_INSERT_CC();
        public int NewID { get; set; }
        /// <summary>
        /// Holds a PatientChiefComplaint and stays null until outside code assigns one. Nothing
        /// here reads it.
        /// </summary>
        public PatientChiefComplaint ChiefComplaint { get; set; }
    }

    public partial class InsertAllCCContext : IInsertAllScopeRuleContext, IInsertCCScopeRuleContext
    {
        /// <summary>
        /// Insert-all CC. Like the insert form, it carries the chief-complaint property through
        /// IInsertCCScopeRuleContext.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CC };
        public ITerminalNode StartToken => START_INSERT_ALLCC();
        public ITerminalNode EndToken => END_INSERT_ALLCC();
        public int NewID { get; set; }
        /// <summary>
        /// Null until assigned. Each insert-all context keeps its own value, separate from any
        /// insert-form context.
        /// </summary>
        public PatientChiefComplaint ChiefComplaint { get; set; }
    }

    public partial class NewCCContext : INewScopeRuleContext
    {
        /// <summary>
        /// New CC implements only INewScopeRuleContext and has no ChiefComplaint, so code that
        /// tests for IInsertCCScopeRuleContext will skip it.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CC };
        public ITerminalNode StartToken => START_NEW_CC();
        public ITerminalNode EndToken => END_NEW_CC();
        public int NewID { get; set; }
    }

    public partial class InsertHPIContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// HPI scopes map to the CCHPI group, not to a group named after HPI alone.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CCHPI };
        public ITerminalNode StartToken => START_INSERT_HPI();
        public ITerminalNode EndToken => END_INSERT_HPI();
        public int NewID { get; set; }
    }

    public partial class InsertAllHPIContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all HPI: the CCHPI group between the ALLHPI markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CCHPI };
        public ITerminalNode StartToken => START_INSERT_ALLHPI();
        public ITerminalNode EndToken => END_INSERT_ALLHPI();
        public int NewID { get; set; }
    }

    public partial class NewHPIContext : INewScopeRuleContext
    {
        /// <summary>
        /// New HPI: the CCHPI group between the NEW_HPI markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CCHPI };
        public ITerminalNode StartToken => START_NEW_HPI();
        public ITerminalNode EndToken => END_NEW_HPI();
        public int NewID { get; set; }
    }

    public partial class InsertPositiveROSContext : IInsertScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// Positive, negative and other ROS scopes all map to ChiefComplainReview. Only ROSType,
        /// exposed through ICCROSScopeRuleContext, tells them apart, so code that reads just the
        /// group cannot.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_INSERT_POSITIVEROS();
        public ITerminalNode EndToken => END_INSERT_POSITIVEROS();
        public int NewID { get; set; }
        /// <summary>
        /// Set to Positive by the initializer at construction. It is settable, so a later write can
        /// change the kind that the markers implied.
        /// </summary>
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Positive;
    }

    public partial class InsertAllPositiveROSContext : IInsertAllScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// Insert-all positive ROS: the same group and the same Positive default, between the
        /// ALLPOSITIVEROS markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_INSERT_ALLPOSITIVEROS();
        public ITerminalNode EndToken => END_INSERT_ALLPOSITIVEROS();
        public int NewID { get; set; }
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Positive;
    }

    public partial class NewPositiveROSContext : INewScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// New positive ROS. Unlike New CC, it keeps the ROS interface and its ROSType.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_NEW_POSITIVEROS();
        public ITerminalNode EndToken => END_NEW_POSITIVEROS();
        public int NewID { get; set; }
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Positive;
    }

    public partial class InsertNegativeROSContext : IInsertScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// Negative ROS maps to the same ChiefComplainReview group. The difference lies only in the
        /// ROSType default below.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_INSERT_NEGATIVEROS();
        public ITerminalNode EndToken => END_INSERT_NEGATIVEROS();
        public int NewID { get; set; }
        /// <summary>
        /// Starts as Negative.
        /// </summary>
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Negative;
    }

    public partial class InsertAllNegativeROSContext : IInsertAllScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// Insert-all negative ROS: the ALLNEGATIVEROS markers with a Negative default.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_INSERT_ALLNEGATIVEROS();
        public ITerminalNode EndToken => END_INSERT_ALLNEGATIVEROS();
        public int NewID { get; set; }
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Negative;
    }

    public partial class NewNegativeROSContext : INewScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// New negative ROS, also defaulting to Negative.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_NEW_NEGATIVEROS();
        public ITerminalNode EndToken => END_NEW_NEGATIVEROS();
        public int NewID { get; set; }
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Negative;
    }

    public partial class InsertOtherROSContext : IInsertScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// The other ROS form: the same group again, with ROSType set to Other.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_INSERT_OTHERROS();
        public ITerminalNode EndToken => END_INSERT_OTHERROS();
        public int NewID { get; set; }
        /// <summary>
        /// Starts as Other.
        /// </summary>
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Other;
    }

    public partial class InsertAllOtherROSContext : IInsertAllScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// Insert-all other ROS: the ALLOTHERROS markers with an Other default.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_INSERT_ALLOTHERROS();
        public ITerminalNode EndToken => END_INSERT_ALLOTHERROS();
        public int NewID { get; set; }
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Other;
    }

    public partial class NewOtherROSContext : INewScopeRuleContext, ICCROSScopeRuleContext
    {
        /// <summary>
        /// New other ROS, also defaulting to Other.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ChiefComplainReview };
        public ITerminalNode StartToken => START_NEW_OTHERROS();
        public ITerminalNode EndToken => END_NEW_OTHERROS();
        public int NewID { get; set; }
        public ReviewSystemType ROSType { get; set; } = ReviewSystemType.Other;
    }

    public partial class InsertLabContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Lab scopes map to LabResult, which is separate from the TextLab group above.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.LabResult };
        public ITerminalNode StartToken => START_INSERT_LAB();
        public ITerminalNode EndToken => END_INSERT_LAB();
        public int NewID { get; set; }
    }

    public partial class InsertAllLabContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Lab: the LabResult group between the ALLLAB markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.LabResult };
        public ITerminalNode StartToken => START_INSERT_ALLLAB();
        public ITerminalNode EndToken => END_INSERT_ALLLAB();
        public int NewID { get; set; }
    }

    public partial class NewLabContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Lab: the LabResult group between the NEW_LAB markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.LabResult };
        public ITerminalNode StartToken => START_NEW_LAB();
        public ITerminalNode EndToken => END_NEW_LAB();
        public int NewID { get; set; }
    }

    public partial class InsertImmunizationContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Immunization scopes map to PatientImmunization.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientImmunization };
        public ITerminalNode StartToken => START_INSERT_IMMUNIZATION();
        public ITerminalNode EndToken => END_INSERT_IMMUNIZATION();
        public int NewID { get; set; }
    }

    public partial class InsertAllImmunizationContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Immunization, bounded by the ALLIMMUNIZATION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientImmunization };
        public ITerminalNode StartToken => START_INSERT_ALLIMMUNIZATION();
        public ITerminalNode EndToken => END_INSERT_ALLIMMUNIZATION();
        public int NewID { get; set; }
    }

    public partial class NewImmunizationContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Immunization, bounded by the NEW_IMMUNIZATION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientImmunization };
        public ITerminalNode StartToken => START_NEW_IMMUNIZATION();
        public ITerminalNode EndToken => END_NEW_IMMUNIZATION();
        public int NewID { get; set; }
    }

    public partial class InsertProblemContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Problem scopes map to the single Problem group. The history rules below split problems
        /// into several command pairs, but these scopes do not.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Problem };
        public ITerminalNode StartToken => START_INSERT_PROBLEM();
        public ITerminalNode EndToken => END_INSERT_PROBLEM();
        public int NewID { get; set; }
    }

    public partial class InsertAllProblemContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Problem, bounded by the ALLPROBLEM markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Problem };
        public ITerminalNode StartToken => START_INSERT_ALLPROBLEM();
        public ITerminalNode EndToken => END_INSERT_ALLPROBLEM();
        public int NewID { get; set; }
    }

    public partial class NewProblemContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Problem, bounded by the NEW_PROBLEM markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Problem };
        public ITerminalNode StartToken => START_NEW_PROBLEM();
        public ITerminalNode EndToken => END_NEW_PROBLEM();
        public int NewID { get; set; }
    }

    public partial class InsertMedicationContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Medication scopes map to PatientMedication.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientMedication };
        public ITerminalNode StartToken => START_INSERT_MEDICATION();
        public ITerminalNode EndToken => END_INSERT_MEDICATION();
        public int NewID { get; set; }
    }

    public partial class InsertAllMedicationContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Medication, bounded by the ALLMEDICATION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientMedication };
        public ITerminalNode StartToken => START_INSERT_ALLMEDICATION();
        public ITerminalNode EndToken => END_INSERT_ALLMEDICATION();
        public int NewID { get; set; }
    }

    public partial class NewMedicationContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Medication, bounded by the NEW_MEDICATION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.PatientMedication };
        public ITerminalNode StartToken => START_NEW_MEDICATION();
        public ITerminalNode EndToken => END_NEW_MEDICATION();
        public int NewID { get; set; }
    }

    public partial class InsertFamilyHistoryContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Family history scopes map to FamilyHistory. Its conditions use a group of their own, as
        /// the next scopes show.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.FamilyHistory };
        public ITerminalNode StartToken => START_INSERT_FAMILYHISTORY();
        public ITerminalNode EndToken => END_INSERT_FAMILYHISTORY();
        public int NewID { get; set; }
    }

    public partial class InsertAllFamilyHistoryContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all FamilyHistory, bounded by the ALLFAMILYHISTORY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.FamilyHistory };
        public ITerminalNode StartToken => START_INSERT_ALLFAMILYHISTORY();
        public ITerminalNode EndToken => END_INSERT_ALLFAMILYHISTORY();
        public int NewID { get; set; }
    }

    public partial class NewFamilyHistoryContext : INewScopeRuleContext
    {
        /// <summary>
        /// New FamilyHistory, bounded by the NEW_FAMILYHISTORY markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.FamilyHistory };
        public ITerminalNode StartToken => START_NEW_FAMILYHISTORY();
        public ITerminalNode EndToken => END_NEW_FAMILYHISTORY();
        public int NewID { get; set; }
    }

    public partial class InsertConditionContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Condition scopes map to FamilyHistoryCondition, not to FamilyHistory.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.FamilyHistoryCondition };
        public ITerminalNode StartToken => START_INSERT_CONDITION();
        public ITerminalNode EndToken => END_INSERT_CONDITION();
        public int NewID { get; set; }
    }

    public partial class InsertAllConditionContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Condition: the FamilyHistoryCondition group between the ALLCONDITION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.FamilyHistoryCondition };
        public ITerminalNode StartToken => START_INSERT_ALLCONDITION();
        public ITerminalNode EndToken => END_INSERT_ALLCONDITION();
        public int NewID { get; set; }
    }

    public partial class NewConditionContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Condition: the FamilyHistoryCondition group between the NEW_CONDITION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.FamilyHistoryCondition };
        public ITerminalNode StartToken => START_NEW_CONDITION();
        public ITerminalNode EndToken => END_NEW_CONDITION();
        public int NewID { get; set; }
    }

    public partial class InsertCarePlanInstructionContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Care plan instruction scopes map to CarePlanInstruction. Their marker tokens keep
        /// underscores, such as START_INSERT_CARE_PLAN_INSTRUCTION.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanInstruction };
        public ITerminalNode StartToken => START_INSERT_CARE_PLAN_INSTRUCTION();
        public ITerminalNode EndToken => END_INSERT_CARE_PLAN_INSTRUCTION();
        public int NewID { get; set; }
    }

    public partial class InsertAllCarePlanInstructionContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all CarePlanInstruction. Its markers join ALL straight to CARE, as in
        /// START_INSERT_ALLCARE_PLAN_INSTRUCTION.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanInstruction };
        public ITerminalNode StartToken => START_INSERT_ALLCARE_PLAN_INSTRUCTION();
        public ITerminalNode EndToken => END_INSERT_ALLCARE_PLAN_INSTRUCTION();
        public int NewID { get; set; }
    }

    public partial class NewCarePlanInstructionContext : INewScopeRuleContext
    {
        /// <summary>
        /// New CarePlanInstruction, bounded by the NEW_CARE_PLAN_INSTRUCTION markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanInstruction };
        public ITerminalNode StartToken => START_NEW_CARE_PLAN_INSTRUCTION();
        public ITerminalNode EndToken => END_NEW_CARE_PLAN_INSTRUCTION();
        public int NewID { get; set; }
    }

    public partial class InsertCarePlanProviderContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Care plan provider scopes map to CarePlanProvider.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanProvider };
        public ITerminalNode StartToken => START_INSERT_CARE_PLAN_PROVIDER();
        public ITerminalNode EndToken => END_INSERT_CARE_PLAN_PROVIDER();
        public int NewID { get; set; }
    }

    public partial class InsertAllCarePlanProviderContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all CarePlanProvider, bounded by the ALLCARE_PLAN_PROVIDER markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanProvider };
        public ITerminalNode StartToken => START_INSERT_ALLCARE_PLAN_PROVIDER();
        public ITerminalNode EndToken => END_INSERT_ALLCARE_PLAN_PROVIDER();
        public int NewID { get; set; }
    }

    public partial class NewCarePlanProviderContext : INewScopeRuleContext
    {
        /// <summary>
        /// New CarePlanProvider, bounded by the NEW_CARE_PLAN_PROVIDER markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanProvider };
        public ITerminalNode StartToken => START_NEW_CARE_PLAN_PROVIDER();
        public ITerminalNode EndToken => END_NEW_CARE_PLAN_PROVIDER();
        public int NewID { get; set; }
    }

    public partial class InsertCarePlanReferralContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Care plan referral scopes map to CarePlanReferral.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanReferral };
        public ITerminalNode StartToken => START_INSERT_CARE_PLAN_REFERRAL();
        public ITerminalNode EndToken => END_INSERT_CARE_PLAN_REFERRAL();
        public int NewID { get; set; }
    }

    public partial class InsertAllCarePlanReferralContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all CarePlanReferral, bounded by the ALLCARE_PLAN_REFERRAL markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanReferral };
        public ITerminalNode StartToken => START_INSERT_ALLCARE_PLAN_REFERRAL();
        public ITerminalNode EndToken => END_INSERT_ALLCARE_PLAN_REFERRAL();
        public int NewID { get; set; }
    }

    public partial class NewCarePlanReferralContext : INewScopeRuleContext
    {
        /// <summary>
        /// New CarePlanReferral, bounded by the NEW_CARE_PLAN_REFERRAL markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanReferral };
        public ITerminalNode StartToken => START_NEW_CARE_PLAN_REFERRAL();
        public ITerminalNode EndToken => END_NEW_CARE_PLAN_REFERRAL();
        public int NewID { get; set; }
    }

    public partial class InsertCarePlanContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// The care plan itself maps to CarePlan. Its parts, such as instructions, goals and
        /// treatments, each have their own group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlan };
        public ITerminalNode StartToken => START_INSERT_CARE_PLAN();
        public ITerminalNode EndToken => END_INSERT_CARE_PLAN();
        public int NewID { get; set; }
    }

    public partial class InsertAllCarePlanContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all CarePlan, bounded by the ALLCARE_PLAN markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlan };
        public ITerminalNode StartToken => START_INSERT_ALLCARE_PLAN();
        public ITerminalNode EndToken => END_INSERT_ALLCARE_PLAN();
        public int NewID { get; set; }
    }

    public partial class NewCarePlanContext : INewScopeRuleContext
    {
        /// <summary>
        /// New CarePlan, bounded by the NEW_CARE_PLAN markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlan };
        public ITerminalNode StartToken => START_NEW_CARE_PLAN();
        public ITerminalNode EndToken => END_NEW_CARE_PLAN();
        public int NewID { get; set; }
    }

    public partial class InsertGoalContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Goal scopes map to CarePlanGoal.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanGoal };
        public ITerminalNode StartToken => START_INSERT_GOAL();
        public ITerminalNode EndToken => END_INSERT_GOAL();
        public int NewID { get; set; }
    }

    public partial class InsertAllGoalContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Goal: the CarePlanGoal group between the ALLGOAL markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanGoal };
        public ITerminalNode StartToken => START_INSERT_ALLGOAL();
        public ITerminalNode EndToken => END_INSERT_ALLGOAL();
        public int NewID { get; set; }
    }

    public partial class NewGoalContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Goal: the CarePlanGoal group between the NEW_GOAL markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanGoal };
        public ITerminalNode StartToken => START_NEW_GOAL();
        public ITerminalNode EndToken => END_NEW_GOAL();
        public int NewID { get; set; }
    }

    public partial class InsertHealthConcernContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Health concern scopes map to CarePlanHealthConcern.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanHealthConcern };
        public ITerminalNode StartToken => START_INSERT_HEALTHCONCERN();
        public ITerminalNode EndToken => END_INSERT_HEALTHCONCERN();
        public int NewID { get; set; }
    }

    public partial class InsertAllHealthConcernContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all HealthConcern, bounded by the ALLHEALTHCONCERN markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanHealthConcern };
        public ITerminalNode StartToken => START_INSERT_ALLHEALTHCONCERN();
        public ITerminalNode EndToken => END_INSERT_ALLHEALTHCONCERN();
        public int NewID { get; set; }
    }

    public partial class NewHealthConcernContext : INewScopeRuleContext
    {
        /// <summary>
        /// New HealthConcern, bounded by the NEW_HEALTHCONCERN markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanHealthConcern };
        public ITerminalNode StartToken => START_NEW_HEALTHCONCERN();
        public ITerminalNode EndToken => END_NEW_HEALTHCONCERN();
        public int NewID { get; set; }
    }

    public partial class InsertTreatmentContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Treatment scopes map to CarePlanTreatment.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanTreatment };
        public ITerminalNode StartToken => START_INSERT_TREATMENT();
        public ITerminalNode EndToken => END_INSERT_TREATMENT();
        public int NewID { get; set; }
    }

    public partial class InsertAllTreatmentContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Treatment, bounded by the ALLTREATMENT markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanTreatment };
        public ITerminalNode StartToken => START_INSERT_ALLTREATMENT();
        public ITerminalNode EndToken => END_INSERT_ALLTREATMENT();
        public int NewID { get; set; }
    }

    public partial class NewTreatmentContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Treatment, bounded by the NEW_TREATMENT markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.CarePlanTreatment };
        public ITerminalNode StartToken => START_NEW_TREATMENT();
        public ITerminalNode EndToken => END_NEW_TREATMENT();
        public int NewID { get; set; }
    }

    public partial class InsertClinicalAssessmentContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Clinical assessment scopes map to ClinicalAssessment.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ClinicalAssessment };
        public ITerminalNode StartToken => START_INSERT_CLINICAL_ASSESSMENT();
        public ITerminalNode EndToken => END_INSERT_CLINICAL_ASSESSMENT();
        public int NewID { get; set; }
    }

    public partial class InsertAllClinicalAssessmentContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all ClinicalAssessment, bounded by the ALLCLINICAL_ASSESSMENT markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ClinicalAssessment };
        public ITerminalNode StartToken => START_INSERT_ALLCLINICAL_ASSESSMENT();
        public ITerminalNode EndToken => END_INSERT_ALLCLINICAL_ASSESSMENT();
        public int NewID { get; set; }
    }

    public partial class NewClinicalAssessmentContext : INewScopeRuleContext
    {
        /// <summary>
        /// New ClinicalAssessment, bounded by the NEW_CLINICAL_ASSESSMENT markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ClinicalAssessment };
        public ITerminalNode StartToken => START_NEW_CLINICAL_ASSESSMENT();
        public ITerminalNode EndToken => END_NEW_CLINICAL_ASSESSMENT();
        public int NewID { get; set; }
    }

    public partial class InsertClinicalEncounterContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Clinical encounter scopes map to ClinicalEncounter.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ClinicalEncounter };
        public ITerminalNode StartToken => START_INSERT_CLINICAL_ENCOUNTER();
        public ITerminalNode EndToken => END_INSERT_CLINICAL_ENCOUNTER();
        public int NewID { get; set; }
    }

    public partial class InsertAllClinicalEncounterContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all ClinicalEncounter, bounded by the ALLCLINICAL_ENCOUNTER markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ClinicalEncounter };
        public ITerminalNode StartToken => START_INSERT_ALLCLINICAL_ENCOUNTER();
        public ITerminalNode EndToken => END_INSERT_ALLCLINICAL_ENCOUNTER();
        public int NewID { get; set; }
    }

    public partial class NewClinicalEncounterContext : INewScopeRuleContext
    {
        /// <summary>
        /// New ClinicalEncounter, bounded by the NEW_CLINICAL_ENCOUNTER markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.ClinicalEncounter };
        public ITerminalNode StartToken => START_NEW_CLINICAL_ENCOUNTER();
        public ITerminalNode EndToken => END_NEW_CLINICAL_ENCOUNTER();
        public int NewID { get; set; }
    }

    public partial class InsertPracticeContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// The Practice group appears only in this insert context, with no insert-all or new
        /// counterpart.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Practice };
        public ITerminalNode StartToken => START_INSERT_PRACTICE();
        public ITerminalNode EndToken => END_INSERT_PRACTICE();
        public int NewID { get; set; }
    }

    public partial class InsertAmendmentContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Amendment scopes map to the Amendment group.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Amendment };
        public ITerminalNode StartToken => START_INSERT_AMENDMENT();
        public ITerminalNode EndToken => END_INSERT_AMENDMENT();
        public int NewID { get; set; }
    }

    public partial class InsertAllAmendmentContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all Amendment, bounded by the ALLAMENDMENT markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Amendment };
        public ITerminalNode StartToken => START_INSERT_ALLAMENDMENT();
        public ITerminalNode EndToken => END_INSERT_ALLAMENDMENT();
        public int NewID { get; set; }
    }

    public partial class NewAmendmentContext : INewScopeRuleContext
    {
        /// <summary>
        /// New Amendment, bounded by the NEW_AMENDMENT markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.Amendment };
        public ITerminalNode StartToken => START_NEW_AMENDMENT();
        public ITerminalNode EndToken => END_NEW_AMENDMENT();
        public int NewID { get; set; }
    }

    public partial class InsertTeleHealthContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// Telehealth scopes map to TeleHealth.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.TeleHealth };
        public ITerminalNode StartToken => START_INSERT_TELEHEALTH();
        public ITerminalNode EndToken => END_INSERT_TELEHEALTH();
        public int NewID { get; set; }
    }

    public partial class InsertAllTeleHealthContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all TeleHealth, bounded by the ALLTELEHEALTH markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.TeleHealth };
        public ITerminalNode StartToken => START_INSERT_ALLTELEHEALTH();
        public ITerminalNode EndToken => END_INSERT_ALLTELEHEALTH();
        public int NewID { get; set; }
    }

    public partial class NewTeleHealthContext : INewScopeRuleContext
    {
        /// <summary>
        /// New TeleHealth, bounded by the NEW_TELEHEALTH markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.TeleHealth };
        public ITerminalNode StartToken => START_NEW_TELEHEALTH();
        public ITerminalNode EndToken => END_NEW_TELEHEALTH();
        public int NewID { get; set; }
    }

    public partial class InsertNextPendingScheduleContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// NextPendingSchedule, like Practice, appears here only in an insert context.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID> { FieldGroupID.NextPendingSchedule };
        public ITerminalNode StartToken => START_INSERT_NEXTPENDINGSCHEDULE();
        public ITerminalNode EndToken => END_INSERT_NEXTPENDINGSCHEDULE();
        public int NewID { get; set; }
    }

    public partial class InsertCustomTabContext : IInsertScopeRuleContext
    {
        /// <summary>
        /// A custom tab names no field group. The list is new and empty on every read, so code that
        /// loops over the groups does nothing for this scope.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID>();
        public ITerminalNode StartToken => START_INSERT_CUSTOMTAB();
        public ITerminalNode EndToken => END_INSERT_CUSTOMTAB();
        public int NewID { get; set; }
    }

    public partial class InsertAllCustomTabContext : IInsertAllScopeRuleContext
    {
        /// <summary>
        /// Insert-all custom tab: also an empty group list, bounded by the ALLCUSTOMTAB markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID>();
        public ITerminalNode StartToken => START_INSERT_ALLCUSTOMTAB();
        public ITerminalNode EndToken => END_INSERT_ALLCUSTOMTAB();
        public int NewID { get; set; }
    }

    public partial class NewCustomTabContext : INewScopeRuleContext
    {
        /// <summary>
        /// New custom tab: an empty group list, bounded by the NEW_CUSTOMTAB markers.
        /// </summary>
        public IList<FieldGroupID> FieldGroupIDs => new List<FieldGroupID>();
        public ITerminalNode StartToken => START_NEW_CUSTOMTAB();
        public ITerminalNode EndToken => END_NEW_CUSTOMTAB();
        public int NewID { get; set; }
    }

    public partial class VitalAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// All and Today are this rule's two keyword tokens. Each generated accessor returns null
        /// when the rule matched without that keyword.
        /// </summary>
        public ITerminalNode All => VITAL_ALL();
        public ITerminalNode Today => VITAL_TODAY();
        /// <summary>
        /// A fixed pair: the All keyword belongs to VitalAll, and the Today keyword to VitalToday.
        /// </summary>
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.VitalAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.VitalToday;
    }

    public partial class CurrentMedicationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Current medication keywords pair with the CurrentMedicationAll and
        /// CurrentMedicationToday commands.
        /// </summary>
        public ITerminalNode All => CURRENTMEDICATION_ALL();
        public ITerminalNode Today => CURRENTMEDICATION_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.CurrentMedicationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.CurrentMedicationToday;
    }

    public partial class HistoricalMedicationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Historical medication keywords pair with the HistoricalMedicationAll and
        /// HistoricalMedicationToday commands.
        /// </summary>
        public ITerminalNode All => HISTORICALMEDICATION_ALL();
        public ITerminalNode Today => HISTORICALMEDICATION_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.HistoricalMedicationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.HistoricalMedicationToday;
    }

    public partial class IneffectiveMedicationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Ineffective medication keywords pair with the IneffectiveMedicationAll and
        /// IneffectiveMedicationToday commands.
        /// </summary>
        public ITerminalNode All => INEFFECTIVEMEDICATION_ALL();
        public ITerminalNode Today => INEFFECTIVEMEDICATION_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.IneffectiveMedicationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.IneffectiveMedicationToday;
    }

    public partial class RefillMedicationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// The tokens are named REFILLHISTORYMEDICATION, and the commands
        /// RefillHistoryMedicationAll and RefillHistoryMedicationToday, although the context name
        /// says RefillMedication.
        /// </summary>
        public ITerminalNode All => REFILLHISTORYMEDICATION_ALL();
        public ITerminalNode Today => REFILLHISTORYMEDICATION_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.RefillHistoryMedicationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.RefillHistoryMedicationToday;
    }

    public partial class AllergyAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Allergy keywords pair with the AllergyAll and AllergyToday commands.
        /// </summary>
        public ITerminalNode All => ALLERGY_ALL();
        public ITerminalNode Today => ALLERGY_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.AllergyAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.AllergyToday;
    }

    public partial class ChiefComplaintAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Chief complaint keywords pair with the ChiefComplaintAll and ChiefComplaintToday
        /// commands.
        /// </summary>
        public ITerminalNode All => CHIEF_COMPLAINT_ALL();
        public ITerminalNode Today => CHIEF_COMPLAINT_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ChiefComplaintAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ChiefComplaintToday;
    }

    public partial class FamilyHistoryAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Family history keywords pair with the FamilyHistoryAll and FamilyHistoryToday commands.
        /// </summary>
        public ITerminalNode All => FAMILY_HISTORY_ALL();
        public ITerminalNode Today => FAMILY_HISTORY_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.FamilyHistoryAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.FamilyHistoryToday;
    }

    public partial class OrderAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Order keywords pair with the OrderAll and OrderToday commands.
        /// </summary>
        public ITerminalNode All => ORDER_ALL();
        public ITerminalNode Today => ORDER_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.OrderAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.OrderToday;
    }

    public partial class TextLabAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// The All token is spelled TEXT_LAB_RESULTALL, without the underscore that the Today token
        /// TEXT_LAB_RESULT_TODAY has. It pairs with TextLabResultAll.
        /// </summary>
        public ITerminalNode All => TEXT_LAB_RESULTALL();
        public ITerminalNode Today => TEXT_LAB_RESULT_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.TextLabResultAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.TextLabResultToday;
    }

    public partial class LabAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Lab result keywords pair with LabResultAll and LabResultToday, which are separate from
        /// the text lab pair above.
        /// </summary>
        public ITerminalNode All => LAB_RESULT_ALL();
        public ITerminalNode Today => LAB_RESULT_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.LabResultAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.LabResultToday;
    }

    public partial class AssessmentAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// The context says Assessment, but its tokens and commands are the CLINICALASSESSMENT and
        /// ClinicalAssessment ones.
        /// </summary>
        public ITerminalNode All => CLINICALASSESSMENT_ALL();
        public ITerminalNode Today => CLINICALASSESSMENT_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ClinicalAssessmentAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ClinicalAssessmentToday;
    }

    public partial class ActiveProblemAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Active problem keywords pair with the ActiveProblemAll and ActiveProblemToday commands.
        /// </summary>
        public ITerminalNode All => ACTIVEPROBLEM_ALL();
        public ITerminalNode Today => ACTIVEPROBLEM_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ActiveProblemAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ActiveProblemToday;
    }

    public partial class OtherDiagnosisProblemAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Other diagnosis problem keywords pair with the OtherDiagnosisProblemAll and
        /// OtherDiagnosisProblemToday commands.
        /// </summary>
        public ITerminalNode All => OTHER_DIAGNOSISPROBLEM_ALL();
        public ITerminalNode Today => OTHER_DIAGNOSISPROBLEM_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.OtherDiagnosisProblemAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.OtherDiagnosisProblemToday;
    }

    public partial class ProcedurePoblemAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// The context name reads ProcedurePoblem, while its tokens and commands are spelled
        /// ProcedureProblem. The name must be used exactly as written wherever the context is
        /// referenced.
        /// </summary>
        public ITerminalNode All => PROCEDUREPROBLEM_ALL();
        public ITerminalNode Today => PROCEDUREPROBLEM_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ProcedureProblemAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ProcedureProblemToday;
    }

    public partial class HospitalizationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Hospitalization maps to the HOSPITALIZATIONPROBLEM tokens and the HospitalizationProblem
        /// command pair.
        /// </summary>
        public ITerminalNode All => HOSPITALIZATIONPROBLEM_ALL();
        public ITerminalNode Today => HOSPITALIZATIONPROBLEM_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.HospitalizationProblemAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.HospitalizationProblemToday;
    }

    public partial class ResolvedProblemAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Resolved problem keywords pair with the ResolvedProblemAll and ResolvedProblemToday
        /// commands.
        /// </summary>
        public ITerminalNode All => RESOLVEDPROBLEM_ALL();
        public ITerminalNode Today => RESOLVEDPROBLEM_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ResolvedProblemAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ResolvedProblemToday;
    }

    public partial class RisksProblemAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Risks problem keywords pair with the RisksProblemAll and RisksProblemToday commands.
        /// </summary>
        public ITerminalNode All => RISKSPROBLEM_ALL();
        public ITerminalNode Today => RISKSPROBLEM_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.RisksProblemAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.RisksProblemToday;
    }

    public partial class DietAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Diet keywords pair with the DietAll and DietToday commands.
        /// </summary>
        public ITerminalNode All => DIET_ALL();
        public ITerminalNode Today => DIET_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.DietAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.DietToday;
    }

    public partial class DrugUseAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Drug use keywords pair with the DrugUseAll and DrugUseToday commands.
        /// </summary>
        public ITerminalNode All => DRUG_USE_ALL();
        public ITerminalNode Today => DRUG_USE_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.DrugUseAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.DrugUseToday;
    }

    public partial class AlcoholUseAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Alcohol use keywords pair with the AlcoholUseAll and AlcoholUseToday commands.
        /// </summary>
        public ITerminalNode All => ALCOHOL_USE_ALL();
        public ITerminalNode Today => ALCOHOL_USE_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.AlcoholUseAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.AlcoholUseToday;
    }

    public partial class TobaccoUseAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// The tobacco use keywords and their TobaccoUse commands have no Smoking-named counterpart
        /// in these history rules.
        /// </summary>
        public ITerminalNode All => TOBACCO_USE_ALL();
        public ITerminalNode Today => TOBACCO_USE_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.TobaccoUseAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.TobaccoUseToday;
    }

    public partial class ExerciseAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Exercise keywords pair with the ExerciseAll and ExerciseToday commands.
        /// </summary>
        public ITerminalNode All => EXERCISE_ALL();
        public ITerminalNode Today => EXERCISE_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ExerciseAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ExerciseToday;
    }

    public partial class PastIllnessAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Past illness keywords pair with the PastIllnessAll and PastIllnessToday commands.
        /// </summary>
        public ITerminalNode All => PAST_ILLNESS_ALL();
        public ITerminalNode Today => PAST_ILLNESS_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.PastIllnessAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.PastIllnessToday;
    }

    public partial class PastSurgeryAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Past surgery keywords pair with the PastSurgeryAll and PastSurgeryToday commands.
        /// </summary>
        public ITerminalNode All => PAST_SURGERY_ALL();
        public ITerminalNode Today => PAST_SURGERY_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.PastSurgeryAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.PastSurgeryToday;
    }

    public partial class CurrentImmunizationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Current immunization keywords pair with the CurrentImmunizationAll and
        /// CurrentImmunizationToday commands.
        /// </summary>
        public ITerminalNode All => CURRENTIMMUNIZATION_ALL();
        public ITerminalNode Today => CURRENTIMMUNIZATION_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.CurrentImmunizationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.CurrentImmunizationToday;
    }

    public partial class HistoricalImmunizationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Historical immunization keywords pair with the HistoricalImmunizationAll and
        /// HistoricalImmunizationToday commands.
        /// </summary>
        public ITerminalNode All => HISTORICALIMMUNIZATION_ALL();
        public ITerminalNode Today => HISTORICALIMMUNIZATION_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.HistoricalImmunizationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.HistoricalImmunizationToday;
    }

    public partial class TeleHealthAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Telehealth keywords pair with the TeleHealthAll and TeleHealthToday commands.
        /// </summary>
        public ITerminalNode All => TELEHEALTH_ALL();
        public ITerminalNode Today => TELEHEALTH_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.TeleHealthAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.TeleHealthToday;
    }

    public partial class CarePlanAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Care plan keywords pair with the CarePlanAll and CarePlanToday commands.
        /// </summary>
        public ITerminalNode All => CAREPLAN_ALL();
        public ITerminalNode Today => CAREPLAN_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.CarePlanAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.CarePlanToday;
    }

    public partial class CarePlanInstructionAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        public ITerminalNode All => CAREPLANINSTRUCTION_ALL();
        public ITerminalNode Today => CAREPLANINSTRUCTION_TODAY();
        /// <summary>
        /// The CAREPLANINSTRUCTION keywords map to the PatientInstructionAll and
        /// PatientInstructionToday commands, not to commands named after the care plan.
        /// </summary>
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.PatientInstructionAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.PatientInstructionToday;
    }

    public partial class CarePlanProviderAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        /// <summary>
        /// Care plan provider keywords pair with the CarePlanProviderAll and CarePlanProviderToday
        /// commands.
        /// </summary>
        public ITerminalNode All => CAREPLANPROVIDER_ALL();
        public ITerminalNode Today => CAREPLANPROVIDER_TODAY();
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.CarePlanProviderAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.CarePlanProviderToday;
    }

    public partial class CarePlanReferralAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        public ITerminalNode All => CAREPLANREFERRAL_ALL();
        public ITerminalNode Today => CAREPLANREFERRAL_TODAY();
        /// <summary>
        /// The CAREPLANREFERRAL keywords map to the ReferralsAll and ReferralsToday commands.
        /// </summary>
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.ReferralsAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.ReferralsToday;
    }

    public partial class CarePlanEducationAllTodayAutoContext : IHistoryAllTodayRuleContext
    {
        public ITerminalNode All => CAREPLANEDUCATION_ALL();
        public ITerminalNode Today => CAREPLANEDUCATION_TODAY();
        /// <summary>
        /// The CAREPLANEDUCATION keywords map to the PatientEducationAll and PatientEducationToday
        /// commands. No scope context above lists an education group.
        /// </summary>
        public NoteRichEditCommandID AllCommandID => NoteRichEditCommandID.PatientEducationAll;
        public NoteRichEditCommandID TodayCommandID => NoteRichEditCommandID.PatientEducationToday;
    }

}
}
