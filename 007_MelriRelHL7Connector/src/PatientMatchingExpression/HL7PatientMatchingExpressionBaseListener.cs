using System;

using Antlr4.Runtime;



namespace MelriRel.HL7Connector.PatientMatchingExpression
{
    /// <summary>
    /// This class provides an empty implementation of <see cref="IHL7PatientMatchingExpressionListener"/>,
    /// which can be extended to create a listener which only needs to handle a subset
    /// of the available methods.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
    [System.CLSCompliant(false)]
    public class HL7PatientMatchingExpressionBaseListener : IHL7PatientMatchingExpressionListener
    {
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.identifier"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterIdentifier([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.IdentifierContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.identifier"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitIdentifier([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.IdentifierContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.andExpression"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAndExpression([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.AndExpressionContext context)
        {
            
        }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.andExpression"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAndExpression([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.AndExpressionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.real_expr"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterReal_expr([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.Real_exprContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.real_expr"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitReal_expr([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.Real_exprContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.leftIdentifier"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterLeftIdentifier([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.LeftIdentifierContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.leftIdentifier"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitLeftIdentifier([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.LeftIdentifierContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.constIdentifierFunction"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterConstIdentifierFunction([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.ConstIdentifierFunctionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.constIdentifierFunction"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitConstIdentifierFunction([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.ConstIdentifierFunctionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.statement"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterStatement([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.StatementContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.statement"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitStatement([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.StatementContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.if_statement"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterIf_statement([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.If_statementContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.if_statement"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitIf_statement([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.If_statementContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.action"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAction([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.ActionContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.action"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAction([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.ActionContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.statements"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterStatements([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.StatementsContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.statements"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitStatements([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.StatementsContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.eq_expr"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterEq_expr([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.Eq_exprContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.eq_expr"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitEq_expr([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.Eq_exprContext context) { }
        /// <summary>
        /// Enter a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.prog"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterProg([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.ProgContext context) { }
        /// <summary>
        /// Exit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.prog"/>.
        /// <para>The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitProg([Antlr4.Runtime.Misc.NotNull] HL7PatientMatchingExpressionParser.ProgContext context) { }

        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        /// <inheritdoc />
        public virtual void EnterEveryRule([Antlr4.Runtime.Misc.NotNull] ParserRuleContext context) { }
        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        /// <inheritdoc />
        public virtual void ExitEveryRule([Antlr4.Runtime.Misc.NotNull] ParserRuleContext context) { }
        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        /// <inheritdoc />
        public virtual void VisitTerminal([Antlr4.Runtime.Misc.NotNull] Antlr4.Runtime.Tree.ITerminalNode node) { }
        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        /// <inheritdoc />
        public virtual void VisitErrorNode([Antlr4.Runtime.Misc.NotNull] Antlr4.Runtime.Tree.IErrorNode node) { }
    }
} // namespace MelriRel.HL7Connector.PatientMatchingExpression
