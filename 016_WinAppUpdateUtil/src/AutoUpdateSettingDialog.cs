/*
 * Lets the user edit the full auto-update setting, including its proxy, inside an OK/Cancel
 * dialog. DoLoadData reads the current setting through IUpdateSettingHelper and splits it between
 * the two user controls, and DoSave merges them back and saves through the same helper.
 * DoValidation runs before saving. The Validate button also passes it as a delegate to the
 * connection test, together with the progress panel, the proxy and the DB version style.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.UICommon;
using WinApp.UpdateUtil.Controls;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
    /// <summary>
    /// 自动更新软件设置对话框,通过此对话框可以设置自动更新功能采取的方式及相关信息
    /// </summary>
    public partial class AutoUpdateSettingDialog : OKCancelDialog
    {
        #region Data

        /// <summary>
        /// The constructor argument replaces this default. The value is used only when Validate is
        /// clicked, where it is passed on to TryConnect.
        /// </summary>
        private readonly DBVersionType _dbVersionType = DBVersionType.DBScriptInFolder;
        private GroupBox gbProxy;
        protected ProxyControl ucProxy;
        protected UpdateSettingControl ucUpdateSetting;
        private SimpleButton btnValidate;
        private CenterProgressPanel ppValidate;

        #endregion

        #region 构造方法

        /// <summary>
        /// 用于创建自动更新设置界板的实例。
        /// </summary>
        public AutoUpdateSettingDialog(DBVersionType dbVersionType)
        {
            this.InitializeComponent();
            this._dbVersionType = dbVersionType;
        }
        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            this.OKCancelPanel.ApplyButtonVisible = true;
            this.OKCancelPanel.ApplyButton.AddUACShieldImage();
            this.OKCancelPanel.OkButton.AddUACShieldImage();
            // The progress panel stays hidden until a connection test shows it, and it is centred
            // over this dialog.
            this.ppValidate.Visible = false;
            this.ppValidate.CenterControl = this;
        }

        #endregion

        #region Private Methods

        protected override void DoLoadData()
        {
            UpdateSettingStrategyBase setting = UICommon.L.Get<IUpdateSettingHelper>().GetUpdateSetting(false);
            // 会克隆一份
            ucUpdateSetting.UpdateSetting = new UpdateSettingData(setting);
            // The proxy control gets the proxy of the loaded setting. DoSave writes whatever the
            // control then holds back onto the edited copy.
            ucProxy.ProxyData = setting.ProxyData;
            base.DoLoadData();
        }
        protected override OperationResult DoSave(object data = null)
        {
            UpdateSettingData setting = ucUpdateSetting.UpdateSetting;
            setting.ProxyData = ucProxy.ProxyData;
            UICommon.L.Get<IUpdateSettingHelper>().Save(setting);
            return OperationResult.Success;
        }
        protected override bool DoValidation(out string errorText)
        {
            // Checks run in this order: the settings control, the proxy control, then the helper's
            // CanSave. A false from CanSave ends here with its errorText, and the base validation
            // runs only when all of them pass.
            ucUpdateSetting.ValidateUpdateSetting().ThrowException();
            ucProxy.ValidateProxy().ThrowException();
            if (!UICommon.L.Get<IUpdateSettingHelper>().CanSave(out errorText))
            {
                return false;
            }
            return base.DoValidation(out errorText);
        }
        private void btnValidate_Click(object sender, EventArgs e)
        {
            ucUpdateSetting.TryConnect(ppValidate, ucProxy.ProxyData, DoValidation, FTPConnectionTestingType.AutoUpdate, null, _dbVersionType);
        }
        #endregion
    }
}
