/*
 * Static helpers that run scanning dialogs. One returns the full path of a scanned file inside the
 * credential folder. The other scans, saves the result as a new multimedia record and stores the
 * scan setting it used.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;

using DevExpress.Utils;

using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.GeneralModules.Modules.ScanningHelper;

namespace WinApp.GeneralModules.Modules.MultimediaManagement
{
    public static class MultimediaScanner
    {
        public static string ShowScanDialog(Form owner, MultimediaCredential credential)
        {
            using (var dlg = ScanFileDialog.CreateScanFileDialog(credential))
            {
                // A null dialog, or any result other than OK, falls through to return null.
                if (dlg?.ShowDialog(owner) == DialogResult.OK)
                    return credential.Folder + @"\" + dlg.NameInDisk;
            }

            return null;
        }

        public static Multimedia ScanThenSave(Form owner, IGMDataContextWrapper dc,
            MultimediaType multimediaType, int? entityId, MultimediaCredential storageFolder)
        {
            var setting = ScanSettingDAO.GetFirstOrNewSetting(dc);

            using (var dialog = new ScanDialog(storageFolder.Folder, setting))
            {
                // A dialog that is already disposed, or a scan the user cancels, saves nothing and
                // returns null.
                if (dialog.IsDisposed || DialogResult.OK != dialog.ShowDialog(owner))
                    return null;

                var s = dialog.Setting;

                // The temporary scan file is saved under the given type, the setting's category
                // and the entity id.
                var mediaBlobEntity = MultimediaPersister.Instance.Save(dc, dialog.TempSaveFilePath, multimediaType.ID,
                    s.CategoryID, entityId, null, dialog.TempFileName, true)?.Multimedia;

                MultimediaDAO.Add(dc, mediaBlobEntity);

                // The chosen multimedia type is written into the scan setting before the setting
                // is added or updated.
                s.MultimediaType = multimediaType.ID;
                ScanSettingDAO.AddOrUpdate(dc, s);

                return mediaBlobEntity;
            }
        }
    }
}
