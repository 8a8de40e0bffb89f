using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;

namespace MelriRel.HL7Connector.LabConditionalExpression
{
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
[System.CLSCompliant(false)]
public class HL7LabConditionalExpressionBaseListener : IHL7LabConditionalExpressionListener {
	public virtual void EnterIdentifier([NotNull] HL7LabConditionalExpressionParser.IdentifierContext context) { }
	public virtual void ExitIdentifier([NotNull] HL7LabConditionalExpressionParser.IdentifierContext context) { }

	public virtual void EnterFunctions([NotNull] HL7LabConditionalExpressionParser.FunctionsContext context) { }
	public virtual void ExitFunctions([NotNull] HL7LabConditionalExpressionParser.FunctionsContext context) { }

	public virtual void EnterConstIdentifierFunction([NotNull] HL7LabConditionalExpressionParser.ConstIdentifierFunctionContext context) { }
	public virtual void ExitConstIdentifierFunction([NotNull] HL7LabConditionalExpressionParser.ConstIdentifierFunctionContext context) { }

	public virtual void EnterStatements([NotNull] HL7LabConditionalExpressionParser.StatementsContext context) { }
	public virtual void ExitStatements([NotNull] HL7LabConditionalExpressionParser.StatementsContext context) { }

	public virtual void EnterProg([NotNull] HL7LabConditionalExpressionParser.ProgContext context) { }
	public virtual void ExitProg([NotNull] HL7LabConditionalExpressionParser.ProgContext context) { }

	public virtual void EnterOrExpression([NotNull] HL7LabConditionalExpressionParser.OrExpressionContext context) { }
	public virtual void ExitOrExpression([NotNull] HL7LabConditionalExpressionParser.OrExpressionContext context) { }

	public virtual void EnterAndExpression([NotNull] HL7LabConditionalExpressionParser.AndExpressionContext context) { }
	public virtual void ExitAndExpression([NotNull] HL7LabConditionalExpressionParser.AndExpressionContext context) { }

	public virtual void EnterReal_expr([NotNull] HL7LabConditionalExpressionParser.Real_exprContext context) { }
	public virtual void ExitReal_expr([NotNull] HL7LabConditionalExpressionParser.Real_exprContext context) { }

	public virtual void EnterLeftIdentifier([NotNull] HL7LabConditionalExpressionParser.LeftIdentifierContext context) { }
	public virtual void ExitLeftIdentifier([NotNull] HL7LabConditionalExpressionParser.LeftIdentifierContext context) { }

	public virtual void EnterWriteEntity([NotNull] HL7LabConditionalExpressionParser.WriteEntityContext context) { }
	public virtual void ExitWriteEntity([NotNull] HL7LabConditionalExpressionParser.WriteEntityContext context) { }

	public virtual void EnterStatement([NotNull] HL7LabConditionalExpressionParser.StatementContext context) { }
	public virtual void ExitStatement([NotNull] HL7LabConditionalExpressionParser.StatementContext context) { }

	public virtual void EnterIf_statement([NotNull] HL7LabConditionalExpressionParser.If_statementContext context) { }
	public virtual void ExitIf_statement([NotNull] HL7LabConditionalExpressionParser.If_statementContext context) { }

	public virtual void EnterEq_expr([NotNull] HL7LabConditionalExpressionParser.Eq_exprContext context) { }
	public virtual void ExitEq_expr([NotNull] HL7LabConditionalExpressionParser.Eq_exprContext context) { }

	public virtual void EnterCombine([NotNull] HL7LabConditionalExpressionParser.CombineContext context) { }
	public virtual void ExitCombine([NotNull] HL7LabConditionalExpressionParser.CombineContext context) { }

	// <inheritdoc/>
	public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
	// <inheritdoc/>
	public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
	// <inheritdoc/>
	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
	// <inheritdoc/>
	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
}
