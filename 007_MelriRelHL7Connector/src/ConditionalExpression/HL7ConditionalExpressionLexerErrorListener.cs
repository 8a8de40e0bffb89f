/*
 * Gathers ANTLR lexer errors as text that callers read through Errors after lexing; the set keeps
 * an identical message at the same position once.
 */
using System.Collections.Generic;
using Antlr4.Runtime;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    // Collects the lexer's errors (characters no token starts with) with their position.
    public class HL7ConditionalExpressionLexerErrorListener : IAntlrErrorListener<int>
    {
        private readonly HashSet<string> _errors = new HashSet<string>();

        public HashSet<string> Errors
        {
            get { return _errors; }
        }

        public void SyntaxError(IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            _errors.Add("line " + line + ":" + charPositionInLine + " " + msg);
        }
    }
}
