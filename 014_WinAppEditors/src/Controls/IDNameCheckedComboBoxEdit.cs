/*
 * Abstract checked combo of ID/name items whose list comes from a subclass's DataSource. On load,
 * outside design mode, the items are rebuilt from active entries only. SetCheckedItems adds any
 * entries to check that are missing from the list, such as inactive ones, then rebuilds the list
 * sorted by name. It checks entries by setting the edit value to a string of IDs. GetCheckIDs
 * reads the checked IDs back from the items.
 */
using DevExpress.XtraEditors.Controls;
using WinApp.DataHelpers;
using WinApp.Objects;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public abstract class IDNameCheckedComboBoxEdit : BaseCheckedComboBoxEdit
    {
        public bool DesignMode
        {
            get
            {
                return DesignHelper.IsDesignMode();
            }
        }


        protected override void OnLoaded()
        {
            base.OnLoaded();

            // Skipping this in the designer keeps the subclass's DataSource from being read at
            // design time.
            if (!DesignMode)
            {
                var data = DataSource;
                Properties.Items.Clear();
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        // Inactive entries are left out here, but SetCheckedItems can still add
                        // them back when they must be shown checked.
                        if (item.Inactive == false)
                            Properties.Items.Add(item.ID, item.Name);
                    }
                }
            }
        }

        protected abstract IList<IDNameInactive> DataSource { get; }


        public void SetCheckedItems(IList<IDName> checkedItems)
        {
            // A null or empty list clears the selection and leaves the items untouched.
            if (checkedItems == null || checkedItems.Count == 0)
            {
                SetEditValue(string.Empty);
                return;
            }

            // Tạo danh sách kết quả
            var lst = checkedItems.Where(x => !ExistsItem(x.ID)).ToList();

            // Thêm các item hiện có vào danh sách
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                // Example: the items are {1 A, 2 B} and the entries to check are {2 B, 5 E}. Only
                // 5 E is missing, so lst becomes [5 E, 1 A, 2 B], which sorts to A, B, E.
                lst.Add(new IDName(NumericHelper.GetInt(item.Value), item.Description));
            }

            // Xóa tất cả các item
            Properties.Items.Clear();

            // Thêm lại các item từ danh sách kết quả
            foreach (var item in lst.OrderBy(x => x.Name))
            {
                // Items are added unchecked because the checks come only from the edit value set
                // below.
                Properties.Items.Add(item.ID, item.Name, CheckState.Unchecked, true);
            }

            // Đánh dấu các item được chọn
            var checked_values = string.Join(Properties.SeparatorChar.ToString(), checkedItems.Select(x => x.ID.ToString()).ToArray());
            // The IDs of the entries to check are joined with the separator, and a comma is
            // appended. With a ',' separator, IDs 2 and 5 give "2,5,".
            SetEditValue(checked_values + ",");
        }

        public IList<int> GetCheckIDs()
        {
            IList<int> result = new List<int>();
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    // A direct int cast, which matches the int IDs added by OnLoaded and
                    // SetCheckedItems.
                    result.Add((int)item.Value);
                }
            }
            return result;
        }
        private bool ExistsItem(int value)
        {
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                // Each value is turned into text and parsed, so it is compared as a number
                // whatever type it is stored as.
                if (NumericHelper.GetInt(item.Value?.ToString() ?? "") == value)
                    return true;
            }

            return false;
        }
    }
}
