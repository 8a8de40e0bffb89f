/*
 * Shows the app, database and IE version numbers, then loads license details on a thread-pool
 * thread so the remote registration call does not hold up the UI. License data always comes from
 * WriteLocalFromRemote, using the proxy settings read once in the constructor. Background work
 * waits for the window handle, then marshals label changes onto the UI thread through
 * ControlHelper. The Deactivate link runs a guarded server deactivation that clears local
 * registration on success. The Change link opens the subclass's registration dialog and refreshes
 * afterwards. Subclasses supply the registration form, dialog and store path; the base returns
 * null for all three.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using WinApp.UICommon;
using WinApp.UpdateUtil;
using WinApp.DataHelpers;
using WinApp.Resources;
using AppRegistrationHelper;
using System.Threading;
using WinApp.GeneralModules.Modules.RegistrationManagement;
using AppRegistrationHelper.Enums;
using WinApp.Editors.Forms;
using AppRegistrationHelper.Encryption;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.GeneralModules.DataAccess.Accessor;

namespace WinApp.GeneralModules.Modules
{
    public partial class BaseAboutDialog : CloseDialog
    {
        /// <summary>
        /// Read once at construction and passed to every remote call: each WriteLocalFromRemote and
        /// the DeactiveClient request.
        /// </summary>
        protected readonly ProxyData _proxyData;

        /// <summary>
        /// Optional; when set, each license refresh places it inside the license group below or in
        /// place of the trial-days row.
        /// </summary>
        public Control LabelLinkEndUser { get; set; }

        public BaseAboutDialog()
        {
            InitializeComponent();

            // Moves the progress panel out of the version group, where the designer placed it, and
            // onto the dialog itself.
            pnlConnecting.Parent = this;
            pnlConnecting.CenterControl = this;

            // Clears the designer placeholder so no tip shows until a deactivation reports a
            // result.
            lblTip.Text = string.Empty;

            _proxyData = L.Get<IUpdateSettingHelper>().GetUpdateSetting(false).ProxyData;
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();

            lblVersionNumber.Text = SysVersion.GetLocalAppVersion();
            lblDBVersionNumber.Text = L.Get<IVersionHistoryDAO>().GetLatestVersion();
            chkIsServer.Checked = AppSetting.Instance.IsServer;

            Text = "About " + ProductName;

            lblProduct.Text = ProductName;

            lblIEVersionNumber.Text = GetIEVersion();

            // The connecting panel is shown before the remote fetch and hidden after it, all on
            // the pool thread.
            ThreadPool.QueueUserWorkItem(state =>
                {
                    ToggleConnectingPanel(true);
                    UpdateLicenseInfo();
                    ToggleConnectingPanel(false);
                });
        }

        /// <summary>
        /// Creates a throwaway WebBrowser only to read its Version, disposing it immediately.
        /// </summary>
        private string GetIEVersion()
        {
            string ieVersion = string.Empty;

            using (WebBrowser brw = new WebBrowser())
            {
                ieVersion = brw.Version.ToString();
            }

            return ieVersion;
        }

        private void UpdateLicenseInfo()
        {
            // A pool thread can get here before the form has a window handle, and the marshaled
            // update below needs one; polls every 100 ms.
            while (!IsHandleCreated)
            {
                Thread.Sleep(100);
            }

            DataStoreBase ds = L.Get<IRegistrationHelper>().WriteLocalFromRemote(DataStorePath, _proxyData);

            ControlHelper.Invoke(this, () =>
            {
                // A blank user name counts as unlicensed: trial rows shown, Change hidden.
                // Otherwise the serial is regenerated from user name and product name, and the
                // trial rows are hidden.
                if (StringHelper.IsBlank(ds.Config.UserName))
                {
                    lblUserNameValue.Text = "[Not Licensed]";
                    lblSerialNoValue.Text = "";
                    lblTrialDaysLeftValue.Visible = true;
                    lblTrialDaysLeft.Visible = true;
                    lblChange.Visible = false;
                }
                else
                {

                    lblUserNameValue.Text = ds.Config.UserName;

                    lblSerialNoValue.Text = EncryptionUIHelper.GenerateKey(ds.Config.UserName, DataStorePath.ProductName);

                    lblTrialDaysLeftValue.Visible = false;
                    lblTrialDaysLeft.Visible = false;
                }

                // Must follow the visibility changes above, because the placement reads
                // lblTrialDaysLeft.Visible.
                AddOtherControlInGroupLicense();

                lblLicenseTypeValue.Text = ds.Config.DataStoreSettings.LicenseLevel;

                // Example: TrialLengthDays 30 and 12 elapsed days shows 18; 30 and 35 shows -5.
                // Set even when the row is hidden.
                lblTrialDaysLeftValue.Text = (ds.Config.TrialLengthDays - ds.Config.ElapsedDaysSinceInstalled).ToString();

                // Deactivate is visible only in the Licensed state.
                lblDeactivate.Visible = ds.ProductState == ProductState.Licensed;
            });
        }

        private void AddOtherControlInGroupLicense()
        {
            if (LabelLinkEndUser == null) return;

            LabelLinkEndUser.AutoSize = true;

            // Example: trial label at (14, 89) and visible puts the control at (14, 109); hidden,
            // it takes (14, 89).
            int x = lblTrialDaysLeft.Location.X;
            int y = lblTrialDaysLeft.Location.Y;

            if (lblTrialDaysLeft.Visible)
            {
                y += 20;
            }

            LabelLinkEndUser.Location = new System.Drawing.Point(x, y);

            gcLicense.Controls.Add(LabelLinkEndUser);
        }

        private void UpdateTipText(string message, bool success)
        {
            // Posts without waiting; blue marks success, red failure.
            ControlHelper.BeginInvoke(this, () =>
                {
                    lblTip.Appearance.ForeColor = success ? System.Drawing.Color.Blue : System.Drawing.Color.Red;

                    lblTip.Text = message;
                });
        }

        private void ToggleConnectingPanel(bool visible)
        {
            while (!IsHandleCreated)
            {
                Thread.Sleep(100);
            }

            ControlHelper.Invoke(this, () =>
                                            {
                                                // Raised above the group boxes, which are later
                                                // siblings and would otherwise cover it.
                                                pnlConnecting.BringToFront();
                                                pnlConnecting.Visible = visible;
                                            });
        }

        /// <summary>
        /// Null in the base; the Deactivate and Change paths dereference these, so a subclass must
        /// override them to use the links.
        /// </summary>
        protected virtual IRegistrationForm RegistrationForm
        {
            get { return null; }
        }
        
        protected virtual ExpiredTrialRegisterBaseDialog ProductRegistrationDialog
        {
            get { return null; }
        }
        
        protected virtual RegistrationStorePath DataStorePath
        {
            get { return null; }
        }

        #region Events
        private void lblDeactivate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Runs deactivation off the UI thread because it makes network calls.
            ThreadPool.QueueUserWorkItem((object state) => DeactivateClient(null));
        }

        private void DeactivateClient(object state)
        {
            DataStoreBase ds = L.Get<IRegistrationHelper>().WriteLocalFromRemote(DataStorePath, _proxyData);

            // Without a customer license ID there is nothing to deactivate; returns with no UI
            // feedback.
            if (!ds.Config.DataStoreSettings.CustomerLicenseID.HasValue)
            {
                return;
            }

            HandleException(DeActiveClientCore, lblDeactivate, StringResources.FAILED_TO_DEACTIVATE_ONLINE);
        }

        private void DeActiveClientCore()
        {
            // Fetches the store again rather than reusing the one read in DeactivateClient.
            ServerProcessing serverProc = new ServerProcessing(DataStorePath.ProductName);

            DataStoreBase ds = L.Get<IRegistrationHelper>().WriteLocalFromRemote(DataStorePath, _proxyData);

            DeactiveClientResult result = serverProc.DeactiveClient(ds.Config.DataStoreSettings.CustomerLicenseID.Value, _proxyData);

            // On success, local registration is deleted before the labels reload, so the refresh
            // reflects the removed license; both links are then hidden.
            if (result == DeactiveClientResult.Success)
            {
                L.Get<IRegistrationHelper>().Delete(DataStorePath);

                RegistrationForm.ChangeRegisterButtonVisibility();

                UpdateLicenseInfo();

                ControlHelper.Invoke(this, () =>
                {
                    lblDeactivate.Visible = false;
                    lblChange.Visible = false;
                });

                UpdateTipText(StringResources.DEACTIVATED_SUCESSFULLY, true);
            }
            else
            {
                UpdateTipText(StringResources.FAILED_TO_DEACTIVATE_ONLINE, false);
            }
        }

        /// <summary>
        /// Disables the link and shows the panel, then runs the action. On any exception it logs,
        /// reloads license info and shows a red tip, adding the message on a new line only for
        /// WebException. The finally block always hides the panel and re-enables the link.
        /// </summary>
        private void HandleException(Action action, LinkLabel linkLabel, string failedMessage)
        {
            try
            {
                ToggleLinkLabelEnable(linkLabel, false);

                ToggleConnectingPanel(true);

                action();
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);

                UpdateLicenseInfo();

                if (ex is System.Net.WebException)
                {
                    UpdateTipText(failedMessage + "\r\n" + ex.Message, false);
                }
                else
                {
                    UpdateTipText(failedMessage, false);
                }
            }
            finally
            {
                ToggleConnectingPanel(false);
                ToggleLinkLabelEnable(linkLabel, true);
            }
        }

        private void ToggleLinkLabelEnable(LinkLabel linkLabel, bool enable)
        {
            ControlHelper.Invoke(this, () => linkLabel.Enabled = enable);
        }

        private void lblChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The subclass dialog is shown modally and disposed; the refresh then goes to a pool
            // thread because it makes a remote call.
            using (ExpiredTrialRegisterBaseDialog dialog = ProductRegistrationDialog)
            {
                dialog.ShowDialog(this);
            }

            ThreadPool.QueueUserWorkItem((object state) =>
                {
                    RegistrationForm.ChangeRegisterButtonVisibility();
                    UpdateLicenseInfo();
                });
        }
        #endregion
    }
}
