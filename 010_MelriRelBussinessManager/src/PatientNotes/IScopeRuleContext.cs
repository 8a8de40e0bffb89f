/*
 * Parse context for a scope rule: the field groups it covers, its start and end tokens, and a
 * settable NewID.
 */
using System.Collections.Generic;

using Antlr4.Runtime.Tree;

using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface IScopeRuleContext
    {
        IList<FieldGroupID> FieldGroupIDs { get; }

        ITerminalNode StartToken { get; }

        ITerminalNode EndToken { get; }

        int NewID { get; set; }
    }
}
