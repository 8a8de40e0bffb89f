// Cross references, copying (XML import) and validation of HL7 connection records, and the field commands of a mapping.
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using DevExpress.Utils;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    public partial class HL7SequenceMappingCrossReference
    {
        // The value in the HL7 message.
        [Column(DbType = "NVarChar(MAX)")] public string ExternalValue { get; set; }
        // The value in the practice database.
        [Column(DbType = "NVarChar(MAX)")] public string InternalValue { get; set; }
        // On import, the internal field the internal value is looked up by (e.g. a lab name), as "120" or "120_7".
        [Column(DbType = "NVarChar(MAX)")] public string InternalFieldIDForImporting { get; set; }

        /// <summary>
        /// A blank ExternalValue on the row never matches, so rows added with an empty external
        /// value are never found by an external lookup. Both sides are trimmed and case is ignored,
        /// so " ABC " matches "abc".
        /// </summary>
        public bool ExistExternal(string externalValue) => Same(ExternalValue, externalValue);

        /// <summary>
        /// Same rule applied to InternalValue. AppendMissingLabNamesToCrossReference relies on it
        /// to skip a lab name a row already holds, whatever its case or padding.
        /// </summary>
        public bool ExistInternal(string internalValue) => Same(InternalValue, internalValue);

        /// <summary>
        /// False when a is blank, and false when b is null while a is not. a is checked for blank
        /// before it is trimmed.
        /// </summary>
        private static bool Same(string a, string b) => !string.IsNullOrWhiteSpace(a) && string.Equals(a.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

        // The whole text of a cell, for values wider than their column.
        public ToolTipControlInfo GetCellToolTip(int rowHandle, string fieldName)
        {
            // The property is found by name through reflection. A null fieldName becomes an empty
            // name that matches no property, and a property that is not a string gives null
            // through the as cast.
            var value = GetType().GetProperty(fieldName ?? string.Empty)?.GetValue(this, null) as string;
            // An empty cell gets no tooltip. The key joins the row and the field, e.g. row 3 and
            // ExternalValue give "3_ExternalValue".
            return string.IsNullOrEmpty(value) ? null : new ToolTipControlInfo(rowHandle + "_" + fieldName, value);
        }

        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // Only the external value is required; the internal value may stay blank.
            if (string.IsNullOrWhiteSpace(ExternalValue))
                ms.AddModelError("ExternalValue", "Please enter the external value.");
            return ms;
        }
    }

    public partial class HL7SegmentSequenceMapping
    {
        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // FieldIndex must be at least 1. The error is filed under the "Sequence" key, not
            // under FieldIndex.
            if (FieldIndex <= 0)
                ms.AddModelError("Sequence", "Please enter the sequence, e.g. 3 or 3-1.");
            return ms;
        }
    }

    public partial class HL7ConnectionSegment
    {
        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // A code made only of whitespace fails as well.
            if (string.IsNullOrWhiteSpace(Code))
                ms.AddModelError("Code", "Please enter the segment code.");
            return ms;
        }
    }

    public partial class HL7Connection
    {
        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // Each missing value adds its own error, so one call can report name, message type and
            // version together.
            if (string.IsNullOrWhiteSpace(Name))
                ms.AddModelError("Name", "Please enter the connection name.");
            if (string.IsNullOrWhiteSpace(MessageType))
                ms.AddModelError("MessageType", "Please choose the message type.");
            if (string.IsNullOrWhiteSpace(Version))
                ms.AddModelError("Version", "Please enter the HL7 version.");
            else if (dc != null && dc.GetEntities<HL7Connection>().Any(x => x.Name == Name && x.ID != ID))
                ms.AddModelError("Name", "A connection named " + Name + " already exists.");
            return ms;
        }
    }

    // Copies the stored columns (not the key, not the parent links) of an HL7 connection record onto another: the XML import makes new records this way.
    public static class HL7ConnectionMapExtensions
    {
        /// <summary>
        /// Each overload only forwards to CopyColumns with the static type it names; dc is not
        /// used.
        /// </summary>
        public static void Map(this HL7Connection source, HL7Connection target, IDataContextWrapper dc) => CopyColumns(source, target);
        public static void Map(this HL7ConnectionSegment source, HL7ConnectionSegment target, IDataContextWrapper dc) => CopyColumns(source, target);
        public static void Map(this HL7SegmentSequenceMapping source, HL7SegmentSequenceMapping target, IDataContextWrapper dc) => CopyColumns(source, target);
        public static void Map(this HL7SequenceMappingCrossReference source, HL7SequenceMappingCrossReference target, IDataContextWrapper dc) => CopyColumns(source, target);
        public static void Map(this HL7ConnectionMSHMapping source, HL7ConnectionMSHMapping target, IDataContextWrapper dc) => CopyColumns(source, target);
        public static void Map(this HL7ConnectionEntityMatching source, HL7ConnectionEntityMatching target, IDataContextWrapper dc) => CopyColumns(source, target);

        /// <summary>
        /// Foreign keys to parent records, skipped by name so the target keeps the parent links it
        /// already has.
        /// </summary>
        private static readonly string[] s_parentKeys = { "ConnectionID", "SegmentID", "SequenceMappingID", "ParentSegmentID" };

        private static void CopyColumns<T>(T source, T target)
        {
            // typeof(T) is the type the overload declares, so only that type's public instance
            // properties are visited.
            foreach (var property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var column = property.GetCustomAttribute<ColumnAttribute>();
                // Only LINQ to SQL column properties are copied. The primary key, read-only
                // properties, the parent keys and properties without a Column attribute (such as
                // associated lists) keep the target's values.
                if (column == null || column.IsPrimaryKey || !property.CanWrite || s_parentKeys.Contains(property.Name))
                    continue;
                // The source value overwrites the target's, including null.
                property.SetValue(target, property.GetValue(source, null), null);
            }
        }
    }
}

namespace MelriRel.DataAccess
{
    public partial class PlainPracticeDBInfo
    {
        public Guid PracticeListID { get; set; }

        public static PlainPracticeDBInfo CreateInstance(ServicePracticeInfo practice)
        {
            // practice must not be null. Its practice ID becomes the record's ID and its
            // connection string goes into UDLWithSecurityInfo.
            return new PlainPracticeDBInfo
            {
                ID = practice.PracticeID,
                PracticeListID = practice.PracticeListID,
                UDLWithSecurityInfo = practice.PracticeConnectionString
            };
        }
    }
}

namespace MelriRel.DataAccess.HL7
{
    public partial class ConcatenateFieldID
    {
        // Null for a blank or malformed ID.
        public static explicit operator ConcatenateFieldID(string internalFieldID)
        {
            // Blank input returns null without any parsing.
            if (string.IsNullOrWhiteSpace(internalFieldID))
                return null;
            try
            {
                return new ConcatenateFieldID(internalFieldID);
            }
            catch (FormatException)
            {
                // Only a FormatException becomes null; any other exception still propagates.
                return null;
            }
        }
    }

    public static partial class HL7FieldCommandHelper
    {
        // The command that writes the mapping's internal field into the entity; null when the mapping names none or the entity is not the field's.
        public static FixedFieldCommandBase GetCommand(HL7SegmentSequenceMapping mapping, IDataContextWrapper dc, object entity)
        {
            // This may be an ID generator command or a field command that carries an entity
            // factory.
            var command = GetExportCommand(mapping, dc);
            var type = command?.FieldID == null ? null : CommandCaller.GetEntityType(command.FieldID.Group);
            // A command is dropped only when its group's entity type is known, an entity is given,
            // and the entity is not of that type. For example, a Patient-group field with an
            // entity of another group gives null, while a null entity keeps the command.
            return type == null || entity == null || type.IsInstanceOfType(entity) ? command : null;
        }

        // The command of the mapping's internal field, able to create a new entity of the field's group.
        public static FixedFieldCommandBase GetExportCommand(ISequenceMapping mapping, IDataContextWrapper dc)
        {
            // A mapping with an HL7IDGenerator gets the generator command, whatever its
            // InternalFieldID says.
            if (mapping?.HL7IDGenerator != null)
                return new HL7IDGeneratorCommand();
            var command = GetRawCommand(mapping?.InternalFieldID, dc);
            var type = command == null ? null : CommandCaller.GetEntityType(command.FieldID.Group);
            // The factory is set only when the group's type is an IIDEntity with a public
            // parameterless constructor. Each call to it makes a new instance.
            if (command != null && type != null && typeof(IIDEntity).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                command.EntityFactory = () => (IIDEntity)Activator.CreateInstance(type);
            // Without such a type the command comes back without a factory. It is null for a blank
            // or unknown field ID.
            return command;
        }
    }
}
