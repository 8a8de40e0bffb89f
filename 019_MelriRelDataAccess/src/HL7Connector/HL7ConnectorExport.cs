// What the HL7 export writes besides entity values: generated IDs, and which component got which entity's value.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using HL7Lib.Base;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using WinApp.Objects;

namespace MelriRel.DataAccess.HL7
{
    // Numbers the repetitions of a segment (rule: the first number, 1 when blank) or gives each a new UUID (rule: a Guid format, "D" when blank).
    public class HL7IDGenerator
    {
        private readonly HL7DataType _type;
        private readonly string _rule;
        private int _next;

        private HL7IDGenerator(HL7DataType type, string rule)
        {
            _type = type;
            _rule = rule?.Trim();
            _next = int.TryParse(_rule, out var first) ? first : 1;
        }

        // Null for a type that generates nothing.
        public static HL7IDGenerator CreateHL7IDGenerator(HL7DataType type, string rule)
        {
            return type == HL7DataType.RepeatingSegmentAutoIncrement || type == HL7DataType.UUID ? new HL7IDGenerator(type, rule) : null;
        }

        // Empty repetitions are not numbered.
        public bool IgnoreIfSegmentValuesAreEmtpy => _type == HL7DataType.RepeatingSegmentAutoIncrement;

        public string NextValue()
        {
            if (_type == HL7DataType.UUID)
                return Guid.NewGuid().ToString(string.IsNullOrEmpty(_rule) ? "D" : _rule);
            return (_next++).ToString();
        }
    }

    // A component an export wrote, with the entity its value came from.
    public class ComponentEntity
    {
        public ComponentEntity(Component component, IIDEntity entity)
        {
            Component = component;
            Entity = entity;
        }

        public Component Component { get; }
        public IIDEntity Entity { get; }
    }

    // Writes the mapping's generated ID into the component.
    public class HL7IDGeneratorCommand : FixedFieldCommandBase, IHL7ExportPropertyCommand
    {
        public HL7IDGeneratorCommand()
            : base(null)
        {
        }

        public override object GetValue(object owner, bool raw) => null;

        public void WriteComponent(Patient patient, IIDEntity entity, ISequenceMapping mapping, Component component)
        {
            if (component == null || mapping?.HL7IDGenerator == null)
                return;
            component.Value = mapping.HL7IDGenerator.NextValue();
            mapping.OnComponentWritten(component, entity);
        }
    }

    public partial class HL7GlobalCache
    {
        private IList<HL7SystemSegment> _systemSegments;

        public IList<HL7SystemSegment> SystemSegments => _systemSegments ?? (_systemSegments = Dc == null ? new List<HL7SystemSegment>() : Dc.GetEntities<HL7SystemSegment>().ToList());
    }

    public partial class MessageTraverse
    {
        public MessageTraverse(HL7Message message, IList<HL7SystemSegment> systemSegments, IList<HL7ConnectionSegment> connectionSegments)
            : this(message, (IDataContextWrapper)null, connectionSegments)
        {
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    using MelriRel.DataAccess.HL7;

    public partial class HL7SegmentSequenceMapping
    {
        [Column] public string Rule { get; set; }
        // The user asked for one more (empty) repetition of the field.
        [Column] public bool IsUserDefinedRepeatingField { get; set; }

        // Made anew by each export; not part of the connection written to XML.
        [System.Runtime.Serialization.IgnoreDataMember]
        public HL7IDGenerator HL7IDGenerator { get; set; }

        // The components this mapping wrote in the current export, with their entities.
        public IList<ComponentEntity> ComponentEntities { get; } = new List<ComponentEntity>();

        public void OnComponentWritten(Component component, WinApp.Objects.IIDEntity entity) => ComponentEntities.Add(new ComponentEntity(component, entity));

        public bool ExistsInternalField => !string.IsNullOrWhiteSpace(InternalFieldID);

        public HL7FieldGroupID InternalFieldGroup
        {
            get
            {
                var id = (ConcatenateFieldID)InternalFieldID;
                return id == null ? null : new HL7FieldGroupID(id);
            }
        }

        // A list field of the patient written as repetitions of one field.
        public bool IsBelneTorDefinedRepeatedField => InternalFieldGroup?.IsRepeatingField == true && Segment?.IsRepeating != true;

        // A list field written as repetitions of its (repeating) segment.
        public bool IsRepeatingSegmentField => InternalFieldGroup?.IsRepeatingField == true && Segment?.IsRepeating == true;

        public bool FieldIndexEquals(Field field) => field?.Index == FieldIndex;
    }

    public partial class HL7ConnectionMSHMapping
    {
        [Column] public int DataTypeID { get; set; }
        [Column] public string Rule { get; set; }

        // Made anew by each export; not part of the connection written to XML.
        [System.Runtime.Serialization.IgnoreDataMember]
        public HL7IDGenerator HL7IDGenerator { get; set; }

        // The MSH component this mapping wrote in the current export.
        public Component SetComponent { get; private set; }

        public void OnComponentWritten(Component component, WinApp.Objects.IIDEntity entity) => SetComponent = component;

        public bool FieldIndexEquals(Field field) => field?.Index == FieldIndex;
    }
}
