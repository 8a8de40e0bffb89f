/*
 * ANTLR-based evaluator for lab conditional expressions, built on ExpressionEvaluator with only
 * the patient, expression, message traverse and cache passed in. GetErrors attaches error
 * listeners and parses once to collect parser and lexer messages. Eval resets the parser, parses
 * again and evaluates the node produced by the prog rule. CreateLexer and CreateParser supply the
 * lab-specific lexer and parser classes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using Antlr4.Runtime;
using MelriRel.HL7Connector.ConditionalExpression;

namespace MelriRel.HL7Connector.LabConditionalExpression
{
    public class HL7LabConditionalExpressionEvaluator : ExpressionEvaluator
    {
        public HL7LabConditionalExpressionEvaluator(DcPatient dcPatient, string conditionalExpression, MessageTraverse traverse, HL7GlobalCache cache)
            : base(dcPatient, null, conditionalExpression, null, null, null, traverse, cache)
        {
        }


        public override ReadOnlyCollection<string> GetErrors()
        {
            var errorParser = new HL7LabConditionalExpressionParserErrorListener();
            Parser.AddErrorListener(errorParser);
            var errorLexer = new HL7LabConditionalExpressionLexerErrorListener();
            Lexer.AddErrorListener(errorLexer); 

            ((HL7LabConditionalExpressionParser)Parser).prog();
            // Parser messages come before lexer messages in the returned list.
            var errors = new List<string>();
            errors.AddRange(errorParser.Errors);
            errors.AddRange(errorLexer.Errors);

            return errors.AsReadOnly();
        }

        public override NodeResult Eval()
        {
            // Reset rewinds the parser so Eval can run after GetErrors or another Eval on the same
            // input.
            Parser.Reset();
            var antlr4Node = ((HL7LabConditionalExpressionParser) Parser).prog();

    
            // The result comes from the node the prog rule stores in its n member.
            return antlr4Node.n.Eval();
        }

        protected override Lexer CreateLexer()
        {
            return new HL7LabConditionalExpressionLexer(new AntlrInputStream(_conditionalExpression));
        }

        protected override Parser CreateParser()
        {
            // The parser reads tokens produced by this evaluator's Lexer and receives _data.
            return new HL7LabConditionalExpressionParser(_data, new CommonTokenStream(Lexer));
        }
    }
}
