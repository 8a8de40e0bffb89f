/*
 * Base form for registering a name and serial number with the registration server, with a local
 * fallback check when the server call throws. A derived dialog calls DoRegister from its own
 * button handler. The work then runs on a thread-pool thread, shows a centered progress panel and
 * reports back through the RegistrationUserControl's tips. Derived classes supply DataStorePath
 * and override the UpdateUIState hooks to lock their controls after success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AlexPilotti.FTPS.Client.Proxy;
using AppRegistrationHelper;
using AppRegistrationHelper.Enums;
using AppRegistrationHelper.Encryption;
using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.Resources;
using WinApp.UICommon;
using WinApp.UpdateUtil;



namespace WinApp.GeneralModules.Modules.RegistrationManagement
{
    public class BaseRegistrationDialog : BaseDialog, IShowDialog
    {
        protected readonly ShowRegistrationDialogType _showRegistrationType;
        protected readonly ProxyData _proxyData;

        private IContainer components;
        private CenterProgressPanel pnlConnecting;

        public BaseRegistrationDialog()
        {
            InitializeComponent();
            pnlConnecting.CenterControl = this;
        }

        /// <summary>
        /// Chaining to this() builds the controls first; the parameterless constructor alone leaves
        /// _proxyData null.
        /// </summary>
        public BaseRegistrationDialog(ShowRegistrationDialogType showRegistrationType)
            : this()
        {
            _showRegistrationType = showRegistrationType;
            // Proxy data is read once from the stored update setting and passed to the server and
            // registration-helper calls.
            _proxyData = L.Get<IUpdateSettingHelper>().GetUpdateSetting(false).ProxyData;
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();

            // Skipped in design mode so the designer does not run the title logic.
            if (DesignMode)
                return;

            Text = "Register " + ProductName;
        }

        private void DoStandardRegisterOnNetworkBroken(RegistrationUserControl ucRegistrationInfo, string message)
        {
            //如果是标准用户，且在服务器上注册不成功，
            //这里先检查注册名和序列号，然后先写本地，然后提示稍后再连服器

            var mach = EncryptionUIHelper.GenerateKey(ucRegistrationInfo.RegisterName, DataStorePath.ProductName);
            // The serial is accepted locally only when it equals the key generated from the
            // entered name and the product name; otherwise nothing is written and the failure tip
            // is shown.
            if (ucRegistrationInfo.SerialNO == mach)
            {
                this.WriteStandardRegistrationOnNetworkBroken(ucRegistrationInfo);
                UpdateUIStateOnStandardRegisteredButNetworkBroken();

                var msg = "Registered successfully locally, it will connect to server to register automatically at next time.\r\n" +
                    "The error message from server is: " + message;
                ucRegistrationInfo.ShowTip(msg, true);
            }
            else
                ucRegistrationInfo.ShowRegistrationFailTip();
        }

        protected void DoRegister(RegistrationUserControl ucRegistrationInfo)
        {
            // Registration runs off the UI thread so the window stays responsive while the server
            // call blocks.
            ThreadPool.QueueUserWorkItem((state) =>
            {
                DoRegisterCore(ucRegistrationInfo);
            }, null);
        }

        private void DoRegisterCore(RegistrationUserControl ucRegistrationInfo)
        {
            ToggleConnectingPanel(true, @"Connecting...");

            try
            {
                DoServerRegister(ucRegistrationInfo);
            }
            catch (Exception ex)
            {
                // Only thrown exceptions reach here. Strict registration allows no local fallback,
                // while the other modes try the offline check and show the exception text.
                if (_showRegistrationType == ShowRegistrationDialogType.StrictRegistration)
                    ucRegistrationInfo.ShowRegistrationFailTip();
                else
                    DoStandardRegisterOnNetworkBroken(ucRegistrationInfo, ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, so the panel is hidden either way; the empty
                // description leaves the panel text unchanged.
                ToggleConnectingPanel(false, "");
            }
        }


        private void DoServerRegister(RegistrationUserControl ucRegistrationInfo)
        {
            var info = new RegisterInfo("Standard", ucRegistrationInfo.RegisterName, ucRegistrationInfo.SerialNO, true);

            //先在服务器上注册
            var sp = new ServerProcessing(DataStorePath.ProductName);
            var result = sp.Register(info, DataStorePath, _proxyData, ucRegistrationInfo.CustomerInfo);
            // A returned Exception result shows the failure tip without the offline fallback;
            // results other than these three show no message.
            switch (result)
            {
                case ServerRegistrationResult.Exception:
                    ucRegistrationInfo.ShowRegistrationFailTip();
                    break;

                case ServerRegistrationResult.RequestKeyReachedClientCountLimit:
                    //"This key already reaches its client count."
                    ucRegistrationInfo.ShowTip(StringResources.THIS_KEY_REGISTRATION_HAS_ALREADY_REACHED_ITS_CLIENT_COUNT, false);
                    break;

                case ServerRegistrationResult.Succeed:
                    UpdateUIStateOnRegisteredOnlineSuccess();
                    ucRegistrationInfo.ShowTip("Registered successfully. Thank you.", true);
                    break;
            }
        }

        protected void ToggleConnectingPanel(bool visible, string description)
        {
            // Invoking on the form needs a window handle, and callers may run before it exists, so
            // this polls every 100 ms until the handle is created.
            while (!IsHandleCreated)
                Thread.Sleep(100);

            ControlHelper.Invoke(this, () =>
            {
                // Derived dialogs move their own controls to child index 0, above the panel;
                // bringing it to the front keeps the progress panel visible over them.
                pnlConnecting.BringToFront();

                pnlConnecting.Visible = visible;
                if (!description.IsBlank())
                    pnlConnecting.Description = description;
            });
        }

        #region Control event handlers

        protected void HandleCancelClick()
        {
            Close();
        }

        #endregion Control event handlers

        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BaseRegistrationDialog));
            pnlConnecting = new CenterProgressPanel();
            SuspendLayout();
            // 
            // pnlConnecting
            // 
            pnlConnecting.Description = @"Connecting ...";
            pnlConnecting.Location = new Point(113, 80);
            pnlConnecting.Name = @"pnlConnecting";
            pnlConnecting.Size = new Size(200, 66);
            pnlConnecting.TabIndex = 12;
            pnlConnecting.Visible = false;
            // 
            // Appearance
            // 
            Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(470, 283);
            Controls.Add(pnlConnecting);
            Name = @"BaseRegistrationDialog";
            Text = @"Register";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion



        #region 需派生的虚方法



        protected virtual void WriteStandardRegistrationOnNetworkBroken(RegistrationUserControl ucRegistrationInfo)
        {
            IRegistrationHelper rh = L.Get<IRegistrationHelper>();
            rh.WriteStandardOnNetworkBroken(DataStorePath, _proxyData, ucRegistrationInfo.RegisterName, ucRegistrationInfo.SerialNO);
        }

        protected virtual void UpdateUIStateOnRegisteredOnlineSuccess() { }

        protected virtual void UpdateUIStateOnStandardRegisteredButNetworkBroken() { }

        /// <summary>
        /// The base returns null; the registration paths dereference it, so a subclass that
        /// registers must override it.
        /// </summary>
        protected virtual RegistrationStorePath DataStorePath
        {
            get { return null; }
        }



        #endregion


        #region IShowDialog Members

        /// <summary>
        /// Forwards the interface call to the form's modal ShowDialog with the given owner.
        /// </summary>
        DialogResult IShowDialog.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        #endregion
    }
}
