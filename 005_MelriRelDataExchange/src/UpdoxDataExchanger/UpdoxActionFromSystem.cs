/*
 * Supplies the base action class with the connection details it asks for, all read from the
 * database at construction. The default setting record gives the URL, application ID and password,
 * the practice gives the account ID, and the user record gives the user ID. Construction fails
 * with BlankUpdoxSettingException when the setting or the practice account is missing.
 */
using RestSharp;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Tools;
using MelriRel.DataAccess.Entities;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using WinApp;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    /// <summary>
    /// The Updox action.
    /// </summary>
    public class UpdoxActionFromSystem : UpdoxActionBase
    {
        readonly UpdoxSetting _setting;
        readonly Practice _practice;
        readonly User _user;

        public UpdoxActionFromSystem(IDataContextWrapper dc)
            : base(dc)
        {
            // With no data context the constructor returns early and every field stays null, so
            // the overrides below need a non-null context at construction.
            if (_dc == null)
                return;

            _setting = UpdoxSettingDAO.GetDefault(_dc);
            if (_setting == null) 
                throw new BlankUpdoxSettingException("Updox Setting cannot be left blank.");

            _practice = PracticeMgr.GetSingle(_dc);

            if (string.IsNullOrEmpty(_practice.UpdoxAccountID))
                throw new BlankUpdoxSettingException("Practice account cannot be left blank.");

            // The user record is the one matched by App.UserGID, and GetCurrentUserID reads its
            // UpdoxUserID.
            _user = UserMgr.GetSingle(_dc, App.UserGID);
        }

        /// <summary>
        /// Check whether it is a valid updox setting.
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public static bool IsValidUpdox(IDataContextWrapper dc)
        {
 	        // Returns false instead of throwing: first when the helper reports no setting, then
 	        // when the practice account ID is empty.
 	        if (!new BelneTorUpdoxExchangeHelper().IsSettingSetup)
                return false;

        	var practice = PracticeMgr.GetSingle(dc);
            if (string.IsNullOrEmpty(practice.UpdoxAccountID))
                return false;

            return true;
        }

        protected sealed override string GetAccountID()
        {
            return _practice.UpdoxAccountID;
        }

        protected sealed override string GetCurrentUserID()
        {
            return _user.UpdoxUserID;
        }

        protected override string GetUpdoxApplicationID()
        {
            return _setting.ApplicationID;
        }

        protected override string GetUpdoxApplicationPassword()
        {
            return _setting.ApplicationPassword;
        }

        protected override string GetUpdoxURL()
        {
            return _setting.UpdoxUrl;
        }
    }
}
