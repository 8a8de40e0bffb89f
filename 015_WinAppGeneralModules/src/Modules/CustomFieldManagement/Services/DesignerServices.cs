// Services of the custom field design surface: toolbox, names, designer events and event binding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.Services
{
    // The toolbox: categories of wrapped toolbox items; the selected item is the one dropped next.
    public class CustomToolboxService : IToolboxService
    {
        /// <summary>
        /// Items are kept in insertion order. _categories maps each item to its category name, and
        /// adding an item again replaces its category.
        /// </summary>
        private readonly List<ToolboxItem> _items = new List<ToolboxItem>();
        private readonly Dictionary<ToolboxItem, string> _categories = new Dictionary<ToolboxItem, string>();
        /// <summary>
        /// The item the next drop creates, or null when nothing is selected.
        /// </summary>
        private ToolboxItem _selected;

        public void Load(ToolBoxDataCategoryCollection categories)
        {
            // Items without a wrapped toolbox item are left out. The first category becomes
            // selected, or null when there are no categories.
            foreach (var c in categories) foreach (var i in c.Items) if (i.WrappedToolboxItem != null) AddToolboxItem(i.WrappedToolboxItem, c.Name);
            SelectedCategory = categories.FirstOrDefault()?.Name;
        }

        /// <summary>
        /// The names come from the categories of the current items, so a category with no items
        /// left does not appear.
        /// </summary>
        public CategoryNameCollection CategoryNames => new CategoryNameCollection(_categories.Values.Distinct().ToArray());
        public string SelectedCategory { get; set; }
        /// <summary>
        /// The creator methods and Refresh have no effect.
        /// </summary>
        public void AddCreator(ToolboxItemCreatorCallback creator, string format) { }
        public void AddCreator(ToolboxItemCreatorCallback creator, string format, IDesignerHost host) { }
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, IDesignerHost host) { AddToolboxItem(toolboxItem); }
        public void AddLinkedToolboxItem(ToolboxItem toolboxItem, string category, IDesignerHost host) { AddToolboxItem(toolboxItem, category); }
        /// <summary>
        /// Files the item under the currently selected category, which may be null.
        /// </summary>
        public void AddToolboxItem(ToolboxItem toolboxItem) { AddToolboxItem(toolboxItem, SelectedCategory); }
        public void AddToolboxItem(ToolboxItem toolboxItem, string category) { _items.Add(toolboxItem); _categories[toolboxItem] = category; }
        /// <summary>
        /// Expects the IDataObject form that SerializeToolboxItem makes; anything else, including
        /// null, gives null.
        /// </summary>
        public ToolboxItem DeserializeToolboxItem(object serializedObject) { return (serializedObject as IDataObject)?.GetData(typeof(ToolboxItem)) as ToolboxItem; }
        public ToolboxItem DeserializeToolboxItem(object serializedObject, IDesignerHost host) { return DeserializeToolboxItem(serializedObject); }
        public ToolboxItem GetSelectedToolboxItem() { return _selected; }
        public ToolboxItem GetSelectedToolboxItem(IDesignerHost host) { return _selected; }
        public ToolboxItemCollection GetToolboxItems() { return new ToolboxItemCollection(_items.ToArray()); }
        public ToolboxItemCollection GetToolboxItems(IDesignerHost host) { return GetToolboxItems(); }
        /// <summary>
        /// Category names are compared with string equality, so a null category matches items filed
        /// under null.
        /// </summary>
        public ToolboxItemCollection GetToolboxItems(string category) { return new ToolboxItemCollection(_items.Where(i => _categories[i] == category).ToArray()); }
        public ToolboxItemCollection GetToolboxItems(string category, IDesignerHost host) { return GetToolboxItems(category); }
        /// <summary>
        /// An object counts as supported, or as a toolbox item, exactly when it deserialises to
        /// one.
        /// </summary>
        public bool IsSupported(object serializedObject, IDesignerHost host) { return DeserializeToolboxItem(serializedObject) != null; }
        public bool IsSupported(object serializedObject, ICollection filterAttributes) { return DeserializeToolboxItem(serializedObject) != null; }
        public bool IsToolboxItem(object serializedObject) { return DeserializeToolboxItem(serializedObject) != null; }
        public bool IsToolboxItem(object serializedObject, IDesignerHost host) { return IsToolboxItem(serializedObject); }
        public void Refresh() { }
        public void RemoveCreator(string format) { }
        public void RemoveCreator(string format, IDesignerHost host) { }
        public void RemoveToolboxItem(ToolboxItem toolboxItem) { _items.Remove(toolboxItem); _categories.Remove(toolboxItem); }
        public void RemoveToolboxItem(ToolboxItem toolboxItem, string category) { RemoveToolboxItem(toolboxItem); }
        /// <summary>
        /// Clears the selection once the designer reports the item used, so the next drop needs a
        /// new selection.
        /// </summary>
        public void SelectedToolboxItemUsed() { _selected = null; }
        public object SerializeToolboxItem(ToolboxItem toolboxItem) { var d = new DataObject(); d.SetData(typeof(ToolboxItem), toolboxItem); return d; }
        /// <summary>
        /// Reports true only while an item is selected.
        /// </summary>
        public bool SetCursor() { return _selected != null; }
        public void SetSelectedToolboxItem(ToolboxItem toolboxItem) { _selected = toolboxItem; }
    }
}

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    // Names new components "<type name><n>" with the first n not taken in the container.
    public class NameCreationService : INameCreationService
    {
        public string CreateName(IContainer container, Type dataType)
        {
            // Collects the site names of the container's components; a null container or an
            // unsited component adds no names.
            var names = new HashSet<string>(container?.Components.OfType<IComponent>().Select(c => c.Site?.Name).Where(n => n != null) ?? Enumerable.Empty<string>());
            // Counts up from 1 using the type's short name. With TextBox1 and TextBox2 taken, a
            // TextBox gets TextBox3, and a freed TextBox1 is reused first.
            for (int i = 1; ; i++) { var name = dataType.Name + i; if (!names.Contains(name)) return name; }
        }
        /// <summary>
        /// A valid name starts with a letter or underscore and holds only letters, digits and
        /// underscores. So _a1 passes, while 1a, a-b, null and empty fail.
        /// </summary>
        public bool IsValidName(string name) { return !string.IsNullOrEmpty(name) && (char.IsLetter(name[0]) || name[0] == '_') && name.All(c => char.IsLetterOrDigit(c) || c == '_'); }
        /// <summary>
        /// Throws ArgumentException for any name IsValidName rejects.
        /// </summary>
        public void ValidateName(string name) { if (!IsValidName(name)) throw new ArgumentException("'" + name + "' is not a valid name."); }
    }

    // One designer, always active.
    public class DesignerEventService : IDesignerEventService
    {
        /// <summary>
        /// The collection is empty and ActiveDesigner returns null; the events are declared but
        /// nothing here raises them.
        /// </summary>
        private readonly DesignerCollection _designers = new DesignerCollection(new IDesignerHost[0]);
        public IDesignerHost ActiveDesigner => null;
        public DesignerCollection Designers => _designers;
        public event ActiveDesignerEventHandler ActiveDesignerChanged;
        public event DesignerEventHandler DesignerCreated;
        public event DesignerEventHandler DesignerDisposed;
        public event EventHandler SelectionChanged;
    }

    // Fields have no code behind them: event handlers are named but never written.
    public class EventBindingService : System.ComponentModel.Design.EventBindingService
    {
        public EventBindingService(IServiceProvider provider) : base(provider) { }
        /// <summary>
        /// Names a handler "&lt;site name&gt;_&lt;event name&gt;", such as textBox11_Click; an
        /// unsited component gives "component_Click".
        /// </summary>
        protected override string CreateUniqueMethodName(IComponent component, EventDescriptor e) { return (component.Site?.Name ?? "component") + "_" + e.Name; }
        /// <summary>
        /// No existing methods are offered for an event to bind to.
        /// </summary>
        protected override ICollection GetCompatibleMethods(EventDescriptor e) { return new string[0]; }
        /// <summary>
        /// Every ShowCode overload returns false, so no code view is ever opened.
        /// </summary>
        protected override bool ShowCode() { return false; }
        protected override bool ShowCode(int lineNumber) { return false; }
        protected override bool ShowCode(IComponent component, EventDescriptor e, string methodName) { return false; }
    }
}
