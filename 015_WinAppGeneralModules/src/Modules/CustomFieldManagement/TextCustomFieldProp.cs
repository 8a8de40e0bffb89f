/*
 * Describes the plain text custom field, edited with TextEdit or RepositoryItemTextEdit, whose
 * maximum length comes from the field's Length. It is the one kind here with SupportLength turned
 * on, so AllowEdit opens the length column and template previews start at 100 characters. Stored
 * text and display text are the same.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class TextCustomFieldProp : GeneralCustomFieldPropBase
    {
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Text; }
        }

        public override Type ControlType
        {
            get { return typeof (TextEdit); }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            return editValue;
        }

        public override bool SupportLength
        {
            get { return true; }
        }

        public override Control CreateControl(SlimCustomTabField field)
        {
            var ret = base.CreateControl(field) as TextEdit;

            if (field == null)
                return ret;

            if(ret!=null)
            {
                // MaxLength is set only for a positive Length; a null, zero or negative Length
                // leaves the editor's default.
                if (field.Length.HasValue)
                    if (field.Length.Value > 0)
                        ret.Properties.MaxLength = (int)field.Length.Value;
            }

            return ret;
        }

        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            var ret = new RepositoryItemTextEdit{NullText = string.Empty};

            if (field == null)
                return ret;

            // Uses the same rule as CreateControl, so grid cells and single controls share the
            // same limit.
            if (field.Length.HasValue)
                if (field.Length.Value > 0)
                    ret.MaxLength = field.Length.Value;

            return ret;
        }

        /// <summary>
        /// The property grid opens with the field's Length, or 100 when it has none, which matches
        /// the default in CreateControlToTemplate.
        /// </summary>
        public override DefaultPropertyGridSelectedObject CreatePropertyGridSelectedObject(
            CustomFieldTemplate templateControl)
        {
            return new TextPropertyGridSelectedObject(templateControl)
            {
                Length = templateControl.CustomField.Length ?? 100
            };
        }
    }
}
