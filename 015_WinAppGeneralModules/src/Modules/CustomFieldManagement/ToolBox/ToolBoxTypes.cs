// The custom field designer's toolbox: toolbox entries, their categories, and the editable list of a combo box field.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    // A toolbox row: categories have ParentID 0, their entries point at them.
    public class ToolBoxProperty
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public Bitmap Icon { get; set; }
    }

    // A control type offered by the toolbox, found in its assembly.
    public class ToolComponent
    {
        public ToolComponent(string fullName, ComponentAssembly assembly, string name, Bitmap icon)
        {
            FullName = fullName; Assembly = assembly; Name = name; Icon = icon;
        }
        public string FullName { get; }
        public ComponentAssembly Assembly { get; }
        public string Name { get; }
        public Bitmap Icon { get; }
        public object Clone() { return new ToolComponent(FullName, Assembly, Name, Icon); }

        // The assembly that holds the type: the named one, or the one the type name resolves to.
        public Assembly LoadAssembly()
        {
            var type = Type.GetType(FullName);
            if (type == null)
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                    if ((type = a.GetType(FullName)) != null) break;
            return type?.Assembly ?? (Assembly.HintPath != null ? System.Reflection.Assembly.LoadFrom(Assembly.HintPath) : System.Reflection.Assembly.Load(Assembly.Name));
        }
    }

    public class ToolBoxDataCategory
    {
        public string Name { get; set; }
        public bool IsOpen { get; set; }
        public ToolBoxDataItemCollection Items { get; } = new ToolBoxDataItemCollection();
    }

    // One entry of a combo box field's list; ID 0 is an entry not saved yet.
    public class ComboboxItem
    {
        public ComboboxItem() { }
        public ComboboxItem(int id, string name) { ID = id; Name = name; }
        [Browsable(false)]
        public int ID { get; set; }
        public string Name { get; set; }
        public override string ToString() { return Name; }
    }

    public class ComboboxItemCollection : CollectionBase
    {
        public ComboboxItem this[int index] { get { return (ComboboxItem)List[index]; } set { List[index] = value; } }
        public int Add(ComboboxItem item) { return List.Add(item); }
        public void Remove(ComboboxItem item) { List.Remove(item); }
    }

    // Edits the list in the property grid's collection editor; new entries get ID 0.
    public class ComboboxCollectionEditor : CollectionEditor
    {
        public ComboboxCollectionEditor(Type type) : base(type) { }
        protected override Type CreateCollectionItemType() { return typeof(ComboboxItem); }
        protected override object CreateInstance(Type itemType) { return new ComboboxItem(0, "New Item"); }
    }

    // What the property grid shows when nothing, or something that is not a field, is selected.
    public class EmptyPropertyGridSelectedObject
    {
        protected readonly CustomFieldTemplate _templateControl;
        public EmptyPropertyGridSelectedObject(CustomFieldTemplate templateControl) { _templateControl = templateControl; }
        [Browsable(false)]
        public CustomFieldTemplate TemplateControl => _templateControl;
    }
}
