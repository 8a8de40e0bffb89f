/*
 * Declares one asynchronous call that returns an access token string from a data context wrapper
 * and configuration.
 */
namespace MelriRel.BussinessManager.CyreVel
{
    using System.Threading.Tasks;

    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Entities;

    public interface IOAuthAccessor
    {
        #region Public Methods and Operators

        Task<string> GetAccessToken(IDataContextWrapper dc, CyreVelConfiguration config);

        #endregion
    }
}
