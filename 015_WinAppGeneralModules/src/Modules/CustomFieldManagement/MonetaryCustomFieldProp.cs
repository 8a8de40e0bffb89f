/*
 * Describes the monetary custom field, edited with MonetaryEdit. Display text comes from one
 * static RepositoryItemMonetaryEdit shared by all instances, and typed currency text is stored as
 * a decimal string in the invariant culture.
 */
using System;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class MonetaryCustomFieldProp : BaseNumericFieldProperty
    {
        /// <summary>
        /// One repository item shared by all instances, used only to format display text while
        /// SynRoot is held.
        /// </summary>
        private static readonly WinApp.Editors.Controls.RepositoryItemMonetaryEdit Ri = new RepositoryItemMonetaryEdit();

        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.Monetary; }
        }

        public sealed override Type ControlType
        {
            get { return typeof (MonetaryEdit); }
        }

        public sealed override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            lock (SynRoot)
            {
                // Values that do not read as a decimal display as empty and never reach the
                // formatter.
                if (NumericHelper.Get_Null_Decimal(editValue) == null)
                    return string.Empty;

                return Ri.GetDisplayText(editValue);
            }
        }

        public sealed override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            if (StringHelper.IsBlank(text))
                return string.Empty;

            decimal value;

            // Currency style accepts the user's culture's symbol, grouping and decimal separator.
            // For example, "$1,234.50" under en-US is stored as "1234.50"; unparsable text is
            // stored as empty.
            if (!decimal.TryParse(text.Trim(), 
                System.Globalization.NumberStyles.Currency,
                System.Globalization.CultureInfo.CurrentCulture.NumberFormat,
                out value))
                return string.Empty;

            return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
