// Stand-in for BindingOriented.Adapters: EditableAdapter<T> binds an object's properties with edit buffering (IEditableObject) and change tracking.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BindingOriented.Adapters
{
    public class EditableAdapter<T> : ICustomTypeDescriptor, IEditableObject, INotifyPropertyChanged where T : class
    {
        private readonly Dictionary<string, object> _original = new Dictionary<string, object>();
        private readonly Dictionary<string, object> _pending = new Dictionary<string, object>();
        private readonly HashSet<string> _written = new HashSet<string>();
        private bool _editing;

        public EditableAdapter(T wrapped)
        {
            Wrapped = wrapped ?? throw new ArgumentNullException(nameof(wrapped));
            foreach (PropertyDescriptor p in Properties())
            {
                _original[p.Name] = p.GetValue(wrapped);
            }
        }

        public T Wrapped { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        // True when a value written through the adapter differs from the object's value when wrapped or at the last EndEdit
        // (values the program sets on the object itself, such as stamps on saving, are not the user's changes).
        public bool HasChanges => _written.Any(n => !Equals(GetValue(n), _original[n]));

        public object GetValue(string name)
        {
            return _pending.TryGetValue(name, out var v) ? v : Properties()[name].GetValue(Wrapped);
        }

        public void SetValue(string name, object value)
        {
            // Mono's Binding gives an empty value as DBNull, which .NET gives a Nullable or reference-type property as null.
            var type = Properties()[name].PropertyType;
            if (value == DBNull.Value && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null)) value = null;
            _written.Add(name);
            if (_editing)
            {
                _pending[name] = value;
            }
            else
            {
                Properties()[name].SetValue(Wrapped, value);
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public void BeginEdit()
        {
            _editing = true;
        }

        public void CancelEdit()
        {
            var names = _pending.Keys.ToList();
            _pending.Clear();
            _editing = false;
            foreach (var n in names)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(n));
            }
        }

        public void EndEdit()
        {
            foreach (var kv in _pending)
            {
                Properties()[kv.Key].SetValue(Wrapped, kv.Value);
            }
            foreach (var n in _written)
            {
                _original[n] = Properties()[n].GetValue(Wrapped);
            }
            _pending.Clear();
            _editing = false;
        }

        private static PropertyDescriptorCollection Properties() => TypeDescriptor.GetProperties(typeof(T));

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => Adapted(Properties());

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) => Adapted(TypeDescriptor.GetProperties(typeof(T), attributes));

        private PropertyDescriptorCollection Adapted(PropertyDescriptorCollection source)
        {
            return new PropertyDescriptorCollection(source.Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new AdapterProperty(p)).ToArray());
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(typeof(T));
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(typeof(T));
        string ICustomTypeDescriptor.GetComponentName() => null;
        TypeConverter ICustomTypeDescriptor.GetConverter() => null;
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => null;
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => null;
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => null;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => EventDescriptorCollection.Empty;
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) => EventDescriptorCollection.Empty;
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        private class AdapterProperty : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;

            public AdapterProperty(PropertyDescriptor inner) : base(inner)
            {
                _inner = inner;
            }

            public override Type ComponentType => typeof(EditableAdapter<T>);
            public override bool IsReadOnly => _inner.IsReadOnly;
            public override Type PropertyType => _inner.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override object GetValue(object component) => ((EditableAdapter<T>)component).GetValue(Name);
            public override void SetValue(object component, object value) => ((EditableAdapter<T>)component).SetValue(Name, value);
        }
    }
}
