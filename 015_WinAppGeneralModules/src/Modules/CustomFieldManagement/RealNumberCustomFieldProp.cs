/*
 * Describes the real number custom field on RealNumberEdit. Stored text that reads as a decimal is
 * displayed unchanged, and typed text is stored as NumericHelper's decimal reading of it.
 */
using System;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class RealNumberCustomFieldProp : BaseNumericFieldProperty
    {
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.RealNumber; }
        }

        public override Type ControlType
        {
            get { return typeof (RealNumberEdit); }
        }

        /// <summary>
        /// Unlike the whole number kind, there is no int check, so any text that reads as a decimal
        /// is shown as stored.
        /// </summary>
        public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            if (NumericHelper.Get_Null_Decimal(editValue) == null)
                return string.Empty;

            return editValue;
        }

        public sealed override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            return NumericHelper.Get_Null_Decimal(text).ToString();
        }
    }
}
