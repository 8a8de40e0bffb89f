// The membership account joined with the program's user row, and the wrapper over ASP.NET Membership.
using System;
using System.Web.Security;

namespace MelriRel.DataAccess.BizEntities
{
    /// <summary>
    /// One row of the user list, built by UserDAO.GetAggregatedList by joining aspnet_Users,
    /// aspnet_Membership and dbo.Users.
    /// </summary>
    public class AggregatedUser
    {
        // aspnet_Users.UserId.
        public Guid ID { get; set; }

        // dbo.Users.ID.
        public int UserID { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Inactive is the inverse of aspnet_Membership.IsApproved.
        /// </summary>
        public bool Inactive { get; set; }

        public bool IsLockedOut { get; set; }

        public string Comment { get; set; }

        public DateTime CreationDate { get; set; }

        public DateTime LastLoginDate { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    /// <summary>
    /// Code that takes this interface can be given another implementation in place of the static
    /// Membership API.
    /// </summary>
    public interface IMembershipWrapper
    {
        MembershipUserCollection GetAllUsers();

        MembershipUser GetUser(Guid userID);

        bool ChangePassword(MembershipUser user, string oldPassword, string newPassword);
    }

    public class MembershipWrapper : IMembershipWrapper
    {
        public MembershipUserCollection GetAllUsers()
        {
            return Membership.GetAllUsers();
        }

        public MembershipUser GetUser(Guid userID)
        {
            return Membership.GetUser(userID);
        }

        public bool ChangePassword(MembershipUser user, string oldPassword, string newPassword)
        {
            // MembershipUser.ChangePassword returns false when the old password is rejected.
            return user.ChangePassword(oldPassword, newPassword);
        }
    }
}
