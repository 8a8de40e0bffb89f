/*
 * Walks up the ANTLR parse tree of a note expression to find enclosing contexts: the nearest
 * ancestor of a given type, the nearest scope rule context (optionally one covering a given field
 * group), or the document range that scope spans. The scope searches stop at the program root
 * context, which acts as the outermost scope when no nearer one matches.
 */
using Antlr4.Runtime;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public static class ParserRuleContextExtensions
    {
        /// <summary>
        /// The walk starts at the parent, so the context itself is never returned even if it is a
        /// TContext; null when no ancestor matches.
        /// </summary>
        public static TContext GetParentContext<TContext>(this ParserRuleContext context) where TContext : class
        {
            if (context == null)
                return default(TContext);

            RuleContext parent = context.Parent;
            while (parent != null)
            {
                if (parent is TContext)
                    return parent as TContext;

                parent = parent.Parent;
            }

            return default(TContext);
        }

        /// <summary>
        /// Unlike GetParentContext, the walk begins at the context itself, so a scope context
        /// covering the group returns itself; a program context as input gives null, but reaching
        /// one on the way up returns it.
        /// </summary>
        public static ParserRuleContext GetParentScopeContext(this ParserRuleContext context, FieldGroupID group)
        {
            if (context == null || context.GetType() == typeof(NoteExpressionParser.ProgramContext))
                return null;

            RuleContext parent = context;
            while (parent is ParserRuleContext)
            {
                if (parent.GetType() == typeof(NoteExpressionParser.ProgramContext))
                    return (ParserRuleContext)parent;

                if (parent is IScopeRuleContext &&
                    ((IScopeRuleContext)parent).FieldGroupIDs.Contains(group))
                    return (ParserRuleContext)parent;

                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Same walk as the overload above, except any scope rule context matches whatever its
        /// field groups.
        /// </summary>
        public static ParserRuleContext GetParentScopeContext(this ParserRuleContext context)
        {
            if (context == null || context.GetType() == typeof(NoteExpressionParser.ProgramContext))
                return null;

            RuleContext parent = context;
            while (parent is ParserRuleContext)
            {
                if (parent.GetType() == typeof(NoteExpressionParser.ProgramContext))
                    return (ParserRuleContext)parent;

                if (parent is IScopeRuleContext)
                    return (ParserRuleContext)parent;

                parent = parent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Builds the range from the start and end tokens of the enclosing scope or the program; a
        /// program context passed in yields its own range, but any other context searches from its
        /// parent, so a scope never yields its own range.
        /// </summary>
        public static RuleContextRange GetParentRuleContextRange(this ParserRuleContext context, Document doc)
        {
            if (context == null)
                return null;

            if (context.GetType() == typeof(NoteExpressionParser.ProgramContext))
            {
                NoteExpressionParser.ProgramContext program = context as NoteExpressionParser.ProgramContext;
                return new RuleContextRange(doc, context, program.StartToken, program.EndToken);
            }

            RuleContext parent = context.Parent;
            while (parent is ParserRuleContext)
            {
                if (parent.GetType() == typeof(NoteExpressionParser.ProgramContext))
                {
                    NoteExpressionParser.ProgramContext program = parent as NoteExpressionParser.ProgramContext;
                    return new RuleContextRange(doc, program, program.StartToken, program.EndToken);
                }

                if (parent is IScopeRuleContext)
                {
                    IScopeRuleContext scope = parent as IScopeRuleContext;
                    return new RuleContextRange(doc, (ParserRuleContext)parent, scope.StartToken, scope.EndToken);
                }

                parent = parent.Parent;
            }

            return null;
        }
    }
}
