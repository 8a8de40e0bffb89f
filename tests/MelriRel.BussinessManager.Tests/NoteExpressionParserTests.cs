/*
 * Runs the ANTLR-generated note-template lexer and parser directly, with their error listeners
 * swapped so syntax problems are collected rather than sent to the default console listener. One
 * test pins the full parse tree of a template that mixes field reads, a field assignment, scope
 * tags, history tags and an IF/ELSE. It then walks that tree with a small visitor that logs the
 * rules it reaches. A theory feeds malformed scopes and IF statements and expects at least one
 * parser error for each.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using MelriRel.BussinessManager.PatientNotes.Expression;
using Xunit;

namespace MelriRel.BussinessManager.Tests
{
    public class NoteExpressionParserTests
    {
        /// <summary>
        /// Records the text of each visited rule in order. Overrides that return null stop descent
        /// into that rule's children, while the two that call base keep descending, which is why
        /// the nested assignment and the fields inside the IF still reach Names.
        /// </summary>
        private class VisitedRules : NoteExpressionParserBaseVisitor<object>
        {
            public readonly List<string> Names = new List<string>();

            public override object VisitInsertVital(NoteExpressionParser.InsertVitalContext context) { Names.Add(context.START_INSERT_VITAL().GetText()); return base.VisitInsertVital(context); }

            public override object VisitAssignment(NoteExpressionParser.AssignmentContext context) { Names.Add(context.ASSIGNMENT().GetText()); return null; }

            public override object VisitVitalAllTodayAuto(NoteExpressionParser.VitalAllTodayAutoContext context) { Names.Add(context.GetText()); return null; }

            /// <summary>
            /// Logs ELSE before calling base, so in Names it comes ahead of the fields inside the
            /// condition and the THEN branch.
            /// </summary>
            public override object VisitIf_statement(NoteExpressionParser.If_statementContext context) { Names.Add(context.ELSE().GetText()); return base.VisitIf_statement(context); }

            public override object VisitGetFieldValue(NoteExpressionParser.GetFieldValueContext context) { Names.Add(context.GET_FIELD_VALUE().GetText()); return null; }
        }

        /// <summary>
        /// Builds the lexer and parser over the template, replaces each one's listeners with a
        /// collecting listener, then parses from the program start rule. The listeners have to be
        /// in place before program() runs, because errors are reported during that call.
        /// </summary>
        private static NoteExpressionParser.ProgramContext Parse(string template, out NoteExpressionParser parser, out NoteExpressionLexerErrorListener lexerErrors, out NoteExpressionParserErrorListener parserErrors)
        {
            var lexer = new NoteExpressionLexer(new AntlrInputStream(template));
            lexerErrors = new NoteExpressionLexerErrorListener();
            lexer.RemoveErrorListeners();
            lexer.AddErrorListener(lexerErrors);
            parser = new NoteExpressionParser(new CommonTokenStream(lexer));
            parserErrors = new NoteExpressionParserErrorListener();
            parser.RemoveErrorListeners();
            parser.AddErrorListener(parserErrors);
            return parser.program();
        }

        [Fact]
        public void TemplateParsesIntoScopesFieldsHistoryAndIf()
        {
            const string template =
                "Age: {Age}\r\n" +
                "<InsertVital>Weight { Weight : 70} kg</InsertVital>\r\n" +
                "<NewAllergy>{AllergyName}</NewAllergy>\r\n" +
                "<VitalAll> <VitalToday>\r\n" +
                "IF {Sex} = \"Female\" AND {Age} != \"0\" THEN Pregnant: {Pregnant} ELSE <Tab> ENDIF";

            var tree = Parse(template, out var parser, out var lexerErrors, out var parserErrors);

            Assert.Empty(lexerErrors.Errors);
            Assert.Empty(parserErrors.Errors);
            // The tree shows how the grammar groups input: plain text such as "Age:" and "kg"
            // leaves no node, <VitalAll> and <VitalToday> are standalone history tags, and AND
            // joins two comparisons under one boolean_expr. ELSE followed only by a tab tag gives
            // an empty statements node.
            Assert.Equal(
                "(program (statements" +
                " (assignOrGetFieldValue (getFieldValue {Age}))" +
                " (scope (insertVital <InsertVital> (scopeBody (statements (assignOrGetFieldValue (fieldAssignment { Weight : 70})))) </InsertVital>))" +
                " (scope (newAllergy <NewAllergy> (scopeBody (statements (assignOrGetFieldValue (getFieldValue {AllergyName})))) </NewAllergy>))" +
                " (historyAllToday <VitalAll>) (historyAllToday <VitalToday>)" +
                " (if_statement IF  (boolean_expr (boolean_expr (real_expr (value (getFieldValue {Sex})) = (value \"Female\")))" +
                " AND (boolean_expr (real_expr (value (getFieldValue {Age})) != (value \"0\"))))" +
                " THEN (statements (assignOrGetFieldValue (getFieldValue {Pregnant}))) ELSE statements ENDIF)) <EOF>)",
                tree.ToStringTree(parser));

            // The generated contexts dispatch to the first commit's visitor.
            var visitor = new VisitedRules();
            // {AllergyName} is logged even though VisitNewAllergy is not overridden, because the
            // default visitor descends into the children.
            visitor.Visit(tree);
            // The order follows the visit: the IF's ELSE is logged on entering the statement,
            // before its {Sex}, {Age} and {Pregnant} reads.
            Assert.Equal(new[] { "{Age}", "<InsertVital>", "{ Weight : 70}", "{AllergyName}", "<VitalAll>", "<VitalToday>", "ELSE", "{Sex}", "{Age}", "{Pregnant}" }, visitor.Names);
        }

        /// <summary>
        /// Each input breaks one rule: a scope that is opened and never closed, a scope closed by a
        /// different tag, an IF with no THEN, a condition with no comparison, and an IF with no
        /// ENDIF.
        /// </summary>
        [Theory]
        [InlineData("<InsertVital>{Age}")]
        [InlineData("<InsertVital>{Age}</NewVital>")]
        [InlineData("IF {Age} = \"1\" ENDIF")]
        [InlineData("IF {Age} THEN x ENDIF")]
        [InlineData("IF {Age} = \"1\" THEN x")]
        public void UnclosedScopeOrBadIfIsASyntaxError(string template)
        {
            // Lexer errors are ignored here, and any error the parser reports makes the case pass.
            Parse(template, out _, out _, out var parserErrors);

            Assert.NotEmpty(parserErrors.Errors);
        }
    }
}
