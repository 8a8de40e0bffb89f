// A detached copy of the Lytec database setting whose connection string is in plain text, for one sync run.
namespace MelriRel.DataAccess.Entities
{
    public partial class LytecDatabaseSetting
    {
        public LytecDatabaseSetting CopyAndDecrypt()
        {
            return new LytecDatabaseSetting
            {
                ID = ID, ConnectionString = DecryptedConnectionString,
                CreatedDate = CreatedDate, CreatedBy = CreatedBy, ModifiedDate = ModifiedDate, ModifiedBy = ModifiedBy
            };
        }
    }
}
