/*
 * Checked combo box of IDName items. Checked IDs are loaded from and saved as a comma-separated
 * string, while names are joined with ';'. CheckItems applies a saved string, and SaveSetting
 * builds one and hands it to SaveDatabase, which does nothing here and is meant to be overridden.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.GeneralModules.Controls
{
    public class StorageCheckedComboBoxEdit : CheckedComboBoxEdit
    {
        protected StorageCheckedComboBoxEdit()
        {
            Properties.SeparatorChar = ';';
        }

        /// <summary>
        /// The getter casts each item value to IDName; the setter appends to the existing items and
        /// ignores null.
        /// </summary>
        public IList<IDName> Items
        {
            get
            {
                return Properties.Items.Select(x => x.Value as IDName).ToList();
            }
            set
            {
                if (value != null)
                    foreach (var item in value)
                        Properties.Items.Add(item);
            }
        }

        /// <summary>
        /// Names are sorted, so checked "Disk B" and "Disk A" give "Disk A;Disk B".
        /// </summary>
        public string GetJoinedOrderCheckedNames()
        {
            var list = Properties.Items.Where(x => x.CheckState == CheckState.Checked).Select(x => x.Value as IDName).Select(x => x.Name).OrderBy(x => x).ToList();
            return string.Join(Properties.SeparatorChar.ToString(), list);
        }

        public List<int> GetCheckedIDs()
        {
            return Properties.Items.Where(x => x.CheckState == CheckState.Checked).Select(x => x.Value as IDName).Select(x => x.ID).ToList();
        }

        /// <summary>
        /// Example: "1,3" checks the items with IDs 1 and 3 and unchecks all others; a null value
        /// leaves every check state as it was.
        /// </summary>
        public void CheckItems(string value)
        {
            if (value == null) return;

            var items = Properties.Items;

            //先全部设为未选
            for (var i = 0; i < items.Count; i++)
            {
                items[i].CheckState = CheckState.Unchecked;
            }

            var strArray = value.Split(new char[] { ',' });
            var intArray = strArray.Select(x => NumericHelper.GetInt(x)).ToList();

            foreach (var item in Properties.Items)
            {
                var entity = (IDName)item.Value;
                item.CheckState = intArray.Contains(NumericHelper.GetInt(entity.ID)) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        public void SaveSetting()
        {
            var checkedIDs = GetCheckedIDs();
            // Example: checked IDs 1 and 3 become "1,3", the format CheckItems reads.
            var joined = string.Join(",", checkedIDs.Select(x => x.ToString()).ToArray());
            SaveDatabase(joined);
        }

        protected virtual void SaveDatabase(string checkedResourceIDs)
        {
        }
    }
}
