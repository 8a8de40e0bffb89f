/*
 * Parser error listener that gathers syntax messages in a set, adding fixed marker strings for
 * ambiguity and full-context reports and ignoring context-sensitivity reports. It also builds a
 * static map from the token and rule names of HL7ConditionalExpressionLexer to the result of
 * BreakWordByCapitalLetter on each name. Map keys are the names padded with one space on each
 * side.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MelriRel.HL7Connector.ConditionalExpression;
using WinApp.DataHelpers;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Dfa;
using Antlr4.Runtime.Sharpen;

namespace MelriRel.HL7Connector.LabConditionalExpression
{
    public class HL7LabConditionalExpressionParserErrorListener : BaseErrorListener
    {
        private readonly HashSet<string> _errors = new HashSet<string>();

        private static readonly IDictionary<string, string> Rules;

        static HL7LabConditionalExpressionParserErrorListener()
        {
            Rules = new Dictionary<string, string>(64);
            Rules = PrettyRulesAndTokens();
        }

        public static IDictionary<string, string> PrettyRulesAndTokens()
        {
            var result = new Dictionary<string, string>(128);
            // Token names are added before rule names, so a rule name equal to a token name keeps
            // the token's entry.
            foreach (var t in HL7ConditionalExpressionLexer.tokenNames)
            {
                var key = " " + t + " ";
                // Names of zero or one character are skipped, as are names already added.
                if (t.Length <= 1 ||
                    result.ContainsKey(key))
                    continue;


                result.Add(key, t.BreakWordByCapitalLetter());
            }

            foreach (var r in HL7ConditionalExpressionLexer.ruleNames)
            {
                var key = " " + r + " ";
                if (r.Length <= 1 ||
                    result.ContainsKey(key))
                    continue;

                var str = r.BreakWordByCapitalLetter();
                result.Add(key, str);
            }

            return result;
        }

        public ReadOnlyCollection<string> Errors
        {
            // A new read-only copy on each call; its order follows the HashSet, which is not
            // defined.
            get { return new ReadOnlyCollection<string>(_errors.ToList()); }
        }

        public override void ReportAmbiguity(Parser recognizer, DFA dfa, int startIndex, int stopIndex, bool exact, BitSet ambigAlts, ATNConfigSet configs)
        {
            // Every ambiguity report adds the same string, so the set holds it once however often
            // it fires.
            _errors.Add("ReportAmbiguity");
        }
        
        public override void ReportAttemptingFullContext(Parser recognizer, DFA dfa, int startIndex, int stopIndex, BitSet conflictingAlts, SimulatorState conflictState)
        {
            _errors.Add("ReportAttemptingFullContext");
        }

        public override void ReportContextSensitivity(Parser recognizer, DFA dfa, int startIndex, int stopIndex, int prediction, SimulatorState acceptState)
        {
        }
        
        public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            // Messages for which IsBlank is true are dropped.
            if (msg.IsBlank())
                return;

            _errors.Add(msg);
        }
    }
}
