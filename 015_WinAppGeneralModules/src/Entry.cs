using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules
{
    /// <summary>
    /// Process-wide singleton; Initialize must run before the open methods, since they read
    /// EntityDetailHelper from Instance.
    /// </summary>
    public class Entry
    {
        public Guid ApplicationSessionID { get; private set; }
        public bool SupportMultimediaLibrary { get; private set; }

        public IEntityDetailHelper EntityDetailHelper { get; private set; }

        public static readonly Entry Instance = new Entry();

        private Entry()
        {
            // Fixed once per process, so every caller in one run sees the same session id.
            ApplicationSessionID = Guid.NewGuid();
        }

        /// <summary>
        /// Passing createFolder false skips folder creation, leaving later temp file writes to
        /// depend on folders that already exist.
        /// </summary>
        public void Initialize(bool supportMultimediaLibrary, IEntityDetailHelper entityDetailHelper, bool createFolder = true)
        {
            SupportMultimediaLibrary = supportMultimediaLibrary;
            EntityDetailHelper = entityDetailHelper;

            // Create default folders; otherwise may cause error on add temp file with non existed folder
            if (createFolder)
                CreateDefaultFolders();
        }

        private static void CreateDefaultFolders()
        {
            var option = L.Get<ILocalMultimediaOption>();
            IOHelper.CreateDirectory(option.GetMultimediaDir());
            IOHelper.CreateDirectory(option.GetTempMultimediaDir());
            IOHelper.CreateDirectory(option.GetTempMessageAttachmentDir());
        }

        /// <summary>
        /// Open entity detail form in Entry.EntityDetailForm
        /// </summary>
        /// <param name="ownerForm"></param>
        /// <param name="id"></param>
        public static void OpenEntityDetailForm(Form ownerForm, object id)
        {
            // A null id or one that converts to 0 is treated as "no record" and nothing opens.
            if (id == null || NumericHelper.GetInt(id) == 0) return;
            // Returns quietly when Initialize has not supplied a helper, instead of failing on the
            // call below.
            if (Instance.EntityDetailHelper == null) return;
            OpenDetailForm(ownerForm, id);
        }

        /// <summary>
        /// Open entity detail form in Entry.EntityDetailForm
        /// </summary>
        /// <param name="ownerForm"></param>
        /// <param name="id"></param>
        private static void OpenDetailForm(Form ownerForm, object id)
        {
            ownerForm.Cursor = Cursors.WaitCursor;
            // The id is converted to int here, so any non-numeric id reaching this point opens
            // whatever record the helper makes of its converted value.
            OpenDetailFormCore(Instance.EntityDetailHelper.CreateEntityDetailForm(NumericHelper.GetInt(id), ownerForm), ownerForm);
            ownerForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Open entity detail form with form type.
        /// This method cannot be used if user has open form but behind some modal form.
        /// </summary>
        /// <param name="ownerForm"></param>
        /// <param name="id"></param>
        public static void OpenDetailForm(Form ownerForm, Type formType, object id)
        {
            // No null check on the helper here, yet OpenDetailFormCore reads it, so Initialize
            // must have run first.
            if (formType == null || NumericHelper.GetInt(id) == 0) return;
            ownerForm.Cursor = Cursors.WaitCursor;
            // The form type needs a public constructor taking a single int; "as Form" yields null
            // for non-forms, which the core method ignores.
            OpenDetailFormCore(Activator.CreateInstance(formType, NumericHelper.GetInt(id)) as Form, ownerForm);
            ownerForm.Cursor = Cursors.Default;
        }

        private static void OpenDetailFormCore(Form frm, Form ownerForm)
        {
            if (frm == null) return;

            // Without a main form the detail is shown modal over the owner; with one it becomes a
            // non-modal MDI child.
            var appMainForm = Instance.EntityDetailHelper.GetApplicationMainForm();
            if (appMainForm == null)
            {
                frm.ShowDialog(ownerForm);
            }
            else
            {
                frm.MdiParent = appMainForm;
                frm.Show();
                frm.Activate();
            }
        }

        public static void OpenTaskForm(Form ownerForm, int taskID, int entityID)
        {
            // Both ids must be positive; zero or negative values open nothing.
            if (taskID <= 0 || entityID <= 0) return;
            ownerForm.Cursor = Cursors.WaitCursor;
            Form taskFrm = L.Get<IWorkflowHelper>().GetTaskForm(entityID, taskID);
            if (taskFrm != null)
            {
                taskFrm.Show();
            }
            ownerForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Check Database Version; 
        /// If out of date, apply the batch update scripts;
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="showMsgIfSyntaxError">Show message if in syntax under sql files or not</param>
        /// <param name="callback"></param>
        /// <param name="scriptData"></param>
        /// <returns></returns>
        public static ScriptResult ApplyDBUpdate(Form frm, bool showMsgIfSyntaxError, ScriptCallback callback, ScriptData scriptData)
        {
            ScriptResult result = L.Get<IBatchScriptUpdator>().ApplyDBUpdate(frm, callback, scriptData);
            // Only a non-blank FileName in the result triggers the message; the result is returned
            // either way.
            if (showMsgIfSyntaxError && !StringHelper.IsBlank(result.FileName))
                Messager.ShowOk(frm, $"The Database Version is not up to date, so you cannot run the software.\r\n{result.FileName} has syntax errors.");

            return result;
        }
    }
}
