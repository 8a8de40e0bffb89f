using System;
using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;

namespace MelriRel.HL7Connector.ConditionalExpression
{
	/// <summary>This class provides an empty implementation of {@link HL7ConditionalExpressionListener},
	/// which can be extended to create a listener which only needs to handle a subset
	/// of the available methods.</summary>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
	[System.CLSCompliant(false)]
	public class HL7ConditionalExpressionBaseListener : IHL7ConditionalExpressionListener, Antlr4.Runtime.Tree.IParseTreeListener {
		/// <summary>Enter a parse tree produced by the {@code GetSegmentSequenceValue}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterGetSegmentSequenceValue([NotNull] HL7ConditionalExpressionParser.GetSegmentSequenceValueContext context) { }
		/// <summary>Exit a parse tree produced by the {@code GetSegmentSequenceValue}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitGetSegmentSequenceValue([NotNull] HL7ConditionalExpressionParser.GetSegmentSequenceValueContext context) { }
		/// <summary>Enter a parse tree produced by the {@code Combine_trim_arguments}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterCombine_trim_arguments([NotNull] HL7ConditionalExpressionParser.Combine_trim_argumentsContext context) { }
		/// <summary>Exit a parse tree produced by the {@code Combine_trim_arguments}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitCombine_trim_arguments([NotNull] HL7ConditionalExpressionParser.Combine_trim_argumentsContext context) { }
		/// <summary>Enter a parse tree produced by the {@code GetFirstSegment}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterGetFirstSegment([NotNull] HL7ConditionalExpressionParser.GetFirstSegmentContext context) { }
		/// <summary>Exit a parse tree produced by the {@code GetFirstSegment}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitGetFirstSegment([NotNull] HL7ConditionalExpressionParser.GetFirstSegmentContext context) { }
		/// <summary>Enter a parse tree produced by the {@code GetFieldSequenceValue}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterGetFieldSequenceValue([NotNull] HL7ConditionalExpressionParser.GetFieldSequenceValueContext context) { }
		/// <summary>Exit a parse tree produced by the {@code GetFieldSequenceValue}
		/// labeled alternative in {@link HL7ConditionalExpressionParser#combine}.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitGetFieldSequenceValue([NotNull] HL7ConditionalExpressionParser.GetFieldSequenceValueContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.statements"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterStatements([NotNull] HL7ConditionalExpressionParser.StatementsContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.statements"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitStatements([NotNull] HL7ConditionalExpressionParser.StatementsContext context) { }
		/// <summary>Enter a parse tree produced by the <c>AndExpression</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.bool_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterAndExpression([NotNull] HL7ConditionalExpressionParser.AndExpressionContext context) { }
		/// <summary>Exit a parse tree produced by the <c>AndExpression</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.bool_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitAndExpression([NotNull] HL7ConditionalExpressionParser.AndExpressionContext context) { }
		/// <summary>Enter a parse tree produced by the <c>ScalarFunctions</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.real_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterScalarFunctions([NotNull] HL7ConditionalExpressionParser.ScalarFunctionsContext context) { }
		/// <summary>Exit a parse tree produced by the <c>ScalarFunctions</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.real_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitScalarFunctions([NotNull] HL7ConditionalExpressionParser.ScalarFunctionsContext context) { }
		/// <summary>Enter a parse tree produced by the <c>LeftIdentifier</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.real_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterLeftIdentifier([NotNull] HL7ConditionalExpressionParser.LeftIdentifierContext context) { }
		/// <summary>Exit a parse tree produced by the <c>LeftIdentifier</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.real_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitLeftIdentifier([NotNull] HL7ConditionalExpressionParser.LeftIdentifierContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.statement"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterStatement([NotNull] HL7ConditionalExpressionParser.StatementContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.statement"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitStatement([NotNull] HL7ConditionalExpressionParser.StatementContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.combine"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterCombine([NotNull] HL7ConditionalExpressionParser.CombineContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.combine"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitCombine([NotNull] HL7ConditionalExpressionParser.CombineContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.identifier"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterIdentifier([NotNull] HL7ConditionalExpressionParser.IdentifierContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.identifier"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitIdentifier([NotNull] HL7ConditionalExpressionParser.IdentifierContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.segmentOrFieldIdentifier"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterSegmentOrFieldIdentifier([NotNull] HL7ConditionalExpressionParser.SegmentOrFieldIdentifierContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.segmentOrFieldIdentifier"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitSegmentOrFieldIdentifier([NotNull] HL7ConditionalExpressionParser.SegmentOrFieldIdentifierContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.foreach_statement"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterForeach_statement([NotNull] HL7ConditionalExpressionParser.Foreach_statementContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.foreach_statement"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitForeach_statement([NotNull] HL7ConditionalExpressionParser.Foreach_statementContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.assignment"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterAssignment([NotNull] HL7ConditionalExpressionParser.AssignmentContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.assignment"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitAssignment([NotNull] HL7ConditionalExpressionParser.AssignmentContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.prog"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterProg([NotNull] HL7ConditionalExpressionParser.ProgContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.prog"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitProg([NotNull] HL7ConditionalExpressionParser.ProgContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.const_identifier_ScalarFunctions"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterConst_identifier_ScalarFunctions([NotNull] HL7ConditionalExpressionParser.Const_identifier_ScalarFunctionsContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.const_identifier_ScalarFunctions"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitConst_identifier_ScalarFunctions([NotNull] HL7ConditionalExpressionParser.Const_identifier_ScalarFunctionsContext context) { }
		/// <summary>Enter a parse tree produced by the <c>OrExpression</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.bool_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterOrExpression([NotNull] HL7ConditionalExpressionParser.OrExpressionContext context) { }
		/// <summary>Exit a parse tree produced by the <c>OrExpression</c>
		/// labeled alternative in <see cref="HL7ConditionalExpressionParser.bool_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitOrExpression([NotNull] HL7ConditionalExpressionParser.OrExpressionContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.getSegmentsByName"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterGetSegmentsByName([NotNull] HL7ConditionalExpressionParser.GetSegmentsByNameContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.getSegmentsByName"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitGetSegmentsByName([NotNull] HL7ConditionalExpressionParser.GetSegmentsByNameContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.getFields"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterGetFields([NotNull] HL7ConditionalExpressionParser.GetFieldsContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.getFields"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitGetFields([NotNull] HL7ConditionalExpressionParser.GetFieldsContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.real_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterReal_expr([NotNull] HL7ConditionalExpressionParser.Real_exprContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.real_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitReal_expr([NotNull] HL7ConditionalExpressionParser.Real_exprContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.bool_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterBool_expr([NotNull] HL7ConditionalExpressionParser.Bool_exprContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.bool_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitBool_expr([NotNull] HL7ConditionalExpressionParser.Bool_exprContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.if_statement"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterIf_statement([NotNull] HL7ConditionalExpressionParser.If_statementContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.if_statement"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitIf_statement([NotNull] HL7ConditionalExpressionParser.If_statementContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.exists"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterExists([NotNull] HL7ConditionalExpressionParser.ExistsContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.exists"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitExists([NotNull] HL7ConditionalExpressionParser.ExistsContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.findParentLabResult"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterFindParentLabResult([NotNull] HL7ConditionalExpressionParser.FindParentLabResultContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.findParentLabResult"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitFindParentLabResult([NotNull] HL7ConditionalExpressionParser.FindParentLabResultContext context) { }
		/// <summary>Enter a parse tree produced by <see cref="HL7ConditionalExpressionParser.eq_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void EnterEq_expr([NotNull] HL7ConditionalExpressionParser.Eq_exprContext context) { }
		/// <summary>Exit a parse tree produced by <see cref="HL7ConditionalExpressionParser.eq_expr"/>.</summary>
		/// <param name="context">The parse tree.</param>
		public virtual void ExitEq_expr([NotNull] HL7ConditionalExpressionParser.Eq_exprContext context) { }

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
