/*
 * Scope rule contexts that each carry one settable extra value: a review-of-systems type for one,
 * and a chief complaint for the other.
 */
using MelriRel.DataAccess.Enums;

using Antlr4.Runtime.Tree;

using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes
{
    public interface ICCROSScopeRuleContext : IScopeRuleContext
    {
        ReviewSystemType ROSType { get; set; }
    }

    public interface IInsertCCScopeRuleContext : IScopeRuleContext
    {
        PatientChiefComplaint ChiefComplaint { get; set; }
    }
}
