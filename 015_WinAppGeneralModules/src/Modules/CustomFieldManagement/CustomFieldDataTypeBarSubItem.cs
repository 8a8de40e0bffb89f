/*
 * Adds an integer data type ID to a DevExpress bar submenu item.
 */
using DevExpress.XtraBars;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class CustomFieldDataTypeBarSubItem : BarSubItem
    {
        public int DataTypeID { get; set; }
    }
}
