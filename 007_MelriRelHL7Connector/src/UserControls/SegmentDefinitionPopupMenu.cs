// The right-click menu of the connection segment tree: add a segment or group, edit or delete the focused one.
using System;
using System.ComponentModel;
using DevExpress.XtraBars;

namespace MelriRel.HL7Connector.UserControls
{
    /// <summary>
    /// Each menu item passes its click on to its own event with the original ItemClickEventArgs,
    /// and the menu is the sender.
    /// </summary>
    public class SegmentDefinitionPopupMenu : PopupMenu
    {
        public event EventHandler<ItemClickEventArgs> AddSegmentClicked;
        public event EventHandler<ItemClickEventArgs> AddSegmentGroupClicked;
        public event EventHandler<ItemClickEventArgs> EditSegmentClicked;
        public event EventHandler<ItemClickEventArgs> DeleteSegmentClicked;

        /// <summary>
        /// The container goes to the base PopupMenu, which registers the menu with it.
        /// </summary>
        public SegmentDefinitionPopupMenu(IContainer container)
            : base(container)
        {
            // Items appear in the order they are added: the two add commands first, then Edit and
            // Delete.
            AddItem(CreateItem("Add Segment", (s, e) => AddSegmentClicked?.Invoke(this, e)));
            AddItem(CreateItem("Add Segment Group", (s, e) => AddSegmentGroupClicked?.Invoke(this, e)));
            AddItem(CreateItem("Edit", (s, e) => EditSegmentClicked?.Invoke(this, e)));
            AddItem(CreateItem("Delete", (s, e) => DeleteSegmentClicked?.Invoke(this, e)));
        }

        /// <summary>
        /// The handler is attached before the item is returned, so each item is wired once at
        /// construction.
        /// </summary>
        private static BarButtonItem CreateItem(string caption, ItemClickEventHandler handler)
        {
            var item = new BarButtonItem { Caption = caption };
            item.ItemClick += handler;
            return item;
        }
    }
}
