/*
 * Handles the open, delete and edit actions for the media row focused in a grid. Each action takes
 * the focused row as EntityMedia and returns quietly when there is none. View and Delete also need
 * a MultimediaCredential, which handles the file on disk. Edit saves changes to a freshly loaded
 * entity, then copies them onto the shown row.
 */
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public static class MultimediaEditDeleteView
    {
        public static void View(IWin32Window owner, BaseGridView grvMain)
        {
            var row = grvMain.GetFocusedRow();
            if (row == null)
                return;

            var multimedia = row as EntityMedia;
            if (multimedia?.MultimediaCredential == null)
                return;

            byte[] content = multimedia.GetContent(new GMDataContextWrapper());
            bool opened;
            multimedia.MultimediaCredential?.OpenFile(owner, multimedia.NameInDisk, content, out opened);
        }

        public static void Delete(IWin32Window owner, IGMDataContextWrapper dc, BaseGridView grvMain)
        {
            try
            {
                var row = grvMain.GetFocusedRow();
                if (row == null)
                    return;

                var multimedia = row as EntityMedia;
                if (multimedia?.MultimediaCredential == null)
                    return;

                // Nothing is deleted unless the user answers Yes.
                if (DialogResult.Yes != L.Get<IMessagerWrapper>().ShowConfirm(owner, "Do you want to delete the media?")) return;
                // The record is deleted first, so if this throws DeleteAttachedEntityException,
                // the disk file and grid row are left alone and the message is shown as a warning.
                MultimediaDAO.Delete(dc, multimedia.ID);
                multimedia.MultimediaCredential?.DeleteFile(multimedia.NameInDisk);

                grvMain.DeleteRows();
            }
            catch (DeleteAttachedEntityException ex)
            {
                Messager.ShowWarning(owner, ex.Message);
            }
        }

        public static void Edit(IGMDataContextWrapper dc, BaseGrid grdMain, BaseGridView grvMain)
        {
            var row = grvMain.GetFocusedRow();
            if (row == null)
                return;

            var multimediaShow = row as EntityMedia;
            if (multimediaShow == null)
                return;

            using (IImportOrEditMediaDialog form = L.Get<IGMFormFactory>().CreateImportOrEditMediaDialog(multimediaShow.ShowName, multimediaShow.CategoryID))
            {
                if (DialogResult.OK == form.ShowDialog(grdMain.FindForm()))
                {
                    // The stored entity is reloaded by ID so the update starts from database
                    // values rather than from the grid's copy.
                    var multimedia = MultimediaDAO.GetSingle(dc, multimediaShow.ID);

                    multimedia.ShowName = form.SafeFileName;
                    // The category entity is fetched only when the chosen ID differs from the
                    // stored one.
                    if (multimedia.CategoryID != form.CategoryID)
                        multimedia.MultimediaCategory = MultimediaCategoryDAO.Instance.GetSingle(dc, form.CategoryID);
                    MultimediaDAO.Update(dc, multimedia);

                    // Copying the saved values onto the shown row lets RefreshDataSource display
                    // them without reloading the grid.
                    multimediaShow.ShowName = multimedia.ShowName;
                    multimediaShow.CategoryID = multimedia.CategoryID;

                    grdMain.RefreshDataSource();
                    grvMain.HasChanges = true;
                }
            }
        }
    }
}
