// What the HL7 connector's conditional expressions read and write: the data they run on, mapped values and field commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HL7Lib.Base;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using WinApp.Objects;

namespace MelriRel.DataAccess.BizEntities
{
    public class ConditionalExpressionData
    {
        public static ConditionalExpressionData Create(DcPatient dcPatient, Segment segment, IIDEntity entity,
            HL7SequenceMappingWrap mappingWrap, string mappingSequence, MessageTraverse traverse, HL7GlobalCache cache)
        {
            return new ConditionalExpressionData
            {
                Dc = dcPatient?.Dc,
                Patient = dcPatient?.Patient,
                Segment = segment,
                Entity = entity,
                MappingWrap = mappingWrap,
                MappingSequence = mappingSequence,
                Traverse = traverse,
                Cache = cache
            };
        }

        public IDataContextWrapper Dc { get; private set; }
        public Patient Patient { get; private set; }
        public IIDEntity Entity { get; private set; }
        public Segment Segment { get; private set; }
        public HL7Message Message => Segment?.Message ?? Traverse?.Message;
        public bool NullMessageOrSegment => Message == null || Segment == null;
        public HL7SequenceMappingWrap MappingWrap { get; private set; }
        public string MappingSequence { get; private set; }
        public MessageTraverse Traverse { get; private set; }
        public HL7GlobalCache Cache { get; private set; }

        // The fields an internal-field name ({Group.Field}) can name.
        public IList<FieldID> FixedFieldIDs => FieldID.GetWelnenixHL7FieldIDs();
    }
}

namespace MelriRel.DataAccess.HL7
{
    // What an ORU lab expression decides: the results go to the lab data only, or to the lab data and the text lab.
    public enum ORUDispatcherResult
    {
        ToLabDataOnly,
        ToLabDataAndToLabDataText
    }

    // The internal field a mapping writes to.
    public class MappingWrap
    {
        public string InternalFieldID { get; set; }
    }

    // A segment sequence mapping with the cross references its values are translated through.
    public class HL7SequenceMappingWrap : MappingWrap
    {
        public HL7SegmentSequenceMapping SequenceMapping { get; private set; }
        public IList<HL7SequenceMappingCrossReference> CrossReferences { get; private set; }

        public static HL7SequenceMappingWrap Create(HL7SegmentSequenceMapping mapping, IList<HL7SequenceMappingCrossReference> crossReferences)
        {
            return new HL7SequenceMappingWrap
            {
                SequenceMapping = mapping,
                InternalFieldID = mapping?.InternalFieldID,
                CrossReferences = (crossReferences ?? new List<HL7SequenceMappingCrossReference>())
                    .Where(x => mapping == null || x.SequenceMapping == null || x.SequenceMapping == mapping).ToList()
            };
        }
    }

    // A value read from, or to be written to, an HL7 component.
    public class HL7Value
    {
        public HL7Value(string value)
        {
            Value = value;
        }

        public string Value { get; }

        // The value the mapping's sequence (e.g. "3", "3-1", "3-1-2") names in the segment; null when it is not there.
        public static HL7Value CreateInstance(HL7SegmentSequenceMapping mapping, Segment segment)
        {
            if (mapping == null || segment == null || string.IsNullOrWhiteSpace(mapping.Sequence))
                return new HL7Value(null);
            return new HL7Value(segment.GetByID(segment.Name + "-" + mapping.Sequence.Trim().Replace('.', '-'))?.Value);
        }

        public override string ToString() => Value;
    }

    // Lookups shared by everything that imports or exports one message.
    public partial class HL7GlobalCache
    {
        public IDataContextWrapper Dc { get; private set; }

        public static HL7GlobalCache Create(IDataContextWrapper dc)
        {
            return new HL7GlobalCache { Dc = dc };
        }
    }

    // A command that writes a value taken from an HL7 message into an entity property.
    public interface IHL7WritePropertyCommand
    {
        bool WriteProperty_HL7(Patient patient, IIDEntity entity, HL7GlobalCache cache, MappingWrap mappingWrap, HL7Value value);
    }

    public partial class ConcatenateFieldID
    {
        public ConcatenateFieldID(FieldID parentFieldID, FieldID nestedFieldID)
        {
            ParentFieldID = parentFieldID;
            FieldID = nestedFieldID ?? parentFieldID;
        }

        // "120" for a top-level field, "120_7" for nested field 7 of field 120.
        public string ID => FieldID == ParentFieldID ? ParentFieldID.ID.ToString() : ParentFieldID.ID + "_" + FieldID.ID;
    }

    // The entity that holds an internal field: the mapped entity, the patient, or a nested entity of either.
    public class HL7FieldGroupID
    {
        private readonly ConcatenateFieldID _fieldID;

        public HL7FieldGroupID(ConcatenateFieldID fieldID)
        {
            _fieldID = fieldID;
        }

        public IIDEntity GetEntity(IDataContextWrapper dc, Patient patient, IIDEntity entity, int index)
        {
            var owner = GetOwner(patient, entity);
            if (owner == null || _fieldID.FieldID == _fieldID.ParentFieldID)
                return owner;
            return GetNested(owner).Skip(index).FirstOrDefault();
        }

        // The mapped entity when it is of the field's group, else the patient when the field is the patient's.
        private IIDEntity GetOwner(Patient patient, IIDEntity entity)
        {
            var type = CommandCaller.GetEntityType(_fieldID.ParentFieldID.Group);
            return type == null ? null : type.IsInstanceOfType(entity) ? entity : type.IsInstanceOfType(patient) ? patient : null;
        }

        // The entities a list field (the parent of a nested field) holds on its owner.
        private IList<IIDEntity> GetNested(object owner)
        {
            var propertyName = new string(_fieldID.ParentFieldID.FieldName.Where(char.IsLetterOrDigit).ToArray());
            var nested = owner?.GetType().GetProperty(propertyName)?.GetValue(owner, null) as IEnumerable;
            return nested?.OfType<IIDEntity>().ToList() ?? new List<IIDEntity>();
        }

        // A nested field's list on the patient: one field repetition per entity.
        public bool IsRepeatingField => _fieldID.FieldID != _fieldID.ParentFieldID;

        public IList<WinApp.DataAccess.Interfaces.IEntity> GetRepeatingFieldEntities(IDataContextWrapper dc, Patient patient)
        {
            return IsRepeatingField ? GetNested(patient).OfType<WinApp.DataAccess.Interfaces.IEntity>().ToList() : new List<WinApp.DataAccess.Interfaces.IEntity>();
        }

        // A nested field's list on the exported entity (or patient): one segment repetition per entity.
        public IList<WinApp.DataAccess.Interfaces.IEntity> GetRepeatingSegmentEntities(IDataContextWrapper dc, object entity)
        {
            var owner = entity as IIDEntity;
            return IsRepeatingField && owner != null ? GetNested(owner).OfType<WinApp.DataAccess.Interfaces.IEntity>().ToList() : new List<WinApp.DataAccess.Interfaces.IEntity>();
        }
    }

    public static partial class HL7FieldCommandHelper
    {
        // The command of an internal field ID ("120" or "120_7"), able to read and write HL7 values; null for a blank or unknown ID.
        public static FixedFieldCommandBase GetRawCommand(string internalFieldID, IDataContextWrapper dc)
        {
            if (string.IsNullOrWhiteSpace(internalFieldID))
                return null;
            try
            {
                var fieldID = new ConcatenateFieldID(internalFieldID).FieldID;
                return fieldID == null ? null : new HL7FieldCommand(CommandCaller.CreateFixedFieldCommand(fieldID));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
