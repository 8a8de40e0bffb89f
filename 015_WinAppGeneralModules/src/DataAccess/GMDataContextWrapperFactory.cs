/*
 * Hands out data context wrappers, each around a new GMDataContext built from a connection string,
 * the parameterless constructor, or an audit flag.
 */
namespace WinApp.GeneralModules.DataAccess
{
    public class GMDataContextWrapperFactory : IGMDataContextWrapperFactory
    {
        public IGMDataContextWrapper Create(string connectionString)
        {
            return new GMDataContextWrapper(new GMDataContext(connectionString));
        }

        public IGMDataContextWrapper Create()
        {
            return new GMDataContextWrapper(new GMDataContext());
        }

        public IGMDataContextWrapper Create(bool isAudit)
        {
            return new GMDataContextWrapper(new GMDataContext(isAudit));
        }
    }
}
