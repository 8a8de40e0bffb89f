// Creates DataContextWrappers over the configured or a given practice database.
namespace MelriRel.DataAccess
{
    public class DataContextWrapperFactory : IDataContextWrapperFactory
    {
        public IDataContextWrapper Create()
        {
            return new DataContextWrapper();
        }

        /// <summary>
        /// Uses the configured connection, with auditing as asked.
        /// </summary>
        public IDataContextWrapper Create(bool isAudit)
        {
            return new DataContextWrapper(isAudit);
        }

        /// <summary>
        /// Builds the context itself so the wrapper can target a database other than the configured
        /// one; isAudit defaults to false, matching Create().
        /// </summary>
        public IDataContextWrapper Create(string connectionString, bool isAudit = false)
        {
            return new DataContextWrapper(new MelriRelDataContext(connectionString, isAudit));
        }
    }
}
