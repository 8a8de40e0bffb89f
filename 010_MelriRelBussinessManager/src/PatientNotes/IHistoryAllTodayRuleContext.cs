/*
 * Parse-tree rule context that gives the All and Today terminal tokens and the editor command ID
 * tied to each.
 */
using Antlr4.Runtime.Tree;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface IHistoryAllTodayRuleContext
    {
        ITerminalNode All { get; }

        ITerminalNode Today { get; }

        NoteRichEditCommandID AllCommandID { get; }

        NoteRichEditCommandID TodayCommandID { get; }
    }
}
