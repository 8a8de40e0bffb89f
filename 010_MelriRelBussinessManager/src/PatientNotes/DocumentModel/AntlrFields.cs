// Fields of a note template as the parser found them ({Age} reads, { Weight : 70} assigns), resolved to field commands,
// and their ranges in the document. They live with the parser they take contexts from, in the namespace callers import.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.PatientNotes.Expression;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.FieldIDs;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.Objects;

namespace MelriRel.DataAccess.PatientNotes.ANTLRFormat
{
    // Splits a field token's text: "{Age}" is the name Age; "{ Weight : 70}" is the name Weight and the value 70.
    public static class FieldTokenText
    {
        public static string GetName(string tokenText)
        {
            var inner = (tokenText ?? string.Empty).Trim().TrimStart('{').TrimEnd('}');
            return inner.Split(new[] { ':' }, 2)[0].Trim();
        }

        public static string GetValue(string tokenText)
        {
            var inner = (tokenText ?? string.Empty).Trim().TrimStart('{').TrimEnd('}');
            var parts = inner.Split(new[] { ':' }, 2);
            return parts.Length > 1 ? parts[1].Trim() : string.Empty;
        }
    }
}

namespace MelriRel.DataAccess.PatientNotes.DocumentModel
{
    using MelriRel.DataAccess.PatientNotes.ANTLRFormat;

    public static class FixedFetchValueFieldInfo
    {
        // A 1-based index written in a template becomes a 0-based row; no index is the newest row.
        public static int FormatRowID(int? index)
        {
            return index.HasValue && index.Value > 0 ? index.Value - 1 : 0;
        }
    }

    // What a field name resolved to: its command, and which row of the scope's records it reads.
    public class ResolveResult
    {
        public ResolveResult(CommandBase command)
        {
            Command = command;
        }

        public CommandBase Command { get; }

        public bool HasValidFieldName => Command != null;

        public int RowID { get; set; }

        public int MemberIndex { get; set; }

        public int? HPIIndex { get; set; }

        public PatientMedicationTypes? PatientMedicationType { get; set; }

        public ProblemTypes? ProblemType { get; set; }
    }

    // Resolves field names against the note field commands of the groups in scope, innermost scope first.
    public class ResolverData
    {
        private static IList<FixedFieldCommandBase> _commands;

        public ResolverData(IDataContextWrapper dc, IList<FieldGroupID> groups, IList<SlimCustomTab> tabs)
        {
            Dc = dc;
            Groups = groups ?? new List<FieldGroupID>();
            Tabs = tabs;
        }

        public IDataContextWrapper Dc { get; }

        public IList<FieldGroupID> Groups { get; }

        public IList<SlimCustomTab> Tabs { get; }

        private static string Key(string name)
        {
            return new string((name ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }

        public virtual ResolveResult Resolve(string fieldName)
        {
            var commands = _commands ?? (_commands = CommandCaller.CreateFixedFieldCommands(null, Dc).ToList());
            var key = Key(fieldName);
            // The note's own fields ({DATE}, {User}) are known in every scope, after the scope's groups.
            foreach (var group in Groups.Concat(new[] { FieldGroupID.EmbededSystem }))
            {
                var command = commands.FirstOrDefault(x => x.FieldID.Group.ID == group.ID && Key(x.FieldID.FieldName) == key);
                if (command != null)
                    return new ResolveResult(command);
            }
            return new ResolveResult(null);
        }
    }

    public abstract class AntlrFieldBase
    {
        protected AntlrFieldBase(ParserRuleContext context, ITerminalNode token, ResolverData resolverData)
        {
            Context = context;
            Token = token;
            FieldName = FieldTokenText.GetName(token?.GetText());
            ResolveResult = resolverData.Resolve(FieldName);
        }

        public ParserRuleContext Context { get; }

        public ITerminalNode Token { get; }

        public string FieldName { get; }

        public ResolveResult ResolveResult { get; }

        public CommandBase Command => ResolveResult.Command;

        public FieldID FieldID => Command?.FieldID;

        public IIDEntity Entity { get; private set; }

        public virtual void SetEntity(IIDEntity entity)
        {
            Entity = entity;
        }

        public object GetEntityValue()
        {
            return Entity == null || Command == null ? null : Command.GetValue(Entity, false);
        }

        public string GetEntityValueString()
        {
            return GetEntityValue()?.ToString() ?? string.Empty;
        }
    }

    public class FetchValueField : AntlrFieldBase
    {
        public FetchValueField(ParserRuleContext context, ITerminalNode token, ResolverData resolverData)
            : base(context, token, resolverData)
        {
        }

        protected FetchValueField(FetchValueField field)
            : base(field.Context, field.Token, new FixedResolverData(field.ResolveResult))
        {
        }

        // The text last written for this field in the document.
        public string UpdatedValue { get; set; }

        // Writes the field's value at the position and returns the text written.
        public virtual string Insert(Document doc, DocumentPosition position)
        {
            var text = GetEntityValueString();
            if (text.Length > 0)
                doc.InsertText(position, text);
            return text;
        }

        private class FixedResolverData : ResolverData
        {
            private readonly ResolveResult _result;

            public FixedResolverData(ResolveResult result)
                : base(null, null, null)
            {
                _result = result;
            }

            public override ResolveResult Resolve(string fieldName) => _result;
        }
    }

    // A field of the note itself (its dates, signer...): its entity is the note being filled.
    public class EmbeddedSystemFetchValueField : FetchValueField
    {
        private EmbeddedSystemFetchValueField(FetchValueField field)
            : base(field)
        {
        }

        public static EmbeddedSystemFetchValueField CreateInstance(FetchValueField field)
        {
            return new EmbeddedSystemFetchValueField(field);
        }
    }

    public class AssignValueField : AntlrFieldBase
    {
        public AssignValueField(NoteExpressionParser.AssignmentContext context, ITerminalNode token, ResolverData resolverData)
            : base(context, token, resolverData)
        {
            Value = FieldTokenText.GetValue(token?.GetText());
        }

        public new NoteExpressionParser.AssignmentContext Context => (NoteExpressionParser.AssignmentContext)base.Context;

        // The value as written after the colon.
        public string Value { get; }

        public AssigmentDataType ValueType
        {
            get
            {
                if (decimal.TryParse(Value, NumberStyles.Number, CultureInfo.InvariantCulture, out _))
                    return AssigmentDataType.Number;
                if (DateTime.TryParse(Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                    return AssigmentDataType.DateTime;
                return AssigmentDataType.Text;
            }
        }

        // The assignment leaves its value in the filled note.
        public string Insert(Document doc, DocumentPosition position)
        {
            if (Value.Length > 0)
                doc.InsertText(position, Value);
            return Value;
        }
    }

    public class FetchValueFieldRange
    {
        public FetchValueFieldRange(DocumentRange documentRange, FetchValueField field)
        {
            DocumentRange = documentRange;
            Field = field;
        }

        public DocumentRange DocumentRange { get; }

        public FetchValueField Field { get; }

        // Grids the field's value sits in, whose empty rows and columns are removed once the note is filled.
        public IList<Table> Tables { get; } = new List<Table>();

        public void AddTable(Document doc)
        {
            var table = doc.Tables.GetTableCell(DocumentRange.Start)?.Row.Table;
            if (table != null && !Tables.Contains(table))
                Tables.Add(table);
        }
    }

    public class AssignValueFieldRange
    {
        public AssignValueFieldRange(Document doc, DocumentRange documentRange, AssignValueField field)
        {
            DocumentRange = documentRange;
            Field = field;
        }

        public DocumentRange DocumentRange { get; }

        public AssignValueField Field { get; }

        public FieldRawValue Value => Field.Value.ToRaw();
    }
}
