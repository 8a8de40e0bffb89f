/*
 * Builds a ribbon group of five buttons for Cut, Copy, Paste, Undo and Redo, each named and
 * captioned with its action's enum name, and looks them up again by that name.
 */
using DevExpress.XtraBars;

namespace PaintDotNet.Menus
{
    // Holds the clipboard and history buttons, each named after its action.
    public class ClipboardPageGroup
        : PdnPageGroup
    {
        public ClipboardPageGroup()
        {
            foreach (CommonAction action in new CommonAction[] {
                CommonAction.Cut, CommonAction.Copy, CommonAction.Paste, CommonAction.Undo, CommonAction.Redo })
            {
                this.ItemLinks.Add(new PdnBarButtonItem { Name = action.ToString(), Caption = action.ToString() });
            }

            this.Name = "ClipboardGroup";
            this.Text = "Clipboard";
        }

        /// <summary>
        /// Compares each item's Name with the action's enum name, as the constructor set it, and
        /// returns null when no item matches.
        /// </summary>
        public PdnBarButtonItem FindButton(CommonAction action)
        {
            foreach (BarItem item in this.ItemLinks)
            {
                if (item.Name == action.ToString())
                {
                    return (PdnBarButtonItem)item;
                }
            }

            return null;
        }
    }
}
