// Picks the workflows of a schedule reason from a checked list; the result is their IDs joined with commas.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    public class MultiSelectWorkflowListDialog : OKCancelDialog
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly IList<FlagIDNameCode> _items;

        public MultiSelectWorkflowListDialog(string selectedWorkflowIDs)
        {
            Text = "Workflows";
            ClientSize = new System.Drawing.Size(360, 320);
            Controls.Add(_list);
            // Brought to the front so that, docked Fill, it is laid out after any other docked
            // controls and fills only the space left.
            _list.BringToFront();
            // Each item's Flag sets its initial check state.
            _items = WorkflowDAO.GetSelectedWorkflow(L.Get<IGMDataContextWrapperFactory>().Create(false), selectedWorkflowIDs);
            foreach (var item in _items) _list.Items.Add(item.Code + " - " + item.Name, item.Flag);
        }

        /// <summary>
        /// Checked positions map back to _items by index, so both must keep one order; checked rows
        /// with IDs 5 and 9 give "5,9", none gives an empty string.
        /// </summary>
        public string SelectedWorkflowIDs => string.Join(",", _list.CheckedIndices.Cast<int>().Select(i => _items[i].ID));
    }
}
