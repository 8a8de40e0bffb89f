/*
 * Business-layer access to users, joining the application's own User records with ASP.NET
 * membership accounts. Most members forward to UserDAO. GetUsers joins the membership tables to
 * Users directly, and GetOnlineUserNames reads all membership users through IMembershipWrapper.
 * Methods that change accounts hand an audit ID back to the caller through ref or out parameters.
 * ChangePasswordAtLogin is the only instance member; every other member is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.BizEntities;
using System.Web.Security;

namespace MelriRel.BussinessManager.Configuration
{
	public class UserMgr : IUserMgr
	{
		public const string INVALID_USERNAME = "Invalid User Name or the account may be inactive.";
		public const string YOUR_ACCOUNT_HAS_BEEN_LOCKED = "Your account has been locked out because of too many invalid login attempts. Please contact the administrator to have account unlocked.";


		public static User GetSingle(IDataContextWrapper dc, Guid id)
		{
			return UserDAO.GetSingle(dc, id);
		}

		public static List<global::MelriRel.DataAccess.BizEntities.AggregatedUser> GetAggregatedList()
		{
			return UserDAO.GetAggregatedList();
		}

		public static IList<WinApp.Objects.GuidName> GetUserNames(IDataContextWrapper dc, IList<Guid> ids)
		{
			return UserDAO.GetUserNames(dc, ids);
		}

		public static List<WinApp.Objects.IDName> GetUsers(IDataContextWrapper dc)
		{
			// Inner-joins aspnet_Users to aspnet_Memberships, then to Users, on the shared UserId
			// GUID, so a user missing from any of the three tables is left out. Each result pairs
			// the User entity's ID with the membership user name, and ToList runs the query at
			// once.
			return dc.aspnet_Users
				.Join(dc.aspnet_Memberships,
				u => u.UserId,
				m => m.UserId,
				(u, m) => new { u, m })
				.Join(dc.Users,
				uAndm => uAndm.u.UserId, // aspnet_user.UserId
				lu => lu.UserID, // User.UserId
				(uAndm, lu) => new WinApp.Objects.IDName(lu.ID, uAndm.u.UserName))
				.ToList();
		}

		/// <summary>
		/// Two overloads return the same InactiveGuidName list: one reads through a sequence-number
		/// source, the other through a raw connection string.
		/// </summary>
		public static List<WinApp.Objects.InactiveGuidName> GetUserNames(WinApp.IGetSequenceNumber dc)
		{
			return UserDAO.GetUserNames(dc);
		}

		public static List<WinApp.Objects.InactiveGuidName> GetUserNames(string connectionString)
		{
            return UserDAO.GetUserNames(connectionString);
		}

		/// <summary>
		/// auditID is passed by ref, so UserDAO can both read it and replace it while the int
		/// return value goes back separately.
		/// </summary>
		public static int UpdateUser(ref int auditID, IDataContextWrapper dc, User user)
		{
            return UserDAO.UpdateUser(ref auditID, dc, user);
		}

		public static int LockUser(IDataContextWrapper dc, User user)
		{
			return UserDAO.LockUser(dc, user);
		}

		/// <summary>
		/// Returns the created MembershipUser, and the audit ID comes back through the out
		/// parameter.
		/// </summary>
		public static MembershipUser AddAspNetUser(string userName, string password,
			string email, bool inactive, string comment, out int auditID)
		{
			return UserDAO.AddAspNetUser(userName, password, email, inactive, comment, out auditID);
		}

		public static MembershipUser UpdateAspNetUser(global::MelriRel.DataAccess.BizEntities.AggregatedUser agUser, string email,
			bool inactive, string comment, out int auditID)
		{
			return UserDAO.UpdateAspNetUser(agUser, email, inactive, comment, out auditID);
		}

		public static void DeleteUser(global::MelriRel.DataAccess.BizEntities.AggregatedUser agUser, out int auditID)
		{
			UserDAO.DeleteUser(agUser, out auditID);
		}

		public static int? GetForwardToProviderID(IDataContextWrapper dc, Guid userID, bool providerReq)
		{
			return UserDAO.GetForwardToProviderID(dc, userID, providerReq);
		}

		/// <summary>
		/// Needs no old password, unlike ChangePasswordAtLogin, which must be given the user's
		/// current one.
		/// </summary>
		public static bool ChangeOtherPassword(Guid userID, string newPassword, bool changeAtNextLogin)
		{
			return UserDAO.ChangeOtherPassword(userID, newPassword, changeAtNextLogin);
		}

		public bool ChangePasswordAtLogin(Guid userID, string oldPassword, string newPassword)
		{
			return UserDAO.ChangePasswordAtLogin(userID, oldPassword, newPassword);
		}

		public static User GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string userName)
		{
			return UserDAO.GetSingleByWhiteSpaceInsensitiveName(dc, userName);
		}

		/// <summary>
		/// Simple function to get a list of currently online user names
		/// using the context of this application.
		/// </summary>
		/// <returns>Online user names.</returns>
		public static List<string> GetOnlineUserNames(string excludedUserName)
		{
			var result = new List<String>();
			// Loads every membership user, so the cost grows with the total number of accounts,
			// not just those online.
			MembershipUserCollection users = WinApp.UICommon.L.Get<IMembershipWrapper>().GetAllUsers();
			foreach (MembershipUser user in users)
			{
				// The name comparison ignores case, so excluding "Admin" also drops "admin". A
				// null excludedUserName excludes no user that has a name.
				if (user.IsOnline && !string.Equals(user.UserName, excludedUserName, StringComparison.OrdinalIgnoreCase))
				{
                    result.Add(user.UserName);
                }
			}

            return result;
		}
	}
}
