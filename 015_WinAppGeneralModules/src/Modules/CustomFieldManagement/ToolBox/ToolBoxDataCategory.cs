/*
 * Provides toolbox category and item collections that raise ItemChanged on every insert, remove,
 * replace and clear. It also provides a data item whose image comes from a wrapped toolbox item.
 * Each collection's constructor subscribes its own protected virtual no-op handler, so a subclass
 * reacts to changes by overriding it. Both collections offer a by-name indexer that scans linearly
 * and returns the first match or null.
 */
namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public class ToolBoxDataCategoryCollection : Collection<ToolBoxDataCategory>
    {

        /// <summary>
        /// Raised after inserts, replacements and clears, but before a removal takes effect, so
        /// Remove handlers can still find the item in the collection.
        /// </summary>
        public event CollectionChangeEventHandler ItemChanged;
       
        public ToolBoxDataCategoryCollection()
        {
            // Subscribed first, so an override of the handler runs before any handler added later
            // by other code.
            this.ItemChanged += new CollectionChangeEventHandler(this.OnToolBoxCategoryCollectionChanged);
        }

        protected override void InsertItem(int index, ToolBoxDataCategory item)
        {
            base.InsertItem(index, item);
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
        }

        protected override void RemoveItem(int index)
        {
            ToolBoxDataCategory item = this[index];
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, ToolBoxDataCategory item)
        {
            base.SetItem(index, item);
            // A replacement is reported as Refresh with the new item as element, and the replaced
            // item is not reported at all.
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, item));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // Clear reports Refresh with a null element, so handlers must not assume e.Element is
            // set.
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        /// <summary>
        /// Compares Name with ordinal, case-sensitive equality. For example, with two categories
        /// named "A" at indexes 1 and 3, it returns the one at index 1. A null name matches an
        /// entry whose Name is null.
        /// </summary>
        public ToolBoxDataCategory this[string name]
        {
            get
            {
                int index = -1;
                for (int i = 0; i < this.Count; i++)
                    if (this[i].Name == name)
                    {
                        index = i;
                        break;
                    }
                // index stays -1 when nothing matched, which leads to the null result.
                if (index >= 0 && index < this.Count)
                    return this[index];
                else
                    return null;
            }
        }

        /// <summary>
        /// Empty by default; override to react to each ItemChanged raised by this collection.
        /// </summary>
        protected virtual void OnToolBoxCategoryCollectionChanged(object sender, CollectionChangeEventArgs e)
        {

        }
    }



    
    public class ToolBoxDataItem
    {
        public ToolBoxDataItem()
        {
            this.WrappedToolboxItem = null;

            this.Parent = null;
            // -1 means no image index is assigned; the Image property below does not use this
            // value.
            this.ImageIndex = -1;
            this.Name = "";
        }
        
        public string Name { get; set; }
        public int ImageIndex { get; set; }
        
        [Browsable(false)]
        public ToolBoxDataItem Parent { get; set; }
        public WrappedToolboxItem WrappedToolboxItem { get; set; }
        /// <summary>
        /// The image is taken from the wrapped item's Bitmap and is null until WrappedToolboxItem
        /// is assigned.
        /// </summary>
        public System.Drawing.Image Image
        {
            get
            {
                if (this.WrappedToolboxItem != null)
                    return this.WrappedToolboxItem.Bitmap;
                else
                    return null;
            }
        }
    }

    public class ToolBoxDataItemCollection : Collection<ToolBoxDataItem>
    {
        public event CollectionChangeEventHandler ItemChanged;
        public ToolBoxDataItemCollection()
        {
            this.ItemChanged += OnToolBoxItemCollectionChanged;
        }

        protected override void InsertItem(int index, ToolBoxDataItem item)
        {
            base.InsertItem(index, item);
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
        }

        protected override void RemoveItem(int index)
        {
            ToolBoxDataItem item = this[index];           
            base.RemoveItem(index);
            // Unlike the category collection, Remove is raised after the item has left the
            // collection, with the removed item as element.
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
        }

        protected override void SetItem(int index, ToolBoxDataItem item)
        {
            base.SetItem(index, item);
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, item));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.ItemChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }

        /// <summary>
        /// Same first-match, case-sensitive lookup as the category indexer, returning null when no
        /// Name matches.
        /// </summary>
        public ToolBoxDataItem this[string name]
        {
            get
            {
                int index = -1;
                for (int i = 0; i < this.Count; i++)
                    if (this[i].Name == name)
                    {
                        index = i;
                        break;
                    }
                if (index >= 0 && index < this.Count)
                    return this[index];
                else
                    return null;                
            }
        }

        protected virtual void OnToolBoxItemCollectionChanged(object sender, CollectionChangeEventArgs e)
        {

        }
    }
}
