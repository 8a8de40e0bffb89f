/*
 * Adds an integer data type ID to a DevExpress bar button item.
 */
using DevExpress.XtraBars;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class CustomFieldDataTypeBarButtonItem : BarButtonItem
    {
        public int DataTypeID { get; set; }
    }
}
