namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// A ComponentAssembly Class for Toolbox
    /// </summary>
    public class ComponentAssembly
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Component name (e.g. System.Windows.Forms.dll)</param>
        public ComponentAssembly(string name)
        {
            // A null HintPath means no path was given, so only the name identifies the assembly.
            Name = name;
            HintPath = null;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Component name (e.g. System.Windows.Forms.dll)</param>
        /// <param name="hintPath">Path of Component (e.g. System.Windows.Forms.dll)</param>
        public ComponentAssembly(string name, string hintPath)
        {
            Name = name;
            HintPath = hintPath;
        }
        /// <summary>
        /// Gets or sets the name of the component
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the hint path of the component
        /// </summary>
        public string HintPath { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The display text is the name alone; HintPath is not included.
            return Name;
        }
    }
}
