/*
 * Defines initializer strategies for ShareDbContext. The first does nothing. The second applies
 * pending Code First migrations from MigrationsConfiguration. The third runs the migrator and then
 * the CreateDatabaseIfNotExists logic, with an empty Seed.
 */
using Ninject;
using WinApp.DataHelpers;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.Data.SqlClient;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace WinApp.DataAccess.ShareEntities
{
    /// <summary>
    /// Leaves the database as it is: no creation, no migration and no model check.
    /// </summary>
    public class EmptyMigrateDatabase : IDatabaseInitializer<ShareDbContext>
    {
        public void InitializeDatabase(ShareDbContext context)
        {
        }
    }

    public class MigrateDatabaseToLatestVersion : MigrateDatabaseToLatestVersion<ShareDbContext, MigrationsConfiguration>
    {
        public MigrateDatabaseToLatestVersion() : base()
        {
        }
    }

    /// <summary>
    /// The interface method is implemented explicitly, so calls made through
    /// IDatabaseInitializer&lt;ShareDbContext&gt; take the migrate-then-create path below.
    /// </summary>
    class CreateAndMigrateDatabaseInitializer : CreateDatabaseIfNotExists<ShareDbContext>, IDatabaseInitializer<ShareDbContext>
    {
        private readonly DbMigrationsConfiguration _configuration;
        public CreateAndMigrateDatabaseInitializer()
        {
            _configuration = new MigrationsConfiguration();
        }
        /// <summary>
        /// DbConnectionInfo given one string treats it as the name of a connection string in the
        /// application config.
        /// </summary>
        public CreateAndMigrateDatabaseInitializer(string connection)
        {
            _configuration = new MigrationsConfiguration
                                 {
                                     TargetDatabase = new DbConnectionInfo(connection)
                                 };
        }

        void IDatabaseInitializer<ShareDbContext>.InitializeDatabase(ShareDbContext context)
        {
            // Update applies every pending migration and creates the database if it is missing, so
            // the base initializer runs against an existing database.
            new DbMigrator(_configuration).Update();
            // Call the base method for the existing Seed() method.
            base.InitializeDatabase(context);
        }

        /// <summary>
        /// Empty, so no seed data is inserted.
        /// </summary>
        protected override void Seed(ShareDbContext context)
        {
        }
    }
}
