/*
 * Builds the toolbox contents from a flat list of ToolBoxProperty rows. Rows with ParentID 0
 * become categories, and rows whose ParentID matches a category's ID become its components. The
 * constructor then turns each enabled category into a ToolBoxDataCategory of wrapped toolbox
 * items, exposed through ToolBoxDataCategories.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// A ComponentLibraryLoader Class for Toolbox
    /// </summary>
    public class ComponentLibraryLoader
    {
        private readonly IList<ComponentAssembly> _assemblies = new List<ComponentAssembly>();
        private readonly ToolBoxDataCategoryCollection _toolBoxDataCategories = new ToolBoxDataCategoryCollection();
        private readonly IList<Category> _categories = new List<Category>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="listToolBox"></param>
        public ComponentLibraryLoader(List<ToolBoxProperty> listToolBox)
        {
            // The order matters: CreateToolBoxDataCategories reads the _categories that this call
            // fills.
            LoadToolComponentLibrary(listToolBox);
            CreateToolBoxDataCategories();
        }
        /// <summary>
        /// Gets the tool box data categories
        /// </summary>
        public ToolBoxDataCategoryCollection ToolBoxDataCategories
        {
            get { return _toolBoxDataCategories; }
        }
        /// <summary>
        /// Loads the tool component library
        /// </summary>
        /// <param name="listToolBox">The tool box categories and their components</param>
        /// <returns>A boolean value</returns>
        private bool LoadToolComponentLibrary(List<ToolBoxProperty> listToolBox)
        {
            try
            {

                // Every component created below refers to this single entry, _assemblies[0].
                _assemblies.Add(new ComponentAssembly("System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                foreach (ToolBoxProperty category in listToolBox.Where(p => p.ParentID == 0).ToList())
                {
                    var item = category;
                    var entity = new Category(item.Name);
                    // Only two levels are read, so a row whose parent is itself a child row is
                    // never visited.
                    foreach (ToolBoxProperty child in listToolBox.Where(p => p.ParentID == item.ID).ToList())
                    {
                        ToolComponent component = null;
                        component = new ToolComponent(child.FullName, _assemblies[0], child.Name, child.Icon);
                        entity.ToolComponents.Add(component);
                    }

                    _categories.Add(entity);
                }

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private void CreateToolBoxDataCategories()
        {
            var index = 0;
            foreach (var category in _categories)
            {
                if (category.IsEnabled)
                {
                    var toolBoxDataCategory = new ToolBoxDataCategory();
                    // index only advances for enabled categories, so only the first enabled one
                    // starts open. For example, with A disabled and B and C enabled, B is open.
                    toolBoxDataCategory.IsOpen = index++ == 0;
                    toolBoxDataCategory.Name = category.Name;
                    foreach (ToolComponent component in category.ToolComponents)
                    {
                        var toolBoxDataItem = new ToolBoxDataItem();
                        toolBoxDataItem.WrappedToolboxItem =
                            WrappedToolboxItem.CreateInstance(component);
                        toolBoxDataItem.Name = component.Name;
                        toolBoxDataCategory.Items.Add(toolBoxDataItem);
                    }
                    _toolBoxDataCategories.Add(toolBoxDataCategory);
                }
            }
        }

    }
}
