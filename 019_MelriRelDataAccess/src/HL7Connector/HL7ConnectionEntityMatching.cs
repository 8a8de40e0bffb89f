// Tables dbo.HL7ConnectionEntityMatching (how a message field finds a patient, provider or schedule) and dbo.HL7ConnectionMSHMapping (what the exported MSH holds).
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using HL7Lib.Base;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    // Values of HL7ConnectionEntityMatching.Function besides Include and Exclude (MelriRel.Function): which repetition a rule reads.
    public static class HL7ConnEntMatchingFunc
    {
        /// <summary>
        /// In GetNotEmptyFields, First keeps only the first non-empty repetition and Last only the
        /// last; Default, like any other value, keeps them all.
        /// </summary>
        public const int Default = 0;
        public const int First = 1;
        public const int Last = 2;
    }

    [Table(Name = "dbo.HL7ConnectionEntityMatching")]
    public partial class HL7ConnectionEntityMatching
    {
        private EntityRef<HL7Connection> _Connection;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int ConnectionID { get; set; }
        // HL7EntityMatchingType: what the rule finds.
        [Column] public int Type { get; set; }
        // The message field the value is read from, e.g. "PID-3-1".
        [Column] public string Sequence { get; set; }
        [Column] public int InternalFieldID { get; set; }
        // "==" (or blank) or "!=".
        [Column] public string Operator { get; set; }
        [Column] public string DataFormat { get; set; }
        [Column] public int Function { get; set; }
        [Column] public bool IsBranch { get; set; }
        /// <summary>
        /// Orders the rules of one type in HL7Connection.GetEntityMatchings.
        /// </summary>
        [Column] public int SortOrder { get; set; }

        /// <summary>
        /// Unlike the sequence mapping associations, there is no DeleteOnNull, and the setter below
        /// leaves ConnectionID unchanged when the connection is set to null.
        /// </summary>
        [Association(Name = "HL7Connection_HL7ConnectionEntityMatching", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
        public HL7Connection Connection
        {
            get { return _Connection.Entity; }
            set
            {
                HL7Connection previous = _Connection.Entity;
                // Returns early when nothing changes, except on the first assignment, which must
                // go through even if it equals the unloaded value.
                if (previous == value && _Connection.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    // Cleared before Remove, so the remove callback of EntityMatchings, which sets
                    // Connection to null, re-enters this setter and returns at once.
                    _Connection.Entity = null;
                    previous.EntityMatchings.Remove(this);
                }
                _Connection.Entity = value;
                if (value != null)
                {
                    // The add callback sets Connection to value again; the early return above ends
                    // that re-entry because the reference is already stored.
                    value.EntityMatchings.Add(this);
                    ConnectionID = value.ID;
                }
            }
        }

        /// <summary>
        /// A plain cast: a Type number with no enum member gives an unnamed value, not an error.
        /// </summary>
        public HL7EntityMatchingType EntityMatchingType => (HL7EntityMatchingType)Type;

        // The repetitions of the rule's field, in every segment of that name, whose component holds a value.
        public IList<Field> GetNotEmptyFields(HL7Message message)
        {
            // Never null: a missing message or blank Sequence gives an empty list.
            if (message == null || string.IsNullOrWhiteSpace(Sequence))
                return new List<Field>();
            // Parsed into the segment name, field index and component index that the query and
            // GetHL7Value read.
            var id = new ComponentID(Sequence.Trim());
            // Fields of every segment with that name count, so a repeated segment adds its fields
            // too. GetHL7Value must return a non-blank string, so a value of another type counts
            // as empty.
            var fields = message.GetSegments(id.SegmentName)
                .SelectMany(x => x.Fields.Where(f => f.Index == id.FieldIndex))
                .Where(x => !string.IsNullOrWhiteSpace(GetHL7Value(x) as string)).ToList();
            // For three PID-3 repetitions with values, First returns the first and Last the third;
            // with one or none the list is returned as is.
            if (fields.Count > 1 && Function == HL7ConnEntMatchingFunc.First)
                return fields.Take(1).ToList();
            if (fields.Count > 1 && Function == HL7ConnEntMatchingFunc.Last)
                return fields.Skip(fields.Count - 1).ToList();
            return fields;
        }

        // The value of the rule's component (or subcomponent) in the field.
        public object GetHL7Value(Field field)
        {
            if (field == null || string.IsNullOrWhiteSpace(Sequence))
                return null;
            var id = new ComponentID(Sequence.Trim());
            var parts = Sequence.Trim().Split('-');
            // A fourth dash part picks a subcomponent: for "PID-3-1-2" the two-argument
            // GetComponent is called with 2, while "PID-3-1-x" or "PID-3-1" reads the component
            // itself.
            var component = parts.Length > 3 && int.TryParse(parts[3], out var sub) ? field.GetComponent(id.ComponentIndex, sub) : field.GetComponent(id.ComponentIndex);
            // Null when the field has no such component.
            return component?.Value;
        }

        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // Each check runs, so several errors can come back together.
            if (string.IsNullOrWhiteSpace(Sequence))
                ms.AddModelError("Sequence", "Please enter the HL7 field of the matching.");
            if (InternalFieldID <= 0)
                ms.AddModelError("InternalFieldID", "Please choose the internal field of the matching.");
            // A blank operator passes; otherwise only == or != after trimming.
            if (!string.IsNullOrWhiteSpace(Operator) && Operator.Trim() != "==" && Operator.Trim() != "!=")
                ms.AddModelError("Operator", "The operator is == or !=.");
            return ms;
        }
    }

    [Table(Name = "dbo.HL7ConnectionMSHMapping")]
    public partial class HL7ConnectionMSHMapping
    {
        private EntityRef<HL7Connection> _HL7Connection;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public int ConnectionID { get; set; }
        // The MSH field, e.g. "3" or "9-1".
        [Column] public string Sequence { get; set; }
        // A fixed value written to the field.
        [Column] public string Value { get; set; }
        [Column] public string InternalFieldID { get; set; }
        [Column] public string ConditionalExpression { get; set; }
        [Column] public int SortOrder { get; set; }

        /// <summary>
        /// No DeleteOnNull here either, and detaching keeps the old ConnectionID.
        /// </summary>
        [Association(Name = "HL7Connection_HL7ConnectionMSHMapping", Storage = "_HL7Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
        public HL7Connection HL7Connection
        {
            get { return _HL7Connection.Entity; }
            set
            {
                HL7Connection previous = _HL7Connection.Entity;
                // Same guard and re-entry handling as the other association setters: the callbacks
                // of MSHMappings re-enter here and return early.
                if (previous == value && _HL7Connection.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    _HL7Connection.Entity = null;
                    previous.MSHMappings.Remove(this);
                }
                _HL7Connection.Entity = value;
                if (value != null)
                {
                    value.MSHMappings.Add(this);
                    ConnectionID = value.ID;
                }
            }
        }

        // 0 when the sequence does not start with a field number.
        public int FieldIndex => int.TryParse((Sequence ?? string.Empty).Trim().Split('-', '.')[0], out var index) ? index : 0;

        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // For "9-1" or "9.1" the field index is 9 and passes; "MSH-9" starts with "MSH", fails
            // to parse, gives 0 and is rejected.
            if (FieldIndex <= 0)
                ms.AddModelError("Sequence", "Please enter the MSH field, e.g. 3 or 9-1.");
            return ms;
        }
    }

    public partial class HL7Connection
    {
        private EntitySet<HL7ConnectionEntityMatching> _EntityMatchings;
        private EntitySet<HL7ConnectionMSHMapping> _MSHMappings;

        [Association(Name = "HL7Connection_HL7ConnectionEntityMatching", Storage = "_EntityMatchings", ThisKey = "ID", OtherKey = "ConnectionID")]
        public EntitySet<HL7ConnectionEntityMatching> EntityMatchings
        {
            // Built on first read, with callbacks that set or clear each row's Connection, so both
            // ends stay in step whichever side changes.
            get { return _EntityMatchings ?? (_EntityMatchings = new EntitySet<HL7ConnectionEntityMatching>(x => x.Connection = this, x => x.Connection = null)); }
            // Goes through the getter so the set exists before Assign replaces its contents.
            set { EntityMatchings.Assign(value); }
        }

        [Association(Name = "HL7Connection_HL7ConnectionMSHMapping", Storage = "_MSHMappings", ThisKey = "ID", OtherKey = "ConnectionID")]
        public EntitySet<HL7ConnectionMSHMapping> MSHMappings
        {
            // Built on first read like EntityMatchings; its callbacks set or clear HL7Connection.
            get { return _MSHMappings ?? (_MSHMappings = new EntitySet<HL7ConnectionMSHMapping>(x => x.HL7Connection = this, x => x.HL7Connection = null)); }
            set { MSHMappings.Assign(value); }
        }

        // The rules of one kind, in their order.
        public IEnumerable<HL7ConnectionEntityMatching> GetEntityMatchings(HL7EntityMatchingType type)
        {
            // Compares the stored int to the enum number and sorts by SortOrder. The query is
            // deferred, so each enumeration sees the set as it is then.
            return EntityMatchings.Where(x => x.Type == (int)type).OrderBy(x => x.SortOrder);
        }
    }
}
