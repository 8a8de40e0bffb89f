/*
 * Links a parsed history token to its place in a rich-edit document and swaps it for a patient
 * history data grid. The grid covers today's entries or all entries, depending on the flag passed
 * at construction. The insertion command comes from the registered INoteFactory, which may return
 * null, in which case nothing happens.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes
{
    public class HistoryAllTodayRange
    {
        private readonly DocumentRange _range;
        private readonly bool _isToday;
        
        public IHistoryAllTodayRuleContext RuleContext { get; set; }
        public ITerminalNode Token { get; set; }
        
        /// <summary>
        /// The rule context must implement IHistoryAllTodayRuleContext, or the cast throws. A null
        /// token leaves the range null, and then nothing is inserted or deleted.
        /// </summary>
        public HistoryAllTodayRange(Document doc, ParserRuleContext ruleContext, ITerminalNode token, bool isToday)
        {
            RuleContext = (IHistoryAllTodayRuleContext)ruleContext;
            Token = token;
            _range = token?.CreateDocumentRange(doc);
            _isToday = isToday;
        }

        public void InsertDataGridToNote(RichEditControl richEdit, int patientID)
        {
            if (richEdit != null)
            {
                NoteRichEditCommandID commandID = _isToday ? RuleContext.TodayCommandID : RuleContext.AllCommandID;
                var command = L.Get<INoteFactory>().CreateHistoryCommand(commandID);
                if (command != null && _range != null)
                {
                    var doc = richEdit.Document;
                    // The caret is moved to the token's start so the command inserts the grid
                    // where the token was.
                    doc.CaretPosition = _range.Start;
                    command.InsertDataGridToNote(richEdit, patientID);
                    // Deletion runs after insertion and works from the saved start position.
                    DeleteRange(doc);
                }
            }
        }

        private void DeleteRange(Document doc)
        {
            if (_range != null)
            {
                DocumentPosition curStart = _range.Start;
                // The span to delete is rebuilt from the token text's length starting at the saved
                // start. For a 7-character token, the 7 characters from that position are removed.
                DocumentRange range = doc.CreateRange(curStart, Token.Symbol.Text.Length);
                doc.Delete(range);
                // Clears the paragraph if removing the token left it empty.
                doc.DeleteEmptyParagraph(curStart);
            }
        }
    }
}
