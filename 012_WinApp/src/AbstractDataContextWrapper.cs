/*
 * Wraps a LINQ to SQL WinAppDataContext in an abstract base class. It passes change tracking,
 * submits, table access and the sequence-number stored procedure straight through to the held
 * context. The raw ADO.NET helpers run on the context's own connection, opening it when needed, so
 * they share its connection state with the LINQ queries. Disposal releases the context right away,
 * or waits until an ambient transaction has completed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using WinApp.Entities;

namespace WinApp
{
    /// <summary>
    /// Derived classes pass the context in through the protected constructor, and every member
    /// reads _dc, which Dispose sets to null.
    /// </summary>
    public abstract class AbstractDataContextWrapper : IWinAppDataContextWrapper, IGetSequenceNumber, IDisposable
    {
        protected WinAppDataContext _dc;
        protected AbstractDataContextWrapper(WinAppDataContext dc)
        {
            _dc = dc;
        }
        /// <summary>
        /// Set once disposal has run, so repeated Dispose calls do nothing.
        /// </summary>
        private bool _disposed;

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Inside a TransactionScope the connection is closed once the transaction ends (Mono's SqlClient
                    // cannot commit a transaction whose connection was closed before).
                    var ambient = System.Transactions.Transaction.Current;
                    // The lambda captures this local copy because _dc is cleared below, before the
                    // transaction completes.
                    var dc = _dc;
                    // With no ambient transaction the context is disposed at once; the
                    // null-conditional call skips disposal when no context is held.
                    if (ambient != null && dc != null)
                        ambient.TransactionCompleted += (s, e) => dc.Dispose();
                    else
                        _dc?.Dispose();
                    _dc = null;
                }
                // Also set when disposing is false, so no later call runs the disposal steps.
                _disposed = true;
            }
        }

        public void Refresh(RefreshMode refreshMode, object entity)
        {
            _dc.Refresh(refreshMode, entity);
        }

        public string ConnectionString => _dc.Connection.ConnectionString;

        public void DeleteAllOnSubmit<TEntity>(IQueryable<TEntity> entities) where TEntity : class
        {
            _dc.GetTable<TEntity>().DeleteAllOnSubmit<TEntity>(entities);
        }

        public void SubmitChanges()
        {
            _dc.SubmitChanges();
        }

        public void SubmitChanges(ConflictMode conflictMode)
        {
            _dc.SubmitChanges(conflictMode);
        }

        public void DeleteOnSubmit<TEntity>(TEntity entity) where TEntity : class
        {
            _dc.GetTable<TEntity>().DeleteOnSubmit(entity);
        }

        public ChangeConflictCollection ChangeConflicts => _dc.ChangeConflicts;

        public DbConnection Connection => _dc.Connection;

        public ChangeSet GetChangeSet()
        {
            return _dc.GetChangeSet();
        }

        public void InsertOnSubmit<TEntity>(TEntity entity) where TEntity : class
        {
            _dc.GetTable<TEntity>().InsertOnSubmit(entity);
        }

        public ISingleResult<spGetSequenceNumberResult> spGetSequenceNumber(string type, int? step)
        {
            return _dc.spGetSequenceNumber(type, step);
        }

        public IQueryable<TEntity> GetEntities<TEntity>() where TEntity : class
        {
            return _dc.GetTable<TEntity>().AsQueryable<TEntity>();
        }

        public virtual TEntity GetOriginalEntityState<TEntity>(TEntity entity) where TEntity : class
        {
            return _dc.GetTable<TEntity>().GetOriginalEntityState(entity);
        }

        public int ExecuteCommand(string sql, params object[] parameters)
        {
            return _dc.ExecuteCommand(sql, parameters);
        }

        /// <summary>
        /// The connection is opened only if it is not already open, and it stays open afterwards;
        /// the result is the affected-row count reported by SqlCommand.ExecuteNonQuery.
        /// </summary>
        public int ExecuteNonQuery(string sql, SqlParameter[] parameters)
        {
            if (_dc.Connection.State != ConnectionState.Open)
            {
                _dc.Connection.Open();
            }

            // The cast needs the context's connection to be a SqlConnection; any other
            // DbConnection type makes it throw InvalidCastException.
            SqlCommand cmd = new SqlCommand(sql, (SqlConnection)_dc.Connection);

            // The array is enumerated directly, so callers pass an empty array rather than null
            // when there are no parameters.
            foreach (SqlParameter t in parameters)
            {
                cmd.Parameters.Add(t);
            }

            return cmd.ExecuteNonQuery();
        }

        public DbCommand GetCommand(IQueryable query)
        {
            return _dc.GetCommand(query);
        }

        public IMultipleResults Translate(DbDataReader dr)
        {
            return _dc.Translate(dr);
        }

        /// <summary>
        /// The returned reader uses the context's shared connection, and the caller is responsible
        /// for closing it.
        /// </summary>
        public DbDataReader ExecuteReader(string sql)
        {
            if (_dc.Connection.State != ConnectionState.Open)
            {
                _dc.Connection.Open();
            }

            SqlCommand cmd = new SqlCommand(sql)
            {
                Connection = (SqlConnection)_dc.Connection
            };

            return cmd.ExecuteReader();
        }

        public DbDataReader ExecuteReader(string sql, params SqlParameter[] @params)
        {
            if (_dc.Connection.State != ConnectionState.Open)
            {
                _dc.Connection.Open();
            }


            SqlCommand cmd = new SqlCommand(sql)
            {
                Connection = (SqlConnection)_dc.Connection
            };

            // A null or empty parameter array runs the SQL text with no parameters, unlike
            // ExecuteNonQuery, which enumerates its array without a check.
            if (@params != null && @params.Length > 0)
            {
                foreach (SqlParameter item in @params)
                {
                    cmd.Parameters.Add(item);
                }
            }

            return cmd.ExecuteReader();
        }
    }
}
