/*
 * Walks a server-side session of queued items in numbered pages and hands each item to a subclass.
 * Send creates the session, then asks GetBatch for page 1, 2, 3 and so on, sharing each page's
 * data context with HandleBatch. It stops at the first empty page, and DeleteSession runs in a
 * finally block whatever happens.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using DataAccess;
    using DataAccess.Entities;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using WinApp;
    using WinApp.UICommon;

    public abstract class BatchTemplate<TSession>
    {
        #region Methods

        protected abstract Guid CreateSession(string connectionString);

        protected abstract void DeleteSession(string connectionString, Guid sessionID);

        protected abstract void HandleBatch(IDataContextWrapper dc, string connectionString, TSession session);

        protected abstract IList<TSession> GetBatch(IDataContextWrapper dc, Guid sessionID, int batchIndex);

        public void Send(string connectionString)
        {
            int batchIndex = 1;
            var sessionID = Guid.Empty;
            try
            {
                sessionID = CreateSession(connectionString);
                while (true)
                {
                    // Each page gets a fresh context, which is disposed before the pause and the
                    // next GetBatch call.
                    using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, false))
                    {
                        var sessions = GetBatch(dc, sessionID, batchIndex);
                        if (sessions.Count == 0)
                            break;

                        batchIndex++;
                        foreach (var session in sessions)
                            HandleBatch(dc, connectionString, session);
                    }

                    // Pauses between 100 and 499 ms, because Random.Next excludes its upper bound.
                    Thread.Sleep(new Random().Next(100, 500));
                }
            }
            finally
            {
                // Runs even if CreateSession threw, in which case sessionID still holds
                // Guid.Empty.
                DeleteSession(connectionString, sessionID);
            }
        }

        #endregion Methods
    }
}
