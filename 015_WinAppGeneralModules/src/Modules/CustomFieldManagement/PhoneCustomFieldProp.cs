/*
 * Describes the phone custom field on PhoneTextEdit; its display text is the stored value passed
 * through PhoneNumberFormatter's edit mask.
 */
using System;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class PhoneCustomFieldProp : GeneralCustomFieldPropBase
    {
        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Phone; }
        }

        public override Type ControlType
        {
            get { return typeof (PhoneTextEdit); }
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            // Formatting runs while the instance's SynRoot lock is held.
            lock (SynRoot)
            {
                return PhoneNumberFormatter.FormatWithEditMask(editValue);
            }
        }
    }
}
