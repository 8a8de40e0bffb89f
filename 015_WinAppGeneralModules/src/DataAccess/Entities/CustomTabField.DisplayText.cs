// Display text of a stored custom field value, by the field's data type.
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    public partial class CustomTabField
    {
        // The value as the custom field kind of that data type shows it; the stored text when no kind has that type.
        public static string GetDisplayText(IGMDataContextWrapper dc, int dataTypeID, string data)
        {
            var prop = L.Get<ICustomFieldService>().GetPropertyByDataType(dataTypeID);
            return prop == null ? data : prop.GetDisplayText(dc, data);
        }
    }
}
