/*
 * Builds the media import or edit dialog for a file name and optional category and returns it
 * through its interface.
 */
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.MultimediaManagement;


namespace WinApp.GeneralModules
{
    public class GMFormFactory : IGMFormFactory
    {
        public IImportOrEditMediaDialog CreateImportOrEditMediaDialog(string safeFileName, int? categoryID)
        {
            return new ImportOrEditMediaDialog(safeFileName, categoryID);
        }
    }
}
