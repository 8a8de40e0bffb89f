// Reads the CyreVel account settings and user links, and tells whether the current user can use CyreVel.
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Configuration
{
    public class CyreVelMgr : ICyreVelMgr
    {
        public static CyreVelConfiguration GetConfiguration(IDataContextWrapper dc)
        {
            return dc.GetEntities<CyreVelConfiguration>().OrderBy(x => x.ID).FirstOrDefault();
        }

        public static CyreVelUser GetUser(IDataContextWrapper dc, Guid userID)
        {
            return dc.GetEntities<CyreVelUser>().FirstOrDefault(x => x.UserID == userID);
        }

        // The account needs its URL, account id, client id and secret; the signed-in user needs a CyreVel user name.
        public bool IsUserWellSetup(out string errorText)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(false);
            var config = GetConfiguration(dc);
            if (config == null || !config.IsEnabled)
            {
                errorText = "CyreVel is not configured.";
                return false;
            }
            if (StringHelper.IsBlank(config.BaseUrl) || StringHelper.IsBlank(config.ClearAccountID)
                || StringHelper.IsBlank(config.ClearClientID) || StringHelper.IsBlank(config.ClearClientSecret))
            {
                errorText = "The CyreVel URL, AccountId, ClientId and Secret must all be set.";
                return false;
            }
            var user = GetUser(dc, App.UserGID);
            if (user == null || StringHelper.IsBlank(user.UserName))
            {
                errorText = "The current user has no CyreVel UserID.";
                return false;
            }
            errorText = string.Empty;
            return true;
        }
    }
}
