/*
 * Defines the multimedia kind of custom field, edited with MultimediaBrowseButtonEdit. Reading the
 * value saves the control's content and stores the resulting ID as a string; loading passes that
 * ID back to the control; display text shortens the stored value to a file name.
 */
using System;
using System.Windows.Forms;

using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class MultimediaCustomFieldProp : GeneralCustomFieldPropBase
    {
        #region Constructors

        #endregion

        #region ICustomFieldProp Members


        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Multimedia; }
        }

        public override Type ControlType
        {
            get { return typeof(MultimediaBrowseButtonEdit); }
        }


        public override string GetEditValue(IGMDataContextWrapper dc, Control control)
        {
            var mbe = control as MultimediaBrowseButtonEdit;
            if (mbe != null)
            {
                
                // Reading the edit value saves the content under the custom-field multimedia type.
                var id = mbe.Save(dc, MultimediaType.CustomField.ID);
                // Only a positive ID counts as a saved item; zero or a negative result turns into
                // null.
                if (id > 0)
                {
                    return id.ToString();
                }

                return null;
            }

            // A control of any other type gives no value.
            return null;
        }

        public override void SetEditValue(Control control, string editValue)
        {
            (control as MultimediaBrowseButtonEdit)?.SetDataWhenLoading(editValue.Get_Null_Int());
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            // A blank value displays as empty; otherwise the value is shortened by
            // TimestampFileName.
            return editValue.IsBlank() ? string.Empty : TimestampFileName.GetShortFileName(editValue,true);
        }

        #endregion
    }
}
