/*
 * Adds LINQ to SQL helpers to DataContext: a check for pending inserts, updates or deletes, and a
 * way to run an IQueryable through its generated command and map the rows to a list of any type.
 */
namespace WinApp.DataAccess.Extensions
{
    using System.Data.Common;
    using System.Data.Linq;
    using System.Linq;
using System.Collections.Generic;

    /// <summary>
    /// DataContextExtension
    /// </summary>
    public static class DataContextExtension
    {
        public static bool HasChanges(this DataContext dc)
        {
            ChangeSet changes = dc.GetChangeSet();
            if (changes.Inserts != null && changes.Inserts.Count > 0)
            {
                return true;
            }
            if (changes.Updates != null && changes.Updates.Count > 0)
            {
                    return true;
            }
            if (changes.Deletes != null && changes.Deletes.Count > 0)
            {
                return true;
            }
            return false;
        }

     /// <summary>
     /// ExecuteQuery
     /// </summary>
     /// <typeparam name="T"></typeparam>
     /// <param name="dataContext"></param>
     /// <param name="query"></param>
     /// <returns></returns>
        public static List<T> ExecuteQuery<T>(this DataContext dataContext, IQueryable query)
        {
            // GetCommand turns the query into its SQL command without running it; Translate<T>
            // then maps result columns onto T by name.
            DbCommand cmd = dataContext.GetCommand(query);
            dataContext.OpenConnection();
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                // ToList reads every row while the reader is still open, since a lazy sequence
                // would read from a disposed reader. The connection stays open after return.
                return dataContext.Translate<T>(reader).ToList();
            }
        }

        static void OpenConnection(this DataContext dataContext)
        {
            if (dataContext.Connection.State == System.Data.ConnectionState.Closed)
            {
                dataContext.Connection.Open();
            }
        }
    }
}
