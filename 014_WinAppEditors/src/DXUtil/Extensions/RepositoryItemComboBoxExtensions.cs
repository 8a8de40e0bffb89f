/*
 * Fills a combo box repository item with IDName objects in list order, clearing existing items
 * first so each call replaces them.
 */
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using WinApp.Objects;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class RepositoryItemComboBoxExtensions
    {
        public static void Bind(this RepositoryItemComboBox cmb, List<IDName> idNames)
        {
            cmb.Items.Clear();
            foreach (IDName d in idNames)
            {
                cmb.Items.Add(d);
            }
        }
    }
}
