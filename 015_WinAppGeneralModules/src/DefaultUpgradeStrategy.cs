/*
 * Asks the user, through a confirm dialog shown on the owner form's thread, whether to upgrade,
 * turning Yes into Upgrade and any other answer into SkipUpgrade. The three cases differ only in
 * the prompt text: the embedded-script and manual cases share one message, and the case where
 * database scripts are not embedded in the package uses a message about a new database version.
 */
using System.Windows.Forms;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.GeneralModules
{
    public class DefaultUpgradeStrategy: IUpgradeStrategy
    {
        public UpgradeType GetUpgradeTypeWhenDBScriptEmbeddedInMsp(Form owner)
        {
            var result = L.Get<IMessagerWrapper>().ShowConfirmCrossThread(owner, StringResources.THERE_IS_A_NEW_VERSION, "Update");
            if (result == DialogResult.Yes)
            {
                return UpgradeType.Upgrade;
            }
            return UpgradeType.SkipUpgrade;
        }

        public UpgradeType GetUpgradeTypeWhenDBScriptNotEmbeddedInMsp(Form owner)
        {
            var result = L.Get<IMessagerWrapper>().ShowConfirmCrossThread(owner, StringResources.THERE_IS_A_NEW_VERSION_WITH_NewDBVersion, "Update");
            if (result == DialogResult.Yes)
            {
                return UpgradeType.Upgrade;
            }
            return UpgradeType.SkipUpgrade;

        }

        public UpgradeType GetUpgradeTypeWhenUpdateManually(Form owner)
        {
            var result = L.Get<IMessagerWrapper>().ShowConfirmCrossThread(owner, StringResources.THERE_IS_A_NEW_VERSION, "Update");
            if (result == DialogResult.Yes)
            {
                return UpgradeType.Upgrade;
            }
            return UpgradeType.SkipUpgrade;
        }
    }
}
