// Stands in for HL7Lib (not served by any registry): fields, their repetitions, components and sub-components.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace HL7Lib.Base
{
    public enum RepeatStyle
    {
        Empty,
        Clone
    }

    public class Field
    {
        public int? Index { get; }
        public Segment Segment { get; internal set; }
        public ComponentCollection Components { get; }

        internal Field(int index, params Component[] components)
        {
            Index = index;
            Components = new ComponentCollection(this);
            foreach (Component component in components.DefaultIfEmpty(new Component(string.Empty)))
            {
                Components.Add(component);
            }
        }

        // index counts from 1; a component the field does not have yet is added empty, as a writer sets it.
        public Component GetComponent(int index)
        {
            while (index > Components.Count)
            {
                Components.Add(new Component(string.Empty));
            }
            return index >= 1 ? Components[index - 1] : null;
        }

        // A component without sub-components is its own first sub-component.
        public Component GetComponent(int index, int subComponentIndex)
        {
            Component component = GetComponent(index);
            if (component?.SubComponents == null)
            {
                return subComponentIndex == 1 ? component : null;
            }
            return subComponentIndex >= 1 && subComponentIndex <= component.SubComponents.Count ? component.SubComponents[subComponentIndex - 1] : null;
        }
    }

    public class FieldCollection : Collection<Field>
    {
        private readonly Segment _segment;

        internal FieldCollection(Segment segment)
        {
            _segment = segment;
        }

        protected override void InsertItem(int index, Field item)
        {
            item.Segment = _segment;
            base.InsertItem(index, item);
        }

        // Adds a repetition of the field after its last one: empty, or with the field's components and sub-components left empty.
        public Field CloneEmptyRepeatedField(Field field, RepeatStyle style)
        {
            var repeated = new Field(field.Index ?? 0);
            if (style == RepeatStyle.Clone)
            {
                repeated.Components.Clear();
                foreach (Component component in field.Components)
                {
                    var clone = new Component(string.Empty);
                    if (component.SubComponents != null)
                    {
                        clone.SetSubComponents(component.SubComponents.Select(x => new Component(string.Empty)));
                    }
                    repeated.Components.Add(clone);
                }
            }
            Insert(IndexOf(this.Last(x => x.Index == field.Index)) + 1, repeated);
            return repeated;
        }
    }

    public class Component
    {
        private string _value;

        // The escaped text the component was parsed from; written back while its value stays unchanged.
        internal string Raw;

        public Field Field { get; internal set; }

        // null for a component that has no sub-components.
        public List<Component> SubComponents { get; private set; }

        internal Component(string value)
        {
            _value = value;
        }

        // A component with sub-components reads as its first one; setting the value replaces them.
        public string Value
        {
            get { return SubComponents != null && SubComponents.Count > 0 ? SubComponents[0].Value : _value; }
            set
            {
                SubComponents = null;
                _value = value;
                Raw = null;
            }
        }

        internal void SetSubComponents(IEnumerable<Component> subComponents)
        {
            SubComponents = subComponents.ToList();
            SubComponents.ForEach(x => x.Field = Field);
        }
    }

    public class ComponentCollection : Collection<Component>
    {
        private readonly Field _field;

        internal ComponentCollection(Field field)
        {
            _field = field;
        }

        protected override void InsertItem(int index, Component item)
        {
            item.Field = _field;
            item.SubComponents?.ForEach(x => x.Field = _field);
            base.InsertItem(index, item);
        }

        // Reading past the last component adds empty ones, so a trailing component left out of the text reads as empty.
        public new Component this[int index]
        {
            get
            {
                while (Count <= index)
                {
                    Add(new Component(string.Empty));
                }
                return base[index];
            }
        }
    }
}
