using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Antlr4.Runtime.Sharpen;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    /// <summary>
    /// Provide error message for Expression parser.
    /// </summary>
    /// <seealso cref="Antlr4.Runtime.BaseErrorListener" />
    public class NoteExpressionParserErrorListener : BaseErrorListener
    {
        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>The errors.</value>
        public ReadOnlyCollection<string> Errors
        {
            get
            {
                // Returns a copy, so messages added later do not change a collection already
                // handed out.
                return new ReadOnlyCollection<string>(_errors.ToList());
            }
        }

        /// <summary>
        /// A set keeps each message once; its enumeration order is not guaranteed to match the
        /// order of reporting.
        /// </summary>
        private readonly HashSet<string> _errors = new HashSet<string>();

        private static readonly IDictionary<string, string> Rules;

        static NoteExpressionParserErrorListener()
        {
            Rules = new Dictionary<string, string>(64);
            Rules = PrettyRulesAndTokens();
        }

        /// <summary>
        /// Builds readable names for lexer token and rule names.
        /// </summary>
        private static IDictionary<string, string> PrettyRulesAndTokens()
        {
            var rules = new Dictionary<string, string>(128);
            foreach (var item in NoteExpressionLexer.tokenNames)
            {
                // Keys are wrapped in single spaces, so a lookup must use the same padding.
                var key = " " + item + " ";
                // Names of one character are skipped, and a name that appears in both the token
                // and rule lists keeps its first entry, since Add would throw on a duplicate key.
                if (item.Length > 1 && !rules.ContainsKey(key))
                {
                    rules.Add(key, item.BreakWordByCapitalLetter());
                }
            }

            foreach (var item in NoteExpressionLexer.ruleNames)
            {
                var key = " " + item + " ";
                if (item.Length > 1 && !rules.ContainsKey(key))
                {
                    rules.Add(key, item.BreakWordByCapitalLetter());
                }
            }

            return rules;
        }

        /// <summary>
        /// Reports the ambiguity.
        /// </summary>
        /// <param name="recognizer">The recognizer.</param>
        public override void ReportAmbiguity(Parser recognizer, Antlr4.Runtime.Dfa.DFA dfa, int startIndex, int stopIndex, bool exact, BitSet ambigAlts, Antlr4.Runtime.Atn.ATNConfigSet configs)
        {
            // The fixed text is stored once, however many ambiguities the parser reports.
            _errors.Add("ReportAmbiguity");
        }

        /// <summary>
        /// Reports the attempting full context.
        /// </summary>
        /// <param name="recognizer">The recognizer.</param>
        public override void ReportAttemptingFullContext(Parser recognizer, Antlr4.Runtime.Dfa.DFA dfa, int startIndex, int stopIndex, BitSet conflictingAlts, Antlr4.Runtime.Atn.SimulatorState conflictState)
        {
            _errors.Add("ReportAttemptingFullContext");
        }

        /// <summary>
        /// Reports the context sensitivity.
        /// </summary>
        /// <param name="recognizer">The recognizer.</param>
        public override void ReportContextSensitivity(Parser recognizer, Antlr4.Runtime.Dfa.DFA dfa, int startIndex, int stopIndex, int prediction, Antlr4.Runtime.Atn.SimulatorState acceptState)
        {
        }

        /// <summary>
        /// Collects the error message the parser reports.
        /// </summary>
        /// <param name="recognizer">The recognizer.</param>
        /// <param name="offendingSymbol">The offending symbol.</param>
        /// <param name="line">The line.</param>
        /// <param name="charPositionInLine">The character position in line.</param>
        /// <param name="msg">The error message.</param>
        /// <param name="e">The e.</param>
        public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            // Blank messages are dropped, and repeated ones collapse into a single entry.
            if (msg.IsBlank()) return;
            _errors.Add(msg);
        }
    }
}
