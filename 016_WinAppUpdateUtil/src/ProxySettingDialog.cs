/*
 * Edits only the proxy part of the stored update setting and can test it on a worker thread.
 * Loading and saving go through the IUpdateSettingHelper fetched in the constructor. The test
 * itself is whatever handler is attached to OnValidateProxy. Validate queues DoConnect on the
 * thread pool, which reads the proxy from the UI, raises the event and reports the outcome in a
 * message box.
 */
using AlexPilotti.FTPS.Client.Proxy;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.UICommon;

namespace WinApp.UpdateUtil
{
    public sealed partial class ProxySettingDialog : OKCancelDialog
    {
        #region Data

        /// <summary>
        /// Handlers report failure by throwing, and the exception message is then shown to the
        /// user. A normal return counts as success.
        /// </summary>
        public delegate void ProxyDataValidateHandler(ProxyData proxyData);
        /// <summary>
        /// Validate the <see cref="ProxyData"/>, its method signature is same as <see cref="ProxyDataValidateHandler"/>
        /// </summary>
        public event ProxyDataValidateHandler OnValidateProxy;

        private IUpdateSettingHelper _updateSettingHelper;

        #endregion

        #region Constructor

        public ProxySettingDialog()
        {
            InitializeComponent();
            _updateSettingHelper = L.Get<IUpdateSettingHelper>();
        }

        #endregion

        #region Private Methods

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            OKCancelPanel.ApplyButtonVisible = true;
            OKCancelPanel.ApplyButton.AddUACShieldImage();
            OKCancelPanel.OkButton.AddUACShieldImage();
            ppValidate.Visible = false;
            ppValidate.CenterControl = this;
        }
        protected override void DoLoadData()
        {
            ucProxy.ProxyData = _updateSettingHelper.GetUpdateSetting(false).ProxyData;
            base.DoLoadData();
        }
        protected override OperationResult DoSave(object data = null)
        {
            // The whole current setting is fetched so that only its proxy changes. It is then
            // saved through the setting's own Save and again through the helper, in that order.
            UpdateSettingStrategyBase setting = _updateSettingHelper.GetUpdateSetting(false);
            setting.ProxyData = ucProxy.ProxyData;
            setting.Save();
            this._updateSettingHelper.Save(setting);
            return OperationResult.Success;
        }
        protected override bool DoValidation(out string errorText)
        {
            // 验证代理设置
            ucProxy.ValidateProxy().ThrowException();
            return base.DoValidation(out errorText);
        }
        private void btnValidate_Click(object sender, EventArgs e)
        {
            string msg;
            base.DoValidation(out msg);
            // 创建线程来显示等待框
            System.Threading.ThreadPool.QueueUserWorkItem(DoConnect);
        }
        private void DoConnect(object state)
        {
            ProxyData proxyData = null;
            // UI访问
            this.Invoke(new Action(() => { proxyData = ucProxy.ProxyData; }));
            try
            {
                ppValidate.Show();

                // 连接到Ftp验证
                if (null != OnValidateProxy)
                {
                    OnValidateProxy(proxyData);
                }
            }
            catch (Exception ex)
            {
                // UI访问
                this.Invoke(new Action(() =>
                {
                    Messager.ShowOk(this, ex.Message);
                }));
                // The finally block hides the panel before this return, so the success message is
                // skipped only when the handler threw.
                return;
            }
            finally
            {
                ppValidate.Hide();
            }
            // UI访问
            this.Invoke(new Action(() =>
            {
                Messager.ShowOk(this, "Connected successfully.");
            }));
        }

        #endregion
    }
}
