/*
 * Entity Framework context for the shared database, with License and UpdateSetting sets. Each
 * instance gets its connection string from GetConnectionString, which reparses the practice list
 * connection and swaps in the shared database name, so the context follows whatever server and
 * credentials that connection carries.
 */
namespace WinApp.DataAccess.ShareEntities
{
    using System.Data.Entity;
    using System.Data.Entity.SqlServer;
    using Connection;
using UICommon;
using WinApp.DataAccess;


    /// <summary>
    /// Share Entities DbContext
    /// </summary>
    public class ShareDbContext : DbContext
    {
        /// <summary>
        /// Reading SqlProviderServices.Instance makes this assembly use the SQL Server provider
        /// type directly and loads it before any context is created.
        /// </summary>
        static ShareDbContext()
        {
            var instance = SqlProviderServices.Instance;
        }

        public ShareDbContext()
            : base(GetConnectionString())
        {
            Database.SetInitializer(new EmptyMigrateDatabase());
        }

        public virtual DbSet<License> Licenses { get; set; }

        public virtual DbSet<UpdateSetting> UpdateSettings { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // CreatedBy and ModifiedBy map to non-Unicode columns; the other strings keep the
            // Unicode default.
            modelBuilder.Entity<License>().Property(e => e.CreatedBy).IsUnicode(false);

            modelBuilder.Entity<License>().Property(e => e.ModifiedBy).IsUnicode(false);
        }

        public const string BelneTorShare = "BelneTorShare";

        /// <summary>
        /// Builds a connection string from the practice list connection, with the catalog set to
        /// BelneTorShare.
        /// </summary>
        internal static string GetConnectionString()
        {
            IDbConnectionExtFactory dbConnectionExtFactory = L.Get<IDbConnectionExtFactory>();
            IDbConnectionExt dbConnectionExt = dbConnectionExtFactory.CreateDbConnectionExt(PracticeDBHelper.GetPracticeListConnectionString());
            dbConnectionExt.DatabaseName = BelneTorShare;
            return dbConnectionExt.DbConnectionString;
        }
    }
}
