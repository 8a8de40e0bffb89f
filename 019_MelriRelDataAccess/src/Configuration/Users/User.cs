// Tables of the users: the ASP.NET membership tables, dbo.Users (the program's own user row) and user groups.
using System;
using System.Data.Linq.Mapping;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Users")]
    public partial class User : IIDEntity
    {
        /// <summary>
        /// ID is the int key of dbo.Users. UserID below is the Guid that links to aspnet_Users, and
        /// lookups in UserDAO use the Guid.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        // aspnet_Users.UserId of the account.
        [Column]
        public Guid UserID { get; set; }

        [Column]
        public string FirstName { get; set; }

        [Column]
        public string LastName { get; set; }

        // The provider the user is.
        [Column]
        public int? ProviderID { get; set; }

        // The provider a non-provider user's work is forwarded to.
        [Column]
        public int? ForwardToProviderID { get; set; }

        /// <summary>
        /// LockUser sets this flag together with aspnet_Membership.IsLockedOut.
        /// </summary>
        [Column]
        public bool IsLocked { get; set; }

        /// <summary>
        /// ChangeOtherPassword sets this flag from its argument, and ChangePasswordAtLogin clears
        /// it after a successful change.
        /// </summary>
        [Column]
        public bool IsChangePasswordAtNextLogin { get; set; }

        /// <summary>
        /// The created and modified columns are set through ConfigDAOHelper.Stamp in UserDAO.
        /// </summary>
        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }

    [Table(Name = "dbo.aspnet_Users")]
    public partial class aspnet_User
    {
        [Column]
        public Guid ApplicationId { get; set; }

        /// <summary>
        /// This Guid is the key shared with aspnet_Membership.UserId and with Users.UserID, and the
        /// joins in UserDAO use it.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public Guid UserId { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public string LoweredUserName { get; set; }

        [Column]
        public DateTime LastActivityDate { get; set; }
    }

    [Table(Name = "dbo.aspnet_Membership")]
    public partial class aspnet_Membership
    {
        [Column(IsPrimaryKey = true)]
        public Guid UserId { get; set; }

        [Column]
        public string Email { get; set; }

        /// <summary>
        /// UserDAO reads IsApproved false as an inactive account.
        /// </summary>
        [Column]
        public bool IsApproved { get; set; }

        [Column]
        public bool IsLockedOut { get; set; }

        [Column]
        public DateTime CreateDate { get; set; }

        [Column]
        public DateTime LastLoginDate { get; set; }

        [Column]
        public string Comment { get; set; }
    }

    [Table(Name = "dbo.UserGroup")]
    public partial class UserGroup : IIDNameEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        // Members of an administrator group may do everything.
        [Column]
        public bool IsAdmin { get; set; }
    }

    [Table(Name = "dbo.UserGroupUser")]
    public partial class UserGroupUser
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int UserGroupID { get; set; }

        /// <summary>
        /// Group membership stores the membership Guid, not dbo.Users.ID.
        /// </summary>
        [Column]
        public Guid UserID { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<User> Users { get; }
        IQueryable<aspnet_User> aspnet_Users { get; }
        IQueryable<aspnet_Membership> aspnet_Memberships { get; }
        IQueryable<UserGroup> UserGroups { get; }
        IQueryable<UserGroupUser> UserGroupUsers { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each property builds a fresh query through GetEntities.
        /// </summary>
        public IQueryable<User> Users => GetEntities<User>();
        public IQueryable<aspnet_User> aspnet_Users => GetEntities<aspnet_User>();
        public IQueryable<aspnet_Membership> aspnet_Memberships => GetEntities<aspnet_Membership>();
        public IQueryable<UserGroup> UserGroups => GetEntities<UserGroup>();
        public IQueryable<UserGroupUser> UserGroupUsers => GetEntities<UserGroupUser>();
    }
}
