// Fixed fields (note macros, HL7 mapping, Lytec sync); IDs are stored in the database.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.DataAccess.FieldIDs
{
    [Flags]
    public enum FieldUsage
    {
        Note = 1,
        HL7 = 2,
        Lytec = 4,
        All = Note | HL7 | Lytec
    }

    public partial class FieldID
    {
        private static IList<FieldID> _all;
        private static Dictionary<int, FieldID> _byID;

        public FieldID(int id, FieldGroupID group, string fieldName, bool canWrite = true, FieldUsage usage = FieldUsage.Note | FieldUsage.HL7)
        {
            ID = id;
            Group = group;
            FieldName = fieldName;
            CanWrite = canWrite;
            Usage = usage;
        }

        public int ID { get; }

        public FieldGroupID Group { get; }

        public string GroupName => Group.Name;

        public string FieldName { get; }

        public bool CanWrite { get; }

        public FieldUsage Usage { get; }

        public override string ToString() => GroupName + "." + FieldName;

        public static explicit operator int(FieldID fieldID) => fieldID.ID;

        // The field with that ID; throws for an unknown ID.
        public static explicit operator FieldID(int id)
        {
            if (_byID == null)
            {
                _byID = AllFieldIDs.ToDictionary(x => x.ID);
            }
            if (!_byID.TryGetValue(id, out FieldID fieldID))
            {
                throw new InvalidCastException("No field has the ID " + id + ".");
            }
            return fieldID;
        }

        // Every field declared as a public static field of a class of this namespace.
        public static IList<FieldID> AllFieldIDs
        {
            get { return _all ?? (_all = FieldCatalog.Collect<FieldID>().AsReadOnly()); }
        }

        public static IList<FieldID> GetNoteFieldIDs()
        {
            return AllFieldIDs.Where(x => (x.Usage & FieldUsage.Note) != 0).ToList();
        }

        public static IList<FieldID> GetWelnenixHL7FieldIDs()
        {
            return AllFieldIDs.Where(x => (x.Usage & FieldUsage.HL7) != 0).ToList();
        }

        // Matches the name with spaces removed, ignoring case; null when none matches.
        public static FieldID GetFieldID(IList<FieldID> fieldIDs, string fieldName)
        {
            if (fieldIDs == null || fieldName == null)
            {
                return null;
            }
            string key = fieldName.Replace(" ", string.Empty);
            return fieldIDs.FirstOrDefault(x => x.FieldName.Replace(" ", string.Empty).Equals(key, StringComparison.CurrentCultureIgnoreCase));
        }
    }

    // A field made of parts that are fields of their own (a name, an address).
    public interface INestedFieldID
    {
        IList<FieldID> NestedFieldIDs { get; }
    }

    public class NestedFieldID : FieldID, INestedFieldID
    {
        public NestedFieldID(int id, FieldGroupID group, string fieldName, IList<FieldID> nestedFieldIDs, bool canWrite = true, FieldUsage usage = FieldUsage.Note | FieldUsage.HL7)
            : base(id, group, fieldName, canWrite, usage)
        {
            NestedFieldIDs = nestedFieldIDs;
        }

        public IList<FieldID> NestedFieldIDs { get; }
    }
}
