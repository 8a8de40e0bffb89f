/*
 * Reads and writes per-user preferences. A direct query fetches a user's default dashboard and
 * open-at-login flag. Add, Update and GetSingle forward to UserUserPreferenceDAO, and the note and
 * lab signature password setting is looked up for WinApp.App.UserGID.
 */
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.BizEntities;


namespace MelriRel.BussinessManager.Configuration
{
    public static class UserPreferenceMgr
    {
        public static OpenAtLogin_DashboardID GetDefaultDashboard(IDataContextWrapper dc, Guid userID)
        {
            // Projects only the dashboard ID and the open-at-login flag. Returns null when the
            // user has no preference row, and takes the first row if there are several.
            return dc.UserPreferences.Where(entity => entity.UserID == userID).Select(x => new OpenAtLogin_DashboardID()
            {
                DashboardID = x.DashboardID,
                OpenAtLogin = x.IsOpenDashboardAtLogin
            }).FirstOrDefault();
        }

        public static UserPreference GetSingle(IDataContextWrapper dc, Guid id)
        {
            return UserUserPreferenceDAO.GetSingle(dc, id);
        }

        public static int Add(DataContextWrapper dc, UserPreference entity)
        {
            return UserUserPreferenceDAO.Add(dc, entity);
        }

        public static int Update(DataContextWrapper dc, UserPreference entity)
        {
            return UserUserPreferenceDAO.Update(dc, entity);
        }

        public static SignaturePwdSetting GetNoteLabSignatureSetting(IDataContextWrapper dc, WinApp.CheckAccessHelper.Operation op)
        {
            // Uses WinApp.App.UserGID instead of a user parameter, so the setting is always for
            // that user and the given operation.
            return UserUserPreferenceDAO.GetNoteLabSignaturePasswordSetting(dc, WinApp.App.UserGID, op);
        }
    }
}
