// Stands in for Enterprise Library Common (Microsoft.Practices.EnterpriseLibrary.Common.Configuration): each section keeps its
// XML; the elements callers use are read from it and written back into it, and everything else is kept as it was.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    // An <add name="..." .../> element: its attributes and child elements.
    public class NamedConfigurationElement
    {
        public NamedConfigurationElement() { Element = new XElement("add"); }
        public NamedConfigurationElement(string name) : this() { Name = name; }

        public XElement Element { get; protected set; }

        public string Name { get { return Get("name"); } set { Set("name", value); } }

        protected string Get(string attribute) { return (string)Element.Attribute(attribute); }
        protected void Set(string attribute, object value) { Element.SetAttributeValue(attribute, value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)); }
        protected int GetInt(string attribute, int defaultValue) { int v; return int.TryParse(Get(attribute), out v) ? v : defaultValue; }
        protected bool GetBool(string attribute) { bool v; return bool.TryParse(Get(attribute), out v) && v; }
        protected T GetEnum<T>(string attribute, T defaultValue) where T : struct { T v; return Enum.TryParse(Get(attribute), true, out v) ? v : defaultValue; }

        // The collection of the child element with the given name, created on first use.
        protected NamedElementCollection<T> Children<T>(string elementName, Func<XElement, T> create) where T : NamedConfigurationElement
        {
            var child = Element.Element(elementName);
            if (child == null) { child = new XElement(elementName); Element.Add(child); }
            return new NamedElementCollection<T>(child, create);
        }
    }

    // The <add> children of one XML element, each seen as a T.
    public class NamedElementCollection<T> : IEnumerable<T> where T : NamedConfigurationElement
    {
        private readonly XElement _parent;
        private readonly Func<XElement, T> _create;

        public NamedElementCollection(XElement parent, Func<XElement, T> create) { _parent = parent; _create = create; }

        private IEnumerable<T> Items => _parent.Elements("add").Select(_create);
        public int Count => _parent.Elements("add").Count();
        public T Get(int index) { return Items.ElementAt(index); }
        public T Get(string name) { return Items.FirstOrDefault(i => i.Name == name); }
        public bool Contains(string name) { return Get(name) != null; }
        public void Add(T element) { _parent.Add(element.Element); }
        public void Remove(string name) { _parent.Elements("add").Where(e => (string)e.Attribute("name") == name).Remove(); }
        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class NameTypeConfigurationElementCollection<T, TCustomElementData> : NamedElementCollection<T>
        where T : NamedConfigurationElement where TCustomElementData : T
    {
        public NameTypeConfigurationElementCollection(XElement parent, Func<XElement, T> create) : base(parent, create) { }
    }

    // A configuration section kept as XML; derived sections read and change it through their elements.
    public abstract class XmlConfigurationSection : ConfigurationSection
    {
        private XElement _xml;
        private int _touched;
        // Setting this property marks the section as changed, so that a save in Modified mode writes it back.
        private static readonly ConfigurationProperty TouchedProperty = new ConfigurationProperty("touched", typeof(int), 0);
        private static readonly ConfigurationPropertyCollection SectionProperties = new ConfigurationPropertyCollection { TouchedProperty };

        protected override ConfigurationPropertyCollection Properties => SectionProperties;

        // The section's XML; handing it out counts as a change, since callers change the elements through it.
        protected XElement Xml
        {
            get
            {
                if (!IsReadOnly()) base[TouchedProperty] = ++_touched;
                return _xml ?? (_xml = new XElement(SectionElementName));
            }
        }
        protected abstract string SectionElementName { get; }

        protected override void DeserializeSection(XmlReader reader)
        {
            _xml = XElement.Load(reader);
        }

        protected override string SerializeSection(ConfigurationElement parentElement, string name, ConfigurationSaveMode saveMode)
        {
            var copy = new XElement(Xml) { Name = name };
            return copy.ToString();
        }

        protected override bool IsModified() { return true; }
    }

    public class FileConfigurationSourceElement : NamedConfigurationElement
    {
        public FileConfigurationSourceElement() { }
        public FileConfigurationSourceElement(string name, string filePath) : base(name)
        {
            FilePath = filePath;
            Set("type", "Microsoft.Practices.EnterpriseLibrary.Common.Configuration.FileConfigurationSource, Microsoft.Practices.EnterpriseLibrary.Common");
        }
        internal FileConfigurationSourceElement(XElement e) { Element = e; }
        public string FilePath { get { return Get("filePath"); } set { Set("filePath", value); } }
    }

    // Names the configuration source (for example a separate file) that Enterprise Library reads its settings from.
    public class ConfigurationSourceSection : XmlConfigurationSection
    {
        public const string SectionName = "enterpriseLibrary.ConfigurationSource";

        protected override string SectionElementName => SectionName;

        // Read from the program's config file: under Mono, once System.Web's configuration (Membership) has been read,
        // ConfigurationManager.GetSection answers from it without the program's own sections.
        public static ConfigurationSourceSection GetConfigurationSourceSection()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection(SectionName) as ConfigurationSourceSection;
        }

        public string SelectedSource { get { return (string)Xml.Attribute("selectedSource"); } set { Xml.SetAttributeValue("selectedSource", value); } }

        public NamedElementCollection<FileConfigurationSourceElement> Sources
        {
            get
            {
                var child = Xml.Element("sources");
                if (child == null) { child = new XElement("sources"); Xml.Add(child); }
                return new NamedElementCollection<FileConfigurationSourceElement>(child, e => new FileConfigurationSourceElement(e));
            }
        }

        // The configuration a section is read from: the selected file source, or else the program's own config.
        public static System.Configuration.Configuration OpenSelectedConfiguration()
        {
            var section = GetConfigurationSourceSection();
            var file = section?.Sources.Get(section.SelectedSource ?? string.Empty)?.FilePath;
            if (string.IsNullOrEmpty(file))
                return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var map = new ExeConfigurationFileMap { ExeConfigFilename = System.IO.Path.IsPathRooted(file) ? file : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file) };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
