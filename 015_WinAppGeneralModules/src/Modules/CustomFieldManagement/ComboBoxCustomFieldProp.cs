/*
 * Describes the free-text combo box custom field. A private editor and repository item pair is
 * registered with the DevExpress editor registry under one name and filled from the field's list
 * entries. CreateControl builds a single control through the base class's reflection on
 * ControlType, and Create_RI_Editor builds a grid cell editor; both use PopulateDataSource, so
 * they show the same items. Values pass through unchanged in both directions, because the stored
 * value is the item text that was chosen or typed.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;


namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class ComboBoxCustomFieldProp : GeneralCustomFieldPropBase
    {
        /// <summary>
        /// Nested editor control. Its static constructor registers the repository item before the
        /// first instance is made, so DevExpress can resolve EditorTypeName to the matching
        /// repository item type.
        /// </summary>
        private class CustomFieldComboBoxEdit : DevExpress.XtraEditors.ComboBoxEdit
        {
            static CustomFieldComboBoxEdit()
            {
                RepositoryItemCustomFieldComboBox.Register();
            }

            /// <summary>
            /// Must equal RepositoryItemCustomFieldComboBox.EditorName, because DevExpress uses
            /// this name to find the registered repository item when it creates Properties.
            /// </summary>
            public override string EditorTypeName
            {
                get { return "RepositoryItemCustomFieldComboBox"; }
            }

            /// <summary>
            /// Retypes Properties so that CreateControl can pass the custom repository item to
            /// PopulateDataSource without a cast at the call site.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
            public new RepositoryItemCustomFieldComboBox Properties
            {
                get { return base.Properties as RepositoryItemCustomFieldComboBox; }
            }
        }

        /// <summary>
        /// UserRepositoryItem names the static Register method that DevExpress calls to register
        /// this item.
        /// </summary>
        [UserRepositoryItem("Register")]
        private class RepositoryItemCustomFieldComboBox : RepositoryItemComboBox
        {
            internal const string EditorName = "RepositoryItemCustomFieldComboBox";

            static RepositoryItemCustomFieldComboBox()
            {
                Register();
            }

            internal static void Register()
            {
                // Links the editor name to the editor type and the repository item type. Both
                // static constructors call it, so registration happens whichever type is touched
                // first.
                EditorHelper.RegisterEditor(EditorName, typeof(CustomFieldComboBoxEdit), typeof(RepositoryItemCustomFieldComboBox));
            }

            public RepositoryItemCustomFieldComboBox() 
            {
                // The dropdown shows up to ten rows before it scrolls.
                DropDownRows = 10;
            }

            public override string EditorTypeName
            {
                get { return EditorName; }
            }
        }

        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.ComboBox; }
        }

        public override Type ControlType
        {
            get { return typeof (CustomFieldComboBoxEdit); }
        }

        /// <summary>
        /// Only a ComboBoxEdit gets the value; any other control is left unchanged.
        /// </summary>
        public override void SetEditValue(System.Windows.Forms.Control control, string editValue)
        {
            if (control is DevExpress.XtraEditors.ComboBoxEdit c)
                c.EditValue = editValue;
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            return editValue;
        }

        protected override bool IsDropDown
        {
            get { return true; }
        }

        public override System.Windows.Forms.Control CreateControl(SlimCustomTabField field)
        {
            // The base class creates the control from ControlType and sets its name, tooltip,
            // empty null text and size. This method then adds the list items.
            var ret = base.CreateControl(field) as CustomFieldComboBoxEdit;

            // A null field, or one whose FieldListDatas is null, returns the editor with an empty
            // item list instead of failing.
            if (field == null || !HasDropDownData(field))
                return ret;

            PopulateDataSource(field, ret.Properties);

            return ret;
        }

        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            var ret = new RepositoryItemCustomFieldComboBox();

            if (field == null || !HasDropDownData(field))
                return ret;

            PopulateDataSource(field, ret);

            return ret;
        }

        private static void PopulateDataSource(SlimCustomTabField field, RepositoryItemCustomFieldComboBox editor)
        {
            // Adds each entry's Name in list order, so duplicate names become duplicate items.
            foreach (var fieldListData in field.FieldListDatas)
            {
                editor.Items.Add(fieldListData.Name);
            }
        }

        public override DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(
            CustomFieldTemplate templateControl)
        {
            return new ComboboxPropertyGridSelectedObject(templateControl);
        }

        /// <summary>
        /// Typed text is stored as it is, with no check that it matches a list item.
        /// </summary>
        public override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            return text;
        }
    }
}
