/*
 * Edits where updates come from: either an FTP server (URL, port, server type, user name,
 * password) or a local folder, chosen with two radio-style check edits. The constructor groups
 * editors per method, so that SetControlsEnable can check the matching radio and leave only that
 * method's editors writable. UpdateSetting reads the editors into a new UpdateSettingData and
 * writes one back. ValidateUpdateSetting reports blank fields for the method that is currently
 * checked. TryConnect tests the connection on a thread-pool thread and uses Invoke to read the
 * control and show messages on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Forms;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.UpdateUtil.Enums;
using Control = System.Windows.Forms.Control;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(true)]
    public partial class UpdateSettingControl
        : Editors.Controls.BaseUserControl
    {
        private class UpdateControlCollection : List<DevExpress.XtraEditors.BaseEdit>
        {
        }
        #region fields
        /// <summary>
        /// Holds the editors that belong to each update method. SetControlsEnable toggles ReadOnly
        /// on every entry, and ShowFolderOption shifts the FTP entry's editors.
        /// </summary>
        private readonly IDictionary<UpdateMethod, UpdateControlCollection> _methodControlDic = new Dictionary<UpdateMethod, UpdateControlCollection>();
        /// <summary>
        /// Holds the FTP labels, which move together with the FTP editors when the folder option is
        /// hidden; they are never made read-only.
        /// </summary>
        private readonly IList<DevExpress.XtraEditors.LabelControl> _ftpLabels = new List<DevExpress.XtraEditors.LabelControl>();
        /// <summary>
        /// Maps each update method to its radio, so SetControlsEnable can check exactly one of
        /// them.
        /// </summary>
        private readonly IDictionary<UpdateMethod, DevExpress.XtraEditors.CheckEdit> _methodCheckEditDic = new Dictionary<UpdateMethod, DevExpress.XtraEditors.CheckEdit>();
        #endregion

        #region Constructors
        public UpdateSettingControl()
        {
            InitializeComponent();
            // This call must follow InitializeComponent, because the dictionaries store the
            // control instances that InitializeComponent creates.
            InitMethodControlDic();
        }
        #endregion

        #region Public Properties
        public UpdateSettingData UpdateSetting
        {
            get
            {
                // Each get returns a new object. Text fields are trimmed, the port is parsed from
                // its string form with Get_Null_Int, and the method is derived from the two radio
                // values.
                return new UpdateSettingData()
                {
                    UpdateMethod = GetUpdateMethod(),

                    FtpUrl = txtFtpUrl.Text?.Trim(),
                    FtpUserName = txtUserName.Text?.Trim(),
                    FtpPassword = txtPassword.Text?.Trim(),
                    FtpServerType = lkpFtpServerType.FtpServerType,
                    FtpPort = (txtPort.EditValue?.ToString() ?? "").Get_Null_Int(),

                    LocalFolder = beFolder.Text?.Trim()
                };

            }
            set
            {
                // A null value leaves every editor and radio unchanged.
                if (value == null) return;

                // Only the given method's editors are written, and the other method's editors keep
                // their current text. Any other method writes no editor but still reaches
                // SetControlsEnable.
                switch (value.UpdateMethod)
                {
                    case UpdateMethod.FTP:
                        txtFtpUrl.Text = value.FtpUrl;
                        txtUserName.Text = value.FtpUserName;
                        txtPassword.Text = value.FtpPassword;
                        lkpFtpServerType.FtpServerType = value.FtpServerType;
                        txtPort.Text = value.FtpPort.ToString();
                        break;
                    case UpdateMethod.Folder:
                        beFolder.EditValue = value.LocalFolder;
                        break;
                }

                // Checks the radio for the given method and makes the other method's editors
                // read-only; Unknown changes nothing.
                SetControlsEnable(value.UpdateMethod);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Checks the method currently selected in the UI, not a stored setting; an empty
        /// dictionary means no errors. Example: with FTP checked, a filled URL, a blank password
        /// and no server type, it returns two errors keyed "ftp" and "Ftp Server Type".
        /// </summary>
        public ModelStateDictionary ValidateUpdateSetting()
        {
            var modelStateDictionary = new ModelStateDictionary();
            switch (GetUpdateMethod())
            {
                case UpdateMethod.FTP:
                    if (txtFtpUrl.Text.IsBlank() || txtUserName.Text.IsBlank() || txtPassword.Text.IsBlank())
                    {
                        modelStateDictionary.AddModelError("ftp", new Exceptions.SimpleException("Please set the ftp Url, user name and password."));
                    }
                    // A null EditValue becomes an empty string before GetInt. The lookup's ids run
                    // from 1 to 4, so a result of 0 matches none of them.
                    if ((lkpFtpServerType.EditValue?.ToString() ?? "").GetInt() == 0)
                    {
                        modelStateDictionary.AddModelError("Ftp Server Type", new Exceptions.SimpleException("Please set Ftp Server Type."));
                    }
                    break;
                case UpdateMethod.Folder:
                    if (beFolder.Text.IsBlank())
                    {
                        modelStateDictionary.AddModelError("folder", new Exceptions.SimpleException("Please select the folder."));
                    }
                    break;
                // This branch is reached when neither radio is checked, so the summed method is
                // not FTP or Folder.
                default:
                    modelStateDictionary.AddModelError("default", new Exceptions.SimpleException("Please select the way to update."));
                    break;
            }
            return modelStateDictionary;
        }

        /// <summary>
        /// The property is write-only. Assigning true does nothing, while false hides the folder
        /// radio, the folder box and the FTP radio, then moves every FTP editor and label up and
        /// left.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowFolderOption
        {
            set
            {
                if (value)
                {
                    return;
                }

                rdFolder.Visible = false;
                beFolder.Visible = false;
                rdFtp.Visible = false;

                foreach (var ctrl in _methodControlDic.Where(c => c.Key == UpdateMethod.FTP).SelectMany(c => c.Value))
                {
                    AdjustFtpControlLocation(ctrl);
                }
                foreach (var label in _ftpLabels)
                {
                    AdjustFtpControlLocation(label);
                }

            }
        }

        /// <summary>
        /// Returns at once and queues the work on the thread pool, so the caller gets no result.
        /// The outcome is shown only through message boxes.
        /// </summary>
        public void TryConnect(Editors.Controls.CenterProgressPanel pnlProgress, ProxyData proxyData, ValidationFunc validationFunc, FTPConnectionTestingType testingType,
            string testingDir, DBVersionType dbVersionStyle)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(c =>
            {
                TryConnectCore(pnlProgress, proxyData, validationFunc, testingType, testingDir, dbVersionStyle);
            });
        }

        private void TryConnectCore(Editors.Controls.CenterProgressPanel pnlProgress, AlexPilotti.FTPS.Client.Proxy.ProxyData proxyData, ValidationFunc validationFunc, FTPConnectionTestingType testingType,
            string testingDir, DBVersionType dbVersionStyle)
        {
            try
            {
                // The setting is copied on the UI thread in the first Invoke; the copy,
                // not the control, is what the reader and writer use.
                UpdateSettingData updateSetting = null;
                bool isValid = false;
                // Invoke blocks the worker until the UI thread returns; a failed validation
                // leaves isValid false, so the worker stops before the connection test.
                this.Invoke(() =>
                {
                    updateSetting = new UpdateSettingData(this.UpdateSetting);
                    updateSetting.ProxyData = proxyData;
                    string error;
                    if (!validationFunc(out error))
                    {
                        Messager.ShowError(pnlProgress?.FindForm(), error);
                        return;
                    }

                    isValid = true;
                    pnlProgress.Visible = true;
                });
                if (!isValid) return;

                // AutoUpdate reads the remote version and, for scripts kept in a folder, also the
                // DB version file; CreateDirectoryAndWrite tests directory creation under
                // testingDir; any other type only shows the success message.
                if (testingType == FTPConnectionTestingType.AutoUpdate)
                {
                    var reader = L.Get<IRemoteVersionReaderFactory>().CreateRemoteVersionReader(updateSetting);
                    reader.GetRemoteVersion();

                    if (dbVersionStyle == DBVersionType.DBScriptInFolder)
                    {
                        // This builds a RemoteVersionReader directly instead of going through the
                        // factory used for the remote version.
                        new RemoteVersionReader(updateSetting).GetItemsOfDBVersionFile();
                    }
                }
                else if (testingType == FTPConnectionTestingType.CreateDirectoryAndWrite)
                {
                    new RemoteWriter(updateSetting).TestCreateDirectory(testingDir);
                }

                // Reached only when the selected test threw nothing. Any other testing type
                // arrives here straight after validation.
                this.Invoke(() =>
                {
                    pnlProgress.Visible = false;
                    L.Get<IMessagerWrapper>().ShowOk(this.FindForm(), "Connected Successfully.");
                });
            }
            catch (Exception ex)
            {
                // Exceptions from the first Invoke, the reader or the writer all land here. The
                // panel is hidden and the message is shown on the UI thread.
                this.Invoke(() =>
                {
                    ExceptionHelper.HandleCatched(ex);
                    pnlProgress.Visible = false;
                    Messager.ShowOk(this.FindForm(),ex.Message);
                });
            }
        }

        private void AdjustFtpControlLocation(Control ctrl)
        {
            // Shifts a control left by the FTP radio's width and down by half its height, using
            // integer division. Example: with rdFtp at 53×19, txtFtpUrl moves from (62,4) to
            // (9,13).
            ctrl.Location = new System.Drawing.Point(ctrl.Location.X - this.rdFtp.Width, ctrl.Location.Y + this.rdFtp.Height / 2);
        }

        /// <summary>
        /// Editors and labels are listed once here. ShowFolderOption and SetControlsEnable act on
        /// exactly these lists.
        /// </summary>
        private void InitMethodControlDic()
        {
            var ftpControls = new UpdateControlCollection();
            ftpControls.Add(this.txtFtpUrl);
            ftpControls.Add(this.txtPort);
            ftpControls.Add(this.lkpFtpServerType);
            ftpControls.Add(this.txtUserName);
            ftpControls.Add(this.txtPassword);
            _methodControlDic.Add(UpdateMethod.FTP, ftpControls);
            _methodControlDic.Add(UpdateMethod.Folder, new UpdateControlCollection() { this.beFolder });

            _methodCheckEditDic.Add(UpdateMethod.FTP, this.rdFtp);
            _methodCheckEditDic.Add(UpdateMethod.Folder, this.rdFolder);

            _ftpLabels.Add(this.lblFtpType);
            _ftpLabels.Add(this.lblPort);
            _ftpLabels.Add(this.lblUserName);
            _ftpLabels.Add(this.lblPassword);
        }

        private UpdateMethod GetUpdateMethod()
        {
            // Adds the two radios' values: FTP contributes 2 when checked and Folder contributes
            // 3, with 0 for unchecked. Only FTP checked gives 2, only Folder gives 3, and neither
            // gives 0; the sum is cast to UpdateMethod.
            return (UpdateMethod)((rdFtp.EditValue?.ToString() ?? "").GetInt() + (rdFolder.EditValue?.ToString() ?? "").GetInt());
        }

        private void SetControlsEnable(UpdateMethod method)
        {
            // Returning here keeps the radios and ReadOnly flags as they are, instead of
            // unchecking both radios.
            if (method == UpdateMethod.Unknown) return;

            foreach (var pair in this._methodCheckEditDic)
            {
                _methodCheckEditDic[pair.Key].Checked = pair.Key == method;
            }

            foreach (var pair in this._methodControlDic)
            {
                foreach (var ctrl in pair.Value)
                {
                    // Editors of the other method stay visible with their text but cannot be
                    // edited.
                    ctrl.Properties.ReadOnly = !(pair.Key == method);
                }
            }
        }

        private void rdUpdateType_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler. It recomputes the method from their combined values
            // after every check change.
            SetControlsEnable(GetUpdateMethod());
        }
       
        #endregion
    }
}
