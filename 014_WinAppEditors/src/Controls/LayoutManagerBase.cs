using DevExpress.Data.Filtering;
using System;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.UICommon;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using System.Text;
using IOException = System.IO.IOException;

namespace WinApp.Editors.Controls
{
    /// <summary>
    /// Base for per-control layout persistence; file names are built from the form type and the
    /// control's path.
    /// </summary>
    public abstract class LayoutManagerBase
    {
        /// <summary>
        /// Indicates whether the control previously (layout saving/restoring) was restored by its parent.
        /// </summary>
        public bool WasRestoredByParent { get; set; }

        public abstract void RestoreLayout(Form frm);

        public abstract void SaveLayout(Form frm);

        protected static string GetCompressedMD5FileName(string controlName, Form frm, bool withTicks = false)
        {            
            // A null form gives a name that starts with ".".
            var aFileName = GetFormName(frm) + "." + controlName;

            // aFileName could be too long as a file name.
            if (aFileName.Length > 200)
                aFileName = Encryptor.GenerateMD5(aFileName);

            string name;
            // With ticks every call yields a new file name; otherwise trailing dots are trimmed so
            // "a." becomes "a.xml", not "a..xml".
            if(withTicks)
                name = aFileName + DateTime.Now.Ticks + ".xml";
            else
                name = aFileName.TrimEnd('.') + ".xml";

            var path = Path.Combine(ProfileHelper.CurrentUserProfileDirectory, name);
            return path;
        }

        protected static void TryCatch(Action action)
        {
            try
            {
                action?.Invoke();
            }
            // Restoring layouts can fail because of File System issues.
            // For example, original location of a file which name includes PageNo has been lost.
            catch (Exception ex) when (CanBeIgnoredException(ex))
            {

            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);
            }
        }

        private static bool CanBeIgnoredException(Exception ex)
        {
            return ex?.GetType() == typeof(IOException)
                || ex?.GetType() == typeof(UnauthorizedAccessException);
        }

        private static string GetFormName(Form frm)
        {
            // frm will be null, if extra tool window (such as LookUp or settings window) shows before main window has shown.
            return frm?.GetType().ToString();
        }

        #region CanBeRestoredCore

        /// <summary>
        /// Indicates whether controls' layout can be restored or not.
        /// </summary>
        protected bool CanBeRestoredCore(Control control)
        {
            // If control is not a ILayoutControl, its layout can't be restored by itself.
            if (!(control is ILayoutControl layoutControl && layoutControl.IsLayoutToBeSaved))
                return false;

            // False once a parent's manager has restored this control, so its layout isn't applied
            // twice.
            return !layoutControl.LayoutManager.WasRestoredByParent;
        }

        #endregion

        #region Common

        /// <summary>
        /// Gives the same dotted path GridLayoutManager builds before shortening, but for any grid
        /// passed in.
        /// </summary>
        protected static string GetGridViewFullName(BaseGrid grid, GridView grv, Form frm)
        {
            var sb = new StringBuilder();
            for (var parent = grid.Parent; parent != null && parent != frm; parent = parent.Parent)
            {
                if (string.IsNullOrEmpty(parent.Name)) continue;

                sb.Insert(0, ".");
                sb.Insert(0, parent.Name);
            }

            sb.Append(grv.Name);

            return sb.ToString();
        }

        #endregion
    }
}
