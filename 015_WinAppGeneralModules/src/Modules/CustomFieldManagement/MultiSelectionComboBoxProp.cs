/*
 * Describes the multi-select combo box custom field, binding the MultiSelectComboBox data type to
 * MultiSelectPopupContainerEdit. It converts between stored values, which are comma-separated
 * CustomFieldListData IDs, and comma-separated list names. Form controls and grid repository
 * editors get the field assigned, and their data source is populated only when the field has
 * drop-down data.
 */
using DevExpress.XtraEditors.Repository;
using System;
using System.Linq;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class MultiSelectionComboBoxProp : GeneralCustomFieldPropBase
    {
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.MultiSelectComboBox; }
        }

        public override Type ControlType
        {
            get { return typeof(MultiSelectPopupContainerEdit); }
        }

        public override void SetEditValue(Control control, string editValue)
        {
            var comboControl = control as MultiSelectPopupContainerEdit;
            if (comboControl != null && editValue != null)
            {
                // Each piece is trimmed and passed through NumericHelper.GetInt before being
                // rejoined, so " 3, 5" is stored as "3,5". A control of another type or a null
                // value is ignored.
                var temp = editValue.Split(',').Select(x => NumericHelper.GetInt(x.Trim())).ToList();
                comboControl.EditValue = string.Join(",", temp);
            }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            if (StringHelper.IsBlank(editValue))
            {
                return string.Empty;
            }
            // Pieces are parsed without trimming. Names come back in the order the query yields
            // the matching rows, not the order of the IDs.
            var temp = editValue.Split(',').Select(x => NumericHelper.GetInt(x)).ToArray();
            var names = dc.GetEntities<CustomFieldListData>().Where(x => temp.Contains(x.ID)).Select(x => x.Name).ToArray();
            return string.Join(",", names);
        }

        protected override bool IsDropDown
        {
            get { return true; }
        }

        public override Control CreateControl(SlimCustomTabField field)
        {
            var comboControl = base.CreateControl(field) as MultiSelectPopupContainerEdit;
            // Returns the bare editor when base creation did not produce this editor type or when
            // the field has no drop-down data.
            if (comboControl == null || field == null || CustomFieldPropBase.HasDropDownData(field) == false)
            {
                return comboControl;
            }
            comboControl.Properties.Field = field;
            comboControl.Properties?.PopulateDataSource();
            return comboControl;
        }

        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            var item = new RepositoryItemMultiSelectPopupContainerEdit
            {
                Field = field,
            };
            if (field == null || CustomFieldPropBase.HasDropDownData(field) == false)
            {
                return item;
            }
            item.PopulateDataSource();
            return item;
        }

        public override DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(CustomFieldTemplate templateControl)
        {
            return new ComboboxPropertyGridSelectedObject(templateControl);
        }

        public override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            var names = (text ?? string.Empty).Split(',').Select(x => x.Trim()).ToArray();
            // Reverses GetDisplayText. Text such as "Red, Blue" is split and trimmed, then matched
            // against the trimmed names of this field's list rows, giving IDs such as "4,9".
            // Unknown names are dropped, and null text becomes a single empty name.
            var query = dc.GetEntities<CustomFieldListData>().Where(x => x.Name != null && x.FieldID == fieldID && names.Contains(x.Name.Trim())).Select(x => x.ID.ToString()).ToArray();
            return string.Join(",", query);
        }
    }
}
