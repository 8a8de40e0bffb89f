using System;

using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using IToken = Antlr4.Runtime.IToken;

namespace MelriRel.HL7Connector.LabConditionalExpression
{
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
[System.CLSCompliant(false)]
public class HL7LabConditionalExpressionBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, IHL7LabConditionalExpressionVisitor<Result> {
	public virtual Result VisitIdentifier([NotNull] HL7LabConditionalExpressionParser.IdentifierContext context) { return VisitChildren(context); }

	public virtual Result VisitFunctions([NotNull] HL7LabConditionalExpressionParser.FunctionsContext context) { return VisitChildren(context); }

	public virtual Result VisitConstIdentifierFunction([NotNull] HL7LabConditionalExpressionParser.ConstIdentifierFunctionContext context) { return VisitChildren(context); }

	public virtual Result VisitStatements([NotNull] HL7LabConditionalExpressionParser.StatementsContext context) { return VisitChildren(context); }

	public virtual Result VisitProg([NotNull] HL7LabConditionalExpressionParser.ProgContext context) { return VisitChildren(context); }

	public virtual Result VisitOrExpression([NotNull] HL7LabConditionalExpressionParser.OrExpressionContext context) { return VisitChildren(context); }

	public virtual Result VisitAndExpression([NotNull] HL7LabConditionalExpressionParser.AndExpressionContext context) { return VisitChildren(context); }

	public virtual Result VisitReal_expr([NotNull] HL7LabConditionalExpressionParser.Real_exprContext context) { return VisitChildren(context); }

	public virtual Result VisitLeftIdentifier([NotNull] HL7LabConditionalExpressionParser.LeftIdentifierContext context) { return VisitChildren(context); }

	public virtual Result VisitWriteEntity([NotNull] HL7LabConditionalExpressionParser.WriteEntityContext context) { return VisitChildren(context); }

	public virtual Result VisitStatement([NotNull] HL7LabConditionalExpressionParser.StatementContext context) { return VisitChildren(context); }

	public virtual Result VisitIf_statement([NotNull] HL7LabConditionalExpressionParser.If_statementContext context) { return VisitChildren(context); }

	public virtual Result VisitEq_expr([NotNull] HL7LabConditionalExpressionParser.Eq_exprContext context) { return VisitChildren(context); }

	public virtual Result VisitCombine([NotNull] HL7LabConditionalExpressionParser.CombineContext context) { return VisitChildren(context); }
}
}
