/*
 * Collects lexer errors as text lines in a set, so the same error at the same position is kept
 * once.
 */
using System.Collections.Generic;
using Antlr4.Runtime;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class NoteExpressionLexerErrorListener : IAntlrErrorListener<int>
    {
        private readonly HashSet<string> _errors = new HashSet<string>();

        public HashSet<string> Errors
        {
            // Returns the live set rather than a copy.
            get { return _errors; }
        }

        public void SyntaxError(IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            _errors.Add("line " + line + ":" + charPositionInLine + " " + msg);
        }
    }
}
