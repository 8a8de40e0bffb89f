using System.Collections;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// A custom Category for ToolBox Categorys
    /// </summary>
    public class Category
    {
        /// <summary>
        /// Holds ToolComponent objects only. Clone casts each entry and would throw on anything
        /// else.
        /// </summary>
        private readonly ArrayList _components = new ArrayList();
        /// <summary>
        /// Constructor
        /// </summary>
        protected Category()
        {
            // New categories start enabled. The loader only builds toolbox categories from enabled
            // ones.
            IsEnabled = true;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public Category(string name)
        {
            IsEnabled = true;
            Name = name;
        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this is enabled
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets the tool components
        /// </summary>
        public ArrayList ToolComponents
        {
            get { return _components; }
        }
        /// <summary>
        /// Copy a object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Deep copy: each component is cloned, so the copy's list can change without touching
            // this one.
            var category = new Category();
            category.Name = Name;
            category.IsEnabled = IsEnabled;

            foreach (ToolComponent component in _components)
            {
                category.ToolComponents.Add(component.Clone());
            }

            return category;
        }
    }
}
