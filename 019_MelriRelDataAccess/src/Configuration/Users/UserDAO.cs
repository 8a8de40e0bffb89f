// Reads and writes users: ASP.NET Membership for the account, dbo.Users for the program's own data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor.Configuration
{
    public static class UserDAO
    {
        public static User GetSingle(IDataContextWrapper dc, Guid id)
        {
            // The lookup is by membership Guid, and it returns null when the account has no
            // dbo.Users row.
            return dc.Users.FirstOrDefault(x => x.UserID == id);
        }

        public static User GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string userName)
        {
            string key = ConfigDAOHelper.RemoveWhiteSpace(userName);
            // The database side only strips space characters, so a stored name "Jane Doe" compares
            // as "JaneDoe". Users without an aspnet_Users row never match, because of the inner
            // join.
            return dc.Users.Join(dc.aspnet_Users, u => u.UserID, a => a.UserId, (u, a) => new { u, a })
                .Where(x => x.a.UserName.Replace(" ", string.Empty) == key)
                .Select(x => x.u).FirstOrDefault();
        }

        public static List<AggregatedUser> GetAggregatedList()
        {
            var dc = new DataContextWrapper(false);
            // These are inner joins, so only accounts that have a membership row and a dbo.Users
            // row are listed.
            return (from a in dc.aspnet_Users
                    join m in dc.aspnet_Memberships on a.UserId equals m.UserId
                    join u in dc.Users on a.UserId equals u.UserID
                    select new AggregatedUser
                    {
                        ID = a.UserId,
                        UserID = u.ID,
                        Name = a.UserName,
                        FirstName = u.FirstName,
                        LastName = u.LastName,
                        Email = m.Email,
                        Inactive = !m.IsApproved,
                        IsLockedOut = m.IsLockedOut,
                        Comment = m.Comment,
                        CreationDate = m.CreateDate,
                        LastLoginDate = m.LastLoginDate
                    }).ToList();
        }

        public static IList<GuidName> GetUserNames(IDataContextWrapper dc, IList<Guid> ids)
        {
            return dc.aspnet_Users.Where(x => ids.Contains(x.UserId)).Select(x => new GuidName(x.UserId, x.UserName)).ToList();
        }

        // Every account with its name; an account that is not approved counts as inactive.
        public static List<InactiveGuidName> GetUserNames(IGetSequenceNumber dc)
        {
            // The query is materialized first, and InactiveGuidName is then built in memory rather
            // than translated to SQL. Names come sorted by user name.
            return (from a in dc.GetEntities<aspnet_User>()
                    join m in dc.GetEntities<aspnet_Membership>() on a.UserId equals m.UserId
                    orderby a.UserName
                    select new { a.UserId, a.UserName, m.IsApproved }).ToList()
                    .Select(x => new InactiveGuidName(x.UserId, x.UserName, !x.IsApproved)).ToList();
        }

        public static List<InactiveGuidName> GetUserNames(string connectionString)
        {
            return GetUserNames(new DataContextWrapper(new MelriRelDataContext(connectionString, false)));
        }

        // Saves the user row with its history stamp; auditID gets the audit record written, or 0.
        public static int UpdateUser(ref int auditID, IDataContextWrapper dc, User user)
        {
            // A user is treated as new while ID is 0, and that decides both the stamp and the
            // insert.
            ConfigDAOHelper.Stamp(user, user.ID == 0);
            if (user.ID == 0)
            {
                dc.InsertOnSubmit(user);
            }
            // The audit action is chosen before SubmitChanges, because after the submit ID holds
            // the generated key and is no longer 0.
            var audited = MainAuditedTable.CreateInstance(user, user.ID == 0 ? AuditAction.Insert : AuditAction.Update);
            dc.MainAuditedTable = audited;
            dc.SubmitChanges();
            // The audit id is 0 when the audited table has no records.
            auditID = GetAuditID(audited);
            return user.ID;
        }

        // Locks the account out of Membership and marks the user row.
        public static int LockUser(IDataContextWrapper dc, User user)
        {
            // If there is no membership row, only the dbo.Users row is marked. Both changes are
            // written by the one SubmitChanges.
            var membership = dc.aspnet_Memberships.FirstOrDefault(x => x.UserId == user.UserID);
            if (membership != null)
            {
                membership.IsLockedOut = true;
            }
            user.IsLocked = true;
            ConfigDAOHelper.Stamp(user, false);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(user, AuditAction.Update);
            dc.SubmitChanges();
            return user.ID;
        }

        public static MembershipUser AddAspNetUser(string userName, string password, string email, bool inactive, string comment, out int auditID)
        {
            MembershipCreateStatus status;
            // The question and answer are passed as null, and the account is approved unless it is
            // created inactive. Any status other than Success throws, before a dbo.Users row
            // exists.
            MembershipUser membershipUser = Membership.CreateUser(userName, password, email, null, null, !inactive, out status);
            if (status != MembershipCreateStatus.Success)
            {
                throw new MembershipCreateUserException(status);
            }
            // The comment is saved with a second Membership.UpdateUser call after creation.
            membershipUser.Comment = comment;
            Membership.UpdateUser(membershipUser);

            var dc = new DataContextWrapper(true);
            // The new dbo.Users row carries only the membership Guid, and UpdateUser inserts it
            // because its ID is 0.
            var user = new User { UserID = (Guid)membershipUser.ProviderUserKey };
            auditID = 0;
            UpdateUser(ref auditID, dc, user);
            return membershipUser;
        }

        public static MembershipUser UpdateAspNetUser(AggregatedUser agUser, string email, bool inactive, string comment, out int auditID)
        {
            MembershipUser membershipUser = Membership.GetUser(agUser.ID);
            membershipUser.Email = email;
            membershipUser.IsApproved = !inactive;
            membershipUser.Comment = comment;
            Membership.UpdateUser(membershipUser);

            var dc = new DataContextWrapper(true);
            auditID = 0;
            // The names are saved only when a dbo.Users row exists. Otherwise only the membership
            // data changes, and auditID stays 0.
            var user = GetSingle(dc, agUser.ID);
            if (user != null)
            {
                user.FirstName = agUser.FirstName;
                user.LastName = agUser.LastName;
                UpdateUser(ref auditID, dc, user);
            }
            return membershipUser;
        }

        // Removes the user row (audited) and then the membership account.
        public static void DeleteUser(AggregatedUser agUser, out int auditID)
        {
            // The dbo.Users row is deleted and audited first. Membership.DeleteUser with true then
            // removes the account and its related membership data.
            var dc = new DataContextWrapper(true);
            auditID = 0;
            var user = GetSingle(dc, agUser.ID);
            if (user != null)
            {
                var audited = MainAuditedTable.CreateInstance(user, AuditAction.Delete);
                dc.MainAuditedTable = audited;
                dc.DeleteOnSubmit(user);
                dc.SubmitChanges();
                auditID = GetAuditID(audited);
            }
            Membership.DeleteUser(agUser.Name, true);
        }

        // The user's own provider; for a user who is not a provider, the provider the work goes to
        // when a provider is required.
        public static int? GetForwardToProviderID(IDataContextWrapper dc, Guid userID, bool providerReq)
        {
            // Examples: ProviderID 4 gives 4. ProviderID null with ForwardToProviderID 9 gives 9
            // when providerReq is true and null when it is false. A missing user gives null.
            var user = GetSingle(dc, userID);
            if (user == null)
                return null;
            if (user.ProviderID.HasValue)
                return user.ProviderID;
            return providerReq ? user.ForwardToProviderID : null;
        }

        // An administrator sets another user's password: reset first, then change to the new one.
        public static bool ChangeOtherPassword(Guid userID, string newPassword, bool changeAtNextLogin)
        {
            MembershipUser membershipUser = Membership.GetUser(userID);
            if (membershipUser == null)
                return false;
            // The account is unlocked before the reset, so the reset and the change run on an
            // unlocked account.
            if (membershipUser.IsLockedOut)
                membershipUser.UnlockUser();
            // The generated password serves as the old password for ChangePassword, so the
            // administrator never needs the user's current one.
            string tempPassword = membershipUser.ResetPassword();
            if (!membershipUser.ChangePassword(tempPassword, newPassword))
                return false;

            var dc = new DataContextWrapper(false);
            var user = GetSingle(dc, userID);
            if (user != null)
            {
                // This flag is saved with a stamp but without an audit record.
                user.IsChangePasswordAtNextLogin = changeAtNextLogin;
                ConfigDAOHelper.Stamp(user, false);
                dc.SubmitChanges();
            }
            return true;
        }

        // The user changes an expired or reset password at login; the old one must match.
        public static bool ChangePasswordAtLogin(Guid userID, string oldPassword, string newPassword)
        {
            MembershipUser membershipUser = Membership.GetUser(userID);
            // This returns false when the account is missing or the old password is rejected, and
            // then the dbo.Users row is left unchanged.
            if (membershipUser == null || !membershipUser.ChangePassword(oldPassword, newPassword))
                return false;

            var dc = new DataContextWrapper(false);
            var user = GetSingle(dc, userID);
            if (user != null)
            {
                user.IsChangePasswordAtNextLogin = false;
                ConfigDAOHelper.Stamp(user, false);
                dc.SubmitChanges();
            }
            return true;
        }

        private static int GetAuditID(MainAuditedTable audited)
        {
            // The id is taken from the first audit record, and it is 0 when the list is null or
            // empty.
            return audited.AuditRecords?.FirstOrDefault()?.ID ?? 0;
        }
    }

    public static class UserGroupDAO
    {
        public static List<int> GetUserRoles(IDataContextWrapper dc, Guid userID)
        {
            // Distinct collapses repeated membership rows for the same group.
            return dc.UserGroupUsers.Where(x => x.UserID == userID).Select(x => x.UserGroupID).Distinct().ToList();
        }

        public static List<int> GetAdminRoles(IDataContextWrapper dc)
        {
            // Every group flagged IsAdmin is returned, and the caller can intersect this with
            // GetUserRoles.
            return dc.UserGroups.Where(x => x.IsAdmin).Select(x => x.ID).ToList();
        }
    }
}
