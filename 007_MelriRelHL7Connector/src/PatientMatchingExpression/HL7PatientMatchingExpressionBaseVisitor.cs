using Antlr4.Runtime.Misc;
using System;

namespace MelriRel.HL7Connector.PatientMatchingExpression
{
    /// <summary>
    /// This class provides an empty implementation of <see cref="IHL7PatientMatchingExpressionVisitor{Result}"/>,
    /// which can be extended to create a visitor which only needs to handle a subset
    /// of the available methods.
    /// </summary>
    /// <typeparam name="Result">The return type of the visit operation.</typeparam>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.2.2-SNAPSHOT")]
    [System.CLSCompliant(false)]
    public class HL7PatientMatchingExpressionBaseVisitor<Result> : Antlr4.Runtime.Tree.AbstractParseTreeVisitor<Result>, IHL7PatientMatchingExpressionVisitor<Result>
    {
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.identifier"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitIdentifier([NotNull] HL7PatientMatchingExpressionParser.IdentifierContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.andExpression"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitAndExpression([NotNull] HL7PatientMatchingExpressionParser.AndExpressionContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.real_expr"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitReal_expr([NotNull] HL7PatientMatchingExpressionParser.Real_exprContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.leftIdentifier"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitLeftIdentifier([NotNull] HL7PatientMatchingExpressionParser.LeftIdentifierContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.constIdentifierFunction"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitConstIdentifierFunction([NotNull] HL7PatientMatchingExpressionParser.ConstIdentifierFunctionContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.statement"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitStatement([NotNull] HL7PatientMatchingExpressionParser.StatementContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.if_statement"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitIf_statement([NotNull] HL7PatientMatchingExpressionParser.If_statementContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.action"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitAction([NotNull] HL7PatientMatchingExpressionParser.ActionContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.statements"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitStatements([NotNull] HL7PatientMatchingExpressionParser.StatementsContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.eq_expr"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitEq_expr([NotNull] HL7PatientMatchingExpressionParser.Eq_exprContext context) { return VisitChildren(context); }
        /// <summary>
        /// Visit a parse tree produced by <see cref="HL7PatientMatchingExpressionParser.prog"/>.
        /// <para>
        /// The default implementation returns the result of calling <see cref="Antlr4.Runtime.Tree.AbstractParseTreeVisitor{Result}.VisitChildren"/>
        /// on <paramref name="context"/>.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitProg([NotNull] HL7PatientMatchingExpressionParser.ProgContext context) { return VisitChildren(context); }
    }
}
