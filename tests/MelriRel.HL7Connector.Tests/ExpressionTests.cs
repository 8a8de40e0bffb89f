/*
 * Tests the HL7 connector's three ANTLR-based expression languages against a fixed PID segment.
 * Conditional expressions read and rewrite a mapped field, lab conditional expressions choose
 * where ORU results are written, and patient matching expressions compare message values. Each
 * test builds its own message through Pid, so an assignment in one test cannot show up in another.
 * Syntax errors are read through GetErrors, or through an error listener added to the parser
 * before prog is called.
 */
using System.Linq;
using Antlr4.Runtime;
using HL7Lib.Base;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.HL7Connector.ConditionalExpression;
using MelriRel.HL7Connector.LabConditionalExpression;
using MelriRel.HL7Connector.PatientMatchingExpression;
using Xunit;

namespace MelriRel.HL7Connector.Tests
{
    public class ExpressionTests
    {
        private static Segment Pid()
        {
            // PID-3 is 123, PID-5 is Doe^John, PID-7 a birth date and PID-8 is M.
            var message = new HL7Message("MSH|^~\\&|LAB|FAC|||20260105||ADT^A04|1|P|2.5\rPID|1||123^^^MR||Doe^John||19600214|M");
            return message.Segments.First(x => x.Name == "PID");
        }

        // ME is the mapped sequence (here PID-5) of the current segment.
        private static HL7ConditionalExpressionEvaluator Conditional(Segment pid, string expression)
        {
            // "5" is the mapped sequence that ME refers to; the other context values are null
            // because none of these expressions use them.
            var data = ConditionalExpressionData.Create(new DcPatient(null, null), pid, null, null, "5", null, null);
            return new HL7ConditionalExpressionEvaluator(data, expression);
        }

        [Fact]
        public void ConditionalExpression_TrueConditionRunsItsAssignment()
        {
            var pid = Pid();
            // The condition holds even though ME is Doe and the literal is "doe", which the test
            // relies on; the assignment writes Doe-Roe, the trimmed Roe joined to ME with a dash.
            var result = Conditional(pid, "IF ME = \"doe\" AND NOT (ME = \"Roe\") THEN ME = COMBINE(ME, \"-\", TRIM(\" Roe \")) ENDIF").Eval();

            Assert.True(result.Success);
            Assert.Equal("Doe-Roe", pid.GetByID("PID-5").Value);
        }

        [Fact]
        public void ConditionalExpression_FalseConditionLeavesTheMessage()
        {
            var pid = Pid();
            // Both sides are false for Doe, so Result is false and the assignment does not run.
            var result = Conditional(pid, "IF ME = \"Smith\" OR ME != \"Doe\" THEN ME = \"Roe\" ENDIF").Eval();

            Assert.Equal(false, result.Result);
            Assert.Equal("Doe", pid.GetByID("PID-5").Value);
        }

        [Fact]
        public void ConditionalExpression_SyntaxErrorIsReportedAndNothingRuns()
        {
            var pid = Pid();
            // The comparison has no right-hand side.
            const string expression = "IF ME = THEN ME = \"Roe\" ENDIF";

            Assert.NotEmpty(Conditional(pid, expression).GetErrors());
            // Each call builds a fresh evaluator; Eval must fail and the field stays unchanged.
            Assert.False(Conditional(pid, expression).Eval().Success);
            Assert.Equal("Doe", pid.GetByID("PID-5").Value);
        }

        [Fact]
        public void ConditionalExpression_ListsTheInternalFieldsItUses()
        {
            // Braced names are internal fields; [PID-3] is a message reference and is not listed.
            var names = Conditional(Pid(), "IF {Demographic.MRN} = [PID-3] THEN MEFIELD = {Chief Complaint.Complaint} ENDIF")
                .GetAllInternalFieldFullNameTokenNames();

            // The fields are listed in the order they appear in the expression.
            Assert.Equal(new[] { "{Demographic.MRN}", "{Chief Complaint.Complaint}" }, names);
        }

        /// <summary>
        /// TRIM makes the first condition true, taking the THEN branch; COMBINE gives CMP, not CBC,
        /// so the second takes ELSE.
        /// </summary>
        [Theory]
        [InlineData("IF TRIM(\" CBC \") = \"CBC\" THEN WRITETOTEXTLAB ELSE WRITETOLAB ENDIF", ORUDispatcherResult.ToLabDataAndToLabDataText)]
        [InlineData("IF COMBINE(\"C\", \"M\", \"P\") = \"CBC\" THEN WRITETOTEXTLAB ELSE WRITETOLAB ENDIF", ORUDispatcherResult.ToLabDataOnly)]
        public void LabConditionalExpression_ChoosesWhereTheLabIsWritten(string expression, ORUDispatcherResult expected)
        {
            var evaluator = new HL7LabConditionalExpressionEvaluator(new DcPatient(null, null), expression, null, null);

            Assert.Empty(evaluator.GetErrors());
            Assert.Equal(expected, evaluator.Eval().Result);
        }

        [Fact]
        public void LabConditionalExpression_SyntaxErrorIsReported()
        {
            // TRIM on its own, with no comparison, is the condition the test expects to be
            // rejected.
            var evaluator = new HL7LabConditionalExpressionEvaluator(new DcPatient(null, null), "IF TRIM(\"CBC\") THEN WRITETOLAB ENDIF", null, null);

            Assert.NotEmpty(evaluator.GetErrors());
        }

        [Theory]
        [InlineData("IF [PID-3-1] = \"123\" AND [PID-8] != \"F\" THEN MATCH ELSE NOTMATCH ENDIF", true)]
        [InlineData("IF ([PID-3-1] = \"123\" AND [PID-7] = \"19700101\") THEN MATCH ELSE NOTMATCH ENDIF", false)]
        public void PatientMatchingExpression_MatchesOnMessageValues(string expression, bool expected)
        {
            var parser = PatientMatching(expression, out var errors);

            var result = parser.prog().n.Eval();

            Assert.Empty(errors.Errors);
            Assert.Equal(expected, result.Result);
        }

        [Fact]
        public void PatientMatchingExpression_SyntaxErrorIsReported()
        {
            // Unlike the valid forms above, this has no ELSE NOTMATCH branch and is expected to
            // fail parsing.
            var parser = PatientMatching("IF [PID-3-1] = \"123\" OR [PID-8] = \"M\" THEN MATCH ENDIF", out var errors);

            parser.prog();

            Assert.NotEmpty(errors.Errors);
        }

        private static HL7PatientMatchingExpressionParser PatientMatching(string expression, out HL7ConditionalExpressionParserErrorListener errors)
        {
            var data = ConditionalExpressionData.Create(new DcPatient(null, null), Pid(), null, null, null, null, null);
            // The parser is given the message data, so evaluation reads PID values from the
            // segment built by Pid.
            var parser = new HL7PatientMatchingExpressionParser(data, new CommonTokenStream(new HL7PatientMatchingExpressionLexer(new AntlrInputStream(expression))));
            errors = new HL7ConditionalExpressionParserErrorListener();
            // The listener must be attached before prog runs, or the syntax errors would not be
            // collected.
            parser.AddErrorListener(errors);
            return parser;
        }
    }
}
