/*
 * Runs a group of actions as one unit of work at ReadCommitted isolation. One way uses an explicit
 * transaction on a LINQ to SQL DataContext connection; the other uses an ambient TransactionScope.
 * A null or empty action list returns at once without opening anything.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Transactions;

namespace WinApp.DataAccess
{
    public static class TransactionHelper
    {
        /// <summary>
        /// Actions run in order, then SubmitChanges sends pending changes under dc.Transaction,
        /// then the commit. If anything throws, Commit is skipped and disposing the connection
        /// rolls the transaction back. The connection must be closed on entry, since Open throws on
        /// an open one.
        /// </summary>
        public static void ExecuteExplicit(DataContext dc, params Action[] actions)
        {
            if (actions == null || actions.Length == 0)
                return;

            // The using disposes dc's own connection, so it ends closed whether the work commits
            // or fails.
            using (DbConnection conn = dc.Connection)
            {
                conn.Open();

                dc.Transaction = dc.Connection.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                foreach (var action in actions)
                {
                    action();
                }
                dc.SubmitChanges();

                dc.Transaction.Commit();
            }
        }

        public static void ExecuteTransactionScope(params Action[] actions)
        {
            if (actions == null || actions.Length == 0)
                return;
            
            TransactionOptions transOptions = new TransactionOptions();
            transOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            
            // Required joins an ambient transaction if one exists, otherwise starts one;
            // connections opened inside the actions enlist in it.
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required,transOptions))
            {
                Array.ForEach(actions, action=>
                                           {
                                              action(); 
                });
                // Reached only if every action succeeds; an exception skips it, and Dispose then
                // rolls back.
                tran.Complete();
            }
        }

        public static void ExecuteTransactionScope(int timeout, params Action[] actions)
        {
            if (actions == null || actions.Length == 0)
                return;
            
            TransactionOptions transOptions = new TransactionOptions();
            // timeout is in seconds; for example, 30 gives a 30-second limit on the transaction.
            transOptions.Timeout = TimeSpan.FromSeconds(timeout);
            transOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            
            using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required,transOptions))
            {
                Array.ForEach(actions, action=>
                                           {
                                              action(); 
                });
                tran.Complete();
            }
        }
    }
}
