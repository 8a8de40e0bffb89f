// An internal field's command as the HL7 connector uses it: it writes a message value into the entity and an entity value into a message component.
using System;
using System.Linq;
using HL7Lib.Base;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.FieldIDs;
using WinApp.Objects;

namespace MelriRel.DataAccess.HL7
{
    // A mapping of a message field to an internal field (segment sequence mappings and MSH mappings).
    public interface ISequenceMapping
    {
        string Sequence { get; }
        string InternalFieldID { get; }
        HL7IDGenerator HL7IDGenerator { get; }
        Component GetComponent(Field field);
        void OnComponentWritten(Component component, IIDEntity entity);
    }

    public interface IHL7ExportPropertyCommand
    {
        void WriteComponent(Patient patient, IIDEntity entity, ISequenceMapping mapping, Component component);
    }

    public class HL7FieldCommand : FixedFieldCommandBase, IHL7WritePropertyCommand, IHL7ExportPropertyCommand
    {
        private readonly FixedFieldCommandBase _inner;

        public HL7FieldCommand(FixedFieldCommandBase inner)
            : base(inner.FieldID)
        {
            _inner = inner;
        }

        public override object GetValue(object owner, bool raw) => _inner.GetValue(owner, raw);

        public override bool WriteEntityProperty(Patient patient, IIDEntity entity, FieldRawValue value) => _inner.WriteEntityProperty(patient, entity, value);

        // A value the message leaves blank writes nothing.
        public bool WriteProperty_HL7(Patient patient, IIDEntity entity, HL7GlobalCache cache, MappingWrap mappingWrap, HL7Value value)
        {
            if (entity == null || string.IsNullOrWhiteSpace(value?.Value))
                return false;
            var text = value.Value;
            if (mappingWrap is HL7SequenceMappingWrap wrap)
            {
                foreach (var crossReference in wrap.CrossReferences)
                {
                    if (crossReference.ExistExternal(text))
                    {
                        text = crossReference.InternalValue;
                        break;
                    }
                }
            }
            // The lab name is a row of the lab names: the result takes the active one of that name.
            if (FieldID == LabResultFieldID.LabName && entity is PatientLabResult labResult)
                return (labResult.LabNameID = cache.Dc.GetEntities<LabName>().Where(x => x.Name == text.Trim() && !x.Inactive).Select(x => (int?)x.ID).FirstOrDefault()) != null;
            return WriteEntityProperty(patient, entity, text.ToRaw());
        }

        // The entity's value goes into the component in its HL7 form: through the mapping's cross references (internal to
        // external), else a date as the Date data type's rule (format) gives it or as an HL7 timestamp, sex by its letter.
        public void WriteComponent(Patient patient, IIDEntity entity, ISequenceMapping mapping, Component component)
        {
            if (component == null || entity == null)
                return;
            var raw = GetValue(entity, true);
            var text = GetValue(entity, false)?.ToString();
            var crossReference = (mapping as HL7SegmentSequenceMapping)?.CrossReferences.FirstOrDefault(x => x.ExistInternal(text));
            var dateRule = mapping is HL7SegmentSequenceMapping s && s.DataTypeID == HL7DataType.Date.ID ? s.Rule
                : mapping is HL7ConnectionMSHMapping m && m.DataTypeID == HL7DataType.Date.ID ? m.Rule : null;
            if (crossReference != null)
                text = crossReference.ExternalValue;
            else if (raw is DateTime date)
                text = date.ToString(!string.IsNullOrWhiteSpace(dateRule) ? dateRule.Trim() : date.TimeOfDay == TimeSpan.Zero ? "yyyyMMdd" : "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
            else if (_inner is SexFieldCommand && !string.IsNullOrEmpty(text))
                text = text.Substring(0, 1);
            component.Value = text;
            mapping?.OnComponentWritten(component, entity);
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    using MelriRel.DataAccess.HL7;

    public partial class HL7SegmentSequenceMapping : ISequenceMapping
    {
        public Component GetComponent(Field field) => SequenceComponent.Get(Sequence, field);
    }

    public partial class HL7ConnectionMSHMapping : ISequenceMapping
    {
        public Component GetComponent(Field field) => SequenceComponent.Get(Sequence, field);
    }

    internal static class SequenceComponent
    {
        // "3" is the field's first component, "3-2" its second, "3-2-1" that component's first subcomponent.
        public static Component Get(string sequence, Field field)
        {
            if (field == null)
                return null;
            var parts = (sequence ?? string.Empty).Trim().Replace('.', '-').Split('-');
            int component = parts.Length > 1 && int.TryParse(parts[1], out var c) ? c : 1;
            return parts.Length > 2 && int.TryParse(parts[2], out var sub) ? field.GetComponent(component, sub) : field.GetComponent(component);
        }
    }
}
