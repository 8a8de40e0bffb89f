using System;
using System.CodeDom.Compiler;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace MelriRel.HL7Connector.ConditionalExpression {
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
[System.CLSCompliant(false)]
public class HL7ConditionalExpressionBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, IHL7ConditionalExpressionVisitor<Result> {
	public virtual Result VisitGetSegmentSequenceValue([NotNull] HL7ConditionalExpressionParser.GetSegmentSequenceValueContext context) { return VisitChildren(context); }
	public virtual Result VisitCombine_trim_arguments([NotNull] HL7ConditionalExpressionParser.Combine_trim_argumentsContext context) { return VisitChildren(context); }
	public virtual Result VisitGetFirstSegment([NotNull] HL7ConditionalExpressionParser.GetFirstSegmentContext context) { return VisitChildren(context); }
	public virtual Result VisitGetFieldSequenceValue([NotNull] HL7ConditionalExpressionParser.GetFieldSequenceValueContext context) { return VisitChildren(context); }
	public virtual Result VisitStatements([NotNull] HL7ConditionalExpressionParser.StatementsContext context) { return VisitChildren(context); }
	public virtual Result VisitAndExpression([NotNull] HL7ConditionalExpressionParser.AndExpressionContext context) { return VisitChildren(context); }
	public virtual Result VisitScalarFunctions([NotNull] HL7ConditionalExpressionParser.ScalarFunctionsContext context) { return VisitChildren(context); }
	public virtual Result VisitLeftIdentifier([NotNull] HL7ConditionalExpressionParser.LeftIdentifierContext context) { return VisitChildren(context); }
	public virtual Result VisitStatement([NotNull] HL7ConditionalExpressionParser.StatementContext context) { return VisitChildren(context); }
	public virtual Result VisitCombine([NotNull] HL7ConditionalExpressionParser.CombineContext context) { return VisitChildren(context); }
	public virtual Result VisitIdentifier([NotNull] HL7ConditionalExpressionParser.IdentifierContext context) { return VisitChildren(context); }
	public virtual Result VisitSegmentOrFieldIdentifier([NotNull] HL7ConditionalExpressionParser.SegmentOrFieldIdentifierContext context) { return VisitChildren(context); }
	public virtual Result VisitForeach_statement([NotNull] HL7ConditionalExpressionParser.Foreach_statementContext context) { return VisitChildren(context); }
	public virtual Result VisitAssignment([NotNull] HL7ConditionalExpressionParser.AssignmentContext context) { return VisitChildren(context); }
	public virtual Result VisitProg([NotNull] HL7ConditionalExpressionParser.ProgContext context) { return VisitChildren(context); }
	public virtual Result VisitConst_identifier_ScalarFunctions([NotNull] HL7ConditionalExpressionParser.Const_identifier_ScalarFunctionsContext context) { return VisitChildren(context); }
	public virtual Result VisitOrExpression([NotNull] HL7ConditionalExpressionParser.OrExpressionContext context) { return VisitChildren(context); }
	public virtual Result VisitGetSegmentsByName([NotNull] HL7ConditionalExpressionParser.GetSegmentsByNameContext context) { return VisitChildren(context); }
	public virtual Result VisitGetFields([NotNull] HL7ConditionalExpressionParser.GetFieldsContext context) { return VisitChildren(context); }
	public virtual Result VisitReal_expr([NotNull] HL7ConditionalExpressionParser.Real_exprContext context) { return VisitChildren(context); }
	public virtual Result VisitBool_expr([NotNull] HL7ConditionalExpressionParser.Bool_exprContext context) { return VisitChildren(context); }
	public virtual Result VisitIf_statement([NotNull] HL7ConditionalExpressionParser.If_statementContext context) { return VisitChildren(context); }
	public virtual Result VisitExists([NotNull] HL7ConditionalExpressionParser.ExistsContext context) { return VisitChildren(context); }
	public virtual Result VisitFindParentLabResult([NotNull] HL7ConditionalExpressionParser.FindParentLabResultContext context) { return VisitChildren(context); }
	public virtual Result VisitEq_expr([NotNull] HL7ConditionalExpressionParser.Eq_exprContext context) { return VisitChildren(context); }
}
} // namespace MelriRel.HL7Connector.ConditionalExpression
