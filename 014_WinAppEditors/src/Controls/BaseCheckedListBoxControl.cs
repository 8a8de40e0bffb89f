/*
 * A checked list box whose item values are integers or entities. It has helpers that check items
 * by integer value and read the checked values back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseCheckedListBoxControl : CheckedListBoxControl
    {
        public new bool DesignMode
        {
            get
            {
                return DesignHelper.IsDesignMode();
            }
        }

        /// <summary>
        /// Only adds checks: items whose value matches an ID in the list are checked, and the
        /// others keep their state. For example, the list {2, 5} checks the items valued 2 and 5.
        /// </summary>
        public void SetItemsChecked(List<int> li)
        {
            for (int i = 0; i <= ItemCount - 1; i++)
            {
                if (li.Exists(o => { return o == NumericHelper.GetInt(GetItemValue(i)); }))
                {
                    SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// Casts each checked value straight to int, so every item value must be a boxed int.
        /// GetCheckedEntities casts the same way to TEntity.
        /// </summary>
        public List<int> GetCheckedInts()
        {
            List<int> li = new List<int>();

            for (int i = 0; i <= CheckedIndices.Count - 1; i++)
            {
                li.Add((int)GetItemValue(CheckedIndices[i]));
            }
            return li;
        }

        public List<TEntity> GetCheckedEntities<TEntity>()
        {
            List<TEntity> li = new List<TEntity>();

            for (int i = 0; i <= CheckedIndices.Count - 1; i++)
            {
                li.Add((TEntity)GetItemValue(CheckedIndices[i]));
            }
            return li;
        }
    }
}
