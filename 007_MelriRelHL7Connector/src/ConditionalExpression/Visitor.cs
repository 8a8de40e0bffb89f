/*
 * Evaluates a parse tree from HL7ConditionalExpressionParser by walking it with ANTLR's visitor
 * pattern, where each override returns a boxed result that the node above it uses. Only
 * identifiers, constants, assignments and if statements get their own logic. Every other rule
 * falls back to VisitChildren, which under ANTLR's default aggregation returns the result of the
 * last child visited. The only state is the ConditionalExpressionData given at construction, and
 * every read or write of the ME field builds a new MeFieldNode over it.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class Visitor : HL7ConditionalExpressionBaseVisitor<object>
    {
        /// <summary>
        /// Shared by every MeFieldNode this visitor creates, so one visitor instance evaluates
        /// expressions against a single data object.
        /// </summary>
        private readonly ConditionalExpressionData _data;

        public Visitor(ConditionalExpressionData data)
        {
            _data = data;
        }
        /// <summary>
        /// Resolves only the ME token; any other identifier form yields null, which callers up the
        /// tree receive as the value.
        /// </summary>
        public override object VisitIdentifier([NotNull] HL7ConditionalExpressionParser.IdentifierContext context)
        {
            if(context.ME() != null)
            {
                return new MeFieldNode(_data).Eval();
            }
            return null;
        }

        /// <summary>
        /// This and the similar overrides below only defer to the base visitor, so the node's value
        /// is whatever its last child returns.
        /// </summary>
        public override object VisitGetSegmentSequenceValue(
            [NotNull] HL7ConditionalExpressionParser.GetSegmentSequenceValueContext context)
        {
            return base.VisitGetSegmentSequenceValue(context);
        }

        public override object VisitCombine_trim_arguments(
            [NotNull] HL7ConditionalExpressionParser.Combine_trim_argumentsContext context)
        {
            return base.VisitCombine_trim_arguments(context);
        }

        public override object VisitSegmentOrFieldIdentifier(
            [NotNull] HL7ConditionalExpressionParser.SegmentOrFieldIdentifierContext context)
        {
            return base.VisitSegmentOrFieldIdentifier(context);
        }

        public override object VisitForeach_statement(
            [NotNull] HL7ConditionalExpressionParser.Foreach_statementContext context)
        {
            return base.VisitForeach_statement(context);
        }

        /// <summary>
        /// Writes to the ME field only when the left side is MEFIELD and a right side exists; any
        /// other assignment is skipped silently, and the method returns null either way.
        /// </summary>
        public override object VisitAssignment([NotNull] HL7ConditionalExpressionParser.AssignmentContext context)
        {
            if(context.leftIdentifier() != null && context.const_identifier_ScalarFunctions() != null &&
               context.leftIdentifier().MEFIELD() != null)
            {
                // The right side is evaluated first, so a constant such as a CONSTANTVALUES token
                // reaches SetValue as its raw token text.
                var value = Visit(context.const_identifier_ScalarFunctions());
                new MeFieldNode(_data).SetValue(value);
            }
           return null;
        }

        public override object VisitGetFirstSegment([NotNull] HL7ConditionalExpressionParser.GetFirstSegmentContext context)
        {
            return base.VisitGetFirstSegment(context);
        }

        public override object VisitStatements([NotNull] HL7ConditionalExpressionParser.StatementsContext context)
        {
            return base.VisitStatements(context);
        }

        public override object VisitProg([NotNull] HL7ConditionalExpressionParser.ProgContext context)
        {
            return base.VisitProg(context);
        }

        /// <summary>
        /// A constant short-circuits to its token text as a string; identifiers and scalar
        /// functions are evaluated through their own child visitors.
        /// </summary>
        public override object VisitConst_identifier_ScalarFunctions(
            [NotNull] HL7ConditionalExpressionParser.Const_identifier_ScalarFunctionsContext context)
        {
            if(context.CONSTANTVALUES() != null)
            {
                return context.CONSTANTVALUES().GetText();
            }
            // When there are several children, only the last child's result is kept.
            return base.VisitChildren(context);
        }

        public override object VisitGetFields([NotNull] HL7ConditionalExpressionParser.GetFieldsContext context)
        {
            return base.VisitGetFields(context);
        }

        public override object VisitOrExpression([NotNull] HL7ConditionalExpressionParser.OrExpressionContext context)
        {
            return base.VisitOrExpression(context);
        }

        public override object VisitGetSegmentsByName(
            [NotNull] HL7ConditionalExpressionParser.GetSegmentsByNameContext context)
        {
            return base.VisitGetSegmentsByName(context);
        }

        public override object VisitAndExpression([NotNull] HL7ConditionalExpressionParser.AndExpressionContext context)
        {
            return base.VisitAndExpression(context);
        }

        public override object VisitReal_expr([NotNull] HL7ConditionalExpressionParser.Real_exprContext context)
        {
            return base.VisitReal_expr(context);
        }

        public override object VisitBool_expr([NotNull] HL7ConditionalExpressionParser.Bool_exprContext context)
        {
            return base.VisitBool_expr(context);
        }

        public override object VisitScalarFunctions([NotNull] HL7ConditionalExpressionParser.ScalarFunctionsContext context)
        {
            return base.VisitScalarFunctions(context);
        }

        public override object VisitLeftIdentifier([NotNull] HL7ConditionalExpressionParser.LeftIdentifierContext context)
        {
            return base.VisitLeftIdentifier(context);
        }

        public override object VisitStatement([NotNull] HL7ConditionalExpressionParser.StatementContext context)
        {
            return base.VisitStatement(context);
        }

        /// <summary>
        /// Runs at most one branch, choosing it from the test result; a missing else branch means
        /// nothing runs when the test is false.
        /// </summary>
        public override object VisitIf_statement([NotNull] HL7ConditionalExpressionParser.If_statementContext context)
        {
            var test = Visit(context.test);
            // The test must produce a boxed bool. A null or non-bool result makes this cast throw,
            // and the base Bool_expr visitor only passes through its children's result.
            if((bool) test)
            {
                Visit(context.ifTrue);
            }
            else if(context.ifFalse != null)
            {
                Visit(context.ifFalse);
            }
            // A new non-null object is returned whichever branch ran, so the statement's value
            // never carries a branch's result.
            return new object();
        }

        public override object VisitExists([NotNull] HL7ConditionalExpressionParser.ExistsContext context)
        {
            return base.VisitExists(context);
        }

        public override object VisitFindParentLabResult(
            [NotNull] HL7ConditionalExpressionParser.FindParentLabResultContext context)
        {
            return base.VisitFindParentLabResult(context);
        }

        public override object VisitEq_expr([NotNull] HL7ConditionalExpressionParser.Eq_exprContext context)
        {
            return base.VisitEq_expr(context);
        }

        public override object VisitCombine([NotNull] HL7ConditionalExpressionParser.CombineContext context)
        {
            return base.VisitCombine(context);
        }

    }
}
