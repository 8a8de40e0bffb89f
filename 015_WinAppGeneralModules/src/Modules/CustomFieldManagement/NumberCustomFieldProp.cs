/*
 * Describes the whole number custom field on NumberEdit; range checks come from its numeric base
 * class.
 */
using System;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class NumberCustomFieldProp : BaseNumericFieldProperty
    {       
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Number; }
        }

        public override Type ControlType
        {
            get { return typeof (NumberEdit); }
        }

        public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            // The stored text is shown unchanged only when NumericHelper.Get_Null_Int finds a
            // value in it; otherwise the display is empty.
            if (NumericHelper.Get_Null_Int(editValue).HasValue)
                return editValue;

            return string.Empty;
        }

        public sealed override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            // Null text returns null without going through the decimal conversion.
            if (text == null)
                return null;

            return NumericHelper.Get_Null_Decimal(text).ToString();
        }
    }
}
