/*
 * List-form commands for creating, copying, editing, deleting, printing, and exporting all rows or
 * selected rows.
 */
namespace WinApp.Editors.Forms
{
    public interface IListOperation
    {
        void INew();
        void ICopy();
        void IEdit();
        void IDelete();
        void IExport();
        void IExportSelected();
        void IExportAll();
        void IPrint();
    }
}
