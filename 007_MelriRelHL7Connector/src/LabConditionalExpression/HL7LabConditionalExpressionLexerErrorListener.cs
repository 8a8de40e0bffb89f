/*
 * Lexer error listener that stores each syntax error as a position-prefixed string.
 */
using System.Collections.Generic;
using Antlr4.Runtime;

namespace MelriRel.HL7Connector.LabConditionalExpression
{
    public class HL7LabConditionalExpressionLexerErrorListener : IAntlrErrorListener<int>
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
