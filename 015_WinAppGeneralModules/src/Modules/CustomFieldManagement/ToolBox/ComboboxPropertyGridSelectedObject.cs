/*
 * Exposes a custom field's list choices to the property grid as an editable collection, adding a
 * List property on top of the base class's label, size, location and inactive properties. The
 * constructor fills the collection from the field's FieldListDatas, and every read of List writes
 * the collection back into those records through ConvertToField.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;

using WinApp.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using DevExpress.XtraEditors;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// A custom PropertyGridSelectObject for Combobox
    /// </summary>
    public class ComboboxPropertyGridSelectedObject : DefaultPropertyGridSelectedObject
    {
        private ComboboxItemCollection _list = new ComboboxItemCollection();
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="templateControl"></param>
        public ComboboxPropertyGridSelectedObject(CustomFieldTemplate templateControl)
            : base(templateControl)
        {
            // A field without list data leaves the collection empty, and nothing is copied.
            if (templateControl.CustomField.FieldListDatas == null)
            {
                return;
            }
            foreach (SlimCustomFieldListData item in templateControl.CustomField.FieldListDatas)
            {
                _list.Add(new ComboboxItem(item.ID, item.Name));
            }
        }

        /// <summary>
        /// Gets or sets the list of combobox
        /// </summary>
        [Category("Design"), Description("Get or set the lists."),
        Editor(typeof(ComboboxCollectionEditor), typeof(UITypeEditor))]
        public ComboboxItemCollection List
        {
            // The collection is synced into the field on each read, so edits made through the
            // collection editor reach the field the next time the grid reads the property.
            get
            {
                ConvertToField(_list);
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        /// <summary>
        /// Write-back only happens for LookUpEdit and CheckedComboBoxEdit controls, and only when
        /// the field already has a list.
        /// </summary>
        private void ConvertToField(ComboboxItemCollection value)
        {
            var control = _templateControl.CustomControl;
            if (!(control is LookUpEdit) && !(control is CheckedComboBoxEdit))
            {
                return;
            }
            var list = _templateControl.CustomField.FieldListDatas;
            if (list == null)
            {
                return;
            }
            // Records with ID 0 are unsaved items and are removed before being re-added from the
            // collection, so repeated reads of List do not pile up duplicates.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (list[i].ID == 0)
                {
                    list.RemoveAt(i);
                }
            }
            foreach (ComboboxItem item in value)
            {
                SlimCustomFieldListData data;
                if (item.ID == 0)
                {
                    data = new SlimCustomFieldListData
                    {
                        Name = item.Name
                    };
                    list.Add(data);
                }
                else
                {
                    data = list.FirstOrDefault(x => x.ID == item.ID);
                    if (data != null)
                    {
                        data.Name = item.Name;
                    }
                }
            }
            // Passes the field's distinct positive IDs and the collection's distinct positive IDs
            // to SequenceCalculator, and removes each record whose ID it reports in
            // ToBeDeletedSequence.
            var ids = value.OfType<ComboboxItem>().Where(x => x.ID > 0).Select(x => x.ID).Distinct().ToList();
            var seq = new SequenceCalculator<int>(list.Where(x => x.ID > 0).Select(x => x.ID).Distinct().ToList(), ids);
            foreach (var item in seq.ToBeDeletedSequence.Select(item => list.FirstOrDefault(x => x.ID == item)))
            {
                list.Remove(item);
            }
        }
    }
}
