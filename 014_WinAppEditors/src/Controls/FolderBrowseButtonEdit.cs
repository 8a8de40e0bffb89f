/*
 * Provides a button editor for picking a folder. The first button opens a folder browser dialog
 * and stores the chosen path as the edit value, the second clears it, and a double click opens an
 * existing folder in the shell. The static constructors of both the editor and its repository item
 * register the editor name with the repository item type, so grids and designers can create the
 * editor by name. The repository item adds the browse and clear buttons only when none were loaded
 * at initialization outside design mode. That order is what gives the button indexes their
 * meaning. Helper checks report whether the value names a shared or network path, or a directory
 * that exists.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WinApp.DataHelpers; 

namespace WinApp.Editors.Controls
{
    public class FolderBrowseButtonEdit : ButtonEdit
    {
        #region Private Variables
        private readonly FolderBrowserDialog _folderBrowserDialog;
        #endregion

        #region Public Properties
        /// <summary>
        /// Reports design mode through DesignHelper rather than through the component's site.
        /// </summary>
        public bool DesignMode
        {
            get { return DesignHelper.IsDesignMode(); }
        }

        /// <summary>
        /// Determines if the path is a shared server or network folder.
        /// </summary>
        public bool IsSharedServerFolder()
        {
            if (this.EditValue == null)
            {
                return false;
            }

            // A value beginning with two backslashes counts as a share at once; otherwise the path
            // form and drive type decide.
            return this.EditValue.ToString().StartsWith(@"\\") || IsNetworkPath();
        }

        public bool IsNetworkPath()
        {
            // EditValue must not be null here, because ToString is called on it directly;
            // IsSharedServerFolder checks for null before calling.
            string editValue = this.EditValue.ToString();
            if (!editValue.StartsWith("/") && !editValue.StartsWith(@"\"))
            {
                // For a value such as a mapped drive path, its root is looked up as a drive and
                // its drive type decides. A relative path has no root, so it returns false.
                string root = Path.GetPathRoot(editValue);
                if (String.IsNullOrEmpty(root))
                    return false;
                var info = new DriveInfo(root);
                return info.DriveType == DriveType.Network;
            }
            // Paths beginning with a slash or backslash are counted as network paths without any
            // drive lookup.
            return true;
        }

        /// <summary>
        /// Determines if the path exists.
        /// </summary>
        public bool Exists
        {
            get
            {
                // Checks the displayed Text, not EditValue.
                return IOHelper.ExistsDirectory(this.Text);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemFolderBrowseButtonEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemFolderBrowseButtonEdit;
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemFolderBrowseButtonEdit.EditorName;
            }
        }
        #endregion          


        static FolderBrowseButtonEdit()
        {
            RepositoryItemFolderBrowseButtonEdit.Register();
        }

        public FolderBrowseButtonEdit()
        {
            // Initiate the folder broswer dialog.
            _folderBrowserDialog = new FolderBrowserDialog();
        }

        /// <summary>
        /// Indexes 0 and 1 refer to the browse and clear buttons, in the order that
        /// CreateDefaultButton adds them.
        /// </summary>
        protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
        {
            // if read only, don't open folder browser dialog.
            if (this.Properties.ReadOnly)
                return;

            // Handle the two buttons' click event.
            if (buttonInfo.Button.Index == 0)
            {
                // First button: Browse button. Open folder browser dialog.
                if (DialogResult.OK == _folderBrowserDialog.ShowDialog())
                {
                    // Cancelling the dialog leaves the current value unchanged.
                    this.EditValue = _folderBrowserDialog.SelectedPath;
                }
            }
            else if (buttonInfo.Button.Index == 1)
            {
                // Second button: Clear button. Clear the selected path.
                this.EditValue = null; ;
            }
            // The base handler runs after either action, so the editor's usual button-click
            // handling still follows.
            base.OnClickButton(buttonInfo);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(this.EditValue?.ToString()))
            {
                try
                {
                    // Only directories that exist are opened, and any exception from the check or
                    // from Process.Start is swallowed before the base double-click handling runs.
                    if (Directory.Exists(this.EditValue.ToString()))
                        Process.Start(this.EditValue.ToString());
                }
                catch { }
            }
            base.OnDoubleClick(e);
        }
    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class RepositoryItemFolderBrowseButtonEdit : RepositoryItemButtonEdit
    {
        internal const string EditorName = "FolderBrowseButtonEdit";

        static RepositoryItemFolderBrowseButtonEdit()
        {
            RepositoryItemFolderBrowseButtonEdit.Register();
        }

        public static void Register()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(FolderBrowseButtonEdit),
                typeof(RepositoryItemFolderBrowseButtonEdit));
        }

        public RepositoryItemFolderBrowseButtonEdit()
        {
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemFolderBrowseButtonEdit.EditorName; }
        }
          
        public override void CreateDefaultButton()
        {
            this.Buttons.Add(BrowserEditorButton.CreateInstance());
            this.Buttons.Add(ClearEditorButton.CreateInstance());
        }

        public override void EndInit()
        {
            base.EndInit();
            // Buttons that were loaded from serialized designer content are kept; the defaults are
            // added only when the list is empty and not in design mode.
            if (Buttons.Count == 0 && !IsDesignMode)
                CreateDefaultButton();
        }
    }
}
