namespace WinApp.DataAccess.ShareEntities
{
    using System.Data.Entity.Migrations;

    /// <summary>
    /// MigrationsConfiguration
    /// </summary>
    public class MigrationsConfiguration : DbMigrationsConfiguration<ShareDbContext>
    {
    }
}
