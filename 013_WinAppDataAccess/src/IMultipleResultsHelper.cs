using System.Linq;


using System.Data.Linq;namespace WinApp.DataAccess.Interfaces
{
    /// <summary>
    /// IMultipleResultsHelper interface: to get more query result quickly
    /// if result is large,connection problem will happen.
    /// </summary>
    public interface IMultipleResultsHelper
    {
        IMultipleResults GetMultipleResults(IWinAppDataContextWrapper dc, params IQueryable[] queries);
    }
}
