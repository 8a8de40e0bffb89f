// Reads and writes shared by the DAOs of patient records, clinical guides and reference dictionaries.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor
{
    /// <summary>
    /// Generic reads by a named column, and writes that set dc.MainAuditedTable to the entity and
    /// its AuditAction before saving. The ...WithoutSubmit variants leave SubmitChanges to the
    /// caller, so several changes can go out in one submit.
    /// </summary>
    public static class DAOHelper
    {
        /// <summary>
        /// Maps "connection string|type name|space-free value" to the ID that was found. It is
        /// shared by every thread and every database in the process, and an entry is removed only
        /// when its ID no longer reads a row.
        /// </summary>
        private static readonly ConcurrentDictionary<string, int> NameCache = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Returns null when no row has the ID, as FirstOrDefault does.
        /// </summary>
        public static T GetSingle<T>(IGetSequenceNumber dc, int id) where T : class, IIDEntity
        {
            // LINQ to SQL maps no interface member (x.ID of IIDEntity): the predicate names the entity's own ID.
            return GetSingleBy<T>(dc, nameof(IIDEntity.ID), id);
        }

        // The row whose column equals the value (x => x.Column == value).
        public static T GetSingleBy<T>(IGetSequenceNumber dc, string column, object value) where T : class
        {
            ParameterExpression x = Expression.Parameter(typeof(T), "x");
            // Expression.Property throws when T has no property with that column name.
            MemberExpression member = Expression.Property(x, column);
            // Expression.Constant throws when the value does not fit the property's type, for
            // example a boxed long for an int column. The finished tree is translated to SQL
            // rather than run in memory.
            Expression body = Expression.Equal(member, Expression.Constant(value, member.Type));
            return dc.GetEntities<T>().FirstOrDefault(Expression.Lambda<Func<T, bool>>(body, x));
        }

        // The row whose column equals the value once spaces are taken out of both; a blank value finds nothing.
        public static T GetSingleByWhiteSpaceInsensitive<T>(IGetSequenceNumber dc, string column, string value) where T : class
        {
            // Only spaces are removed from the value, and then the ends are trimmed, so " Blood
            // Count " becomes "BloodCount".
            string compareText = RemoveWhiteSpace(value);
            // A blank or all-space value returns null rather than matching rows whose column is
            // empty or only spaces.
            if (compareText.Length == 0)
            {
                return null;
            }
            ParameterExpression x = Expression.Parameter(typeof(T), "x");
            MemberExpression member = Expression.Property(x, column);
            // string.Replace inside the tree becomes SQL REPLACE on the column, so stored rows are
            // compared with their spaces gone: "Blood Count" in the table matches the value
            // "BloodCount".
            Expression replaced = Expression.Call(member, typeof(string).GetMethod("Replace", new[] { typeof(string), typeof(string) }),
                Expression.Constant(" "), Expression.Constant(string.Empty));
            // Rows whose column is null are excluded before the comparison.
            Expression body = Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, typeof(string))),
                Expression.Equal(replaced, Expression.Constant(compareText)));
            return dc.GetEntities<T>().FirstOrDefault(Expression.Lambda<Func<T, bool>>(body, x));
        }

        // As above, remembering the found ID per database so repeated look-ups of one name read by key.
        public static T GetCachedSingleByWhiteSpaceInsensitive<T>(IDataContextWrapper dc, string column, string value) where T : class, IIDEntity
        {
            // The key includes the connection string, so two databases never share an entry. The
            // value is normalised, so "Blood Count" and "BloodCount" share one key.
            string key = dc.ConnectionString + "|" + typeof(T).Name + "|" + RemoveWhiteSpace(value);
            int id;
            // On a hit, the row is read by primary key instead of scanning the table with REPLACE.
            if (NameCache.TryGetValue(key, out id))
            {
                T cached = GetSingle<T>(dc, id);
                if (cached != null)
                {
                    return cached;
                }
                // The cached row no longer exists, so the stale entry is dropped and the search
                // below runs.
                NameCache.TryRemove(key, out id);
            }
            T entity = GetSingleByWhiteSpaceInsensitive<T>(dc, column, value);
            if (entity != null)
            {
                // Only found rows are cached. A miss is searched again on the next call, so a row
                // added later is still found.
                NameCache[key] = entity.ID;
            }
            return entity;
        }

        public static string RemoveWhiteSpace(string value)
        {
            // Null becomes empty. After the spaces are removed, Trim strips other whitespace, such
            // as tabs, only at the ends.
            return (value ?? string.Empty).Replace(" ", string.Empty).Trim();
        }

        // A detached copy of the row's columns, without its key and code, to be saved as a new row.
        public static T GetCopy<T>(T source) where T : class, new()
        {
            // A null source gives a null result, so GetSingleForCopy passes a missing row straight
            // through.
            if (source == null)
            {
                return null;
            }
            T copy = new T();
            EntityMapper.Copy(source, copy);
            // Code is cleared only when T has a writable string property named Code. Other types
            // keep every value that EntityMapper.Copy gave them.
            PropertyInfo code = typeof(T).GetProperty("Code");
            if (code != null && code.CanWrite && code.PropertyType == typeof(string))
            {
                code.SetValue(copy, null);
            }
            return copy;
        }

        /// <summary>
        /// Returns null when no row has the id.
        /// </summary>
        public static T GetSingleForCopy<T>(int id) where T : class, IIDEntity, new()
        {
            return GetCopy(GetSingle<T>(new DataContextWrapper(false), id));
        }

        public static int Add<T>(IDataContextWrapper dc, T entity, bool isCopy) where T : class, IIDEntity
        {
            AddWithoutSubmit(dc, entity, isCopy);
            dc.SubmitChanges();
            // entity.ID is read after SubmitChanges, so a key set during the submit is the one
            // returned.
            return entity.ID;
        }

        public static void AddWithoutSubmit<T>(IDataContextWrapper dc, T entity, bool isCopy) where T : class, IIDEntity
        {
            if (entity == null)
            {
                // A null entity throws before anything is queued.
                throw new ArgumentNullException(nameof(entity));
            }
            dc.InsertOnSubmit(entity);
            // isCopy only chooses AuditAction.Copy over AuditAction.Insert for the audit record;
            // the insert itself is the same either way.
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, isCopy ? AuditAction.Copy : AuditAction.Insert);
        }

        // Takes the values of an edited (possibly detached) entity onto the stored row and saves it.
        public static int Update<T>(IDataContextWrapper dc, T entity) where T : class, IIDEntity
        {
            T dbEntity = UpdateWithoutSubmit(dc, entity);
            dc.SubmitChanges();
            return dbEntity.ID;
        }

        public static T UpdateWithoutSubmit<T>(IDataContextWrapper dc, T entity) where T : class, IIDEntity
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }
            // Loads the stored row in the caller's context. The passed entity may belong to no
            // context, so its values are copied onto the tracked row, where SubmitChanges sees
            // them.
            T dbEntity = GetSingle<T>(dc, entity.ID);
            if (dbEntity == null)
            {
                // A missing row throws instead of being inserted.
                throw new InvalidOperationException(typeof(T).Name + " " + entity.ID + " does not exist.");
            }
            EntityMapper.Copy(entity, dbEntity);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(dbEntity, AuditAction.Update);
            return dbEntity;
        }

        // Soft-deletes a row that keeps its history, removes any other.
        public static void Delete<T>(IDataContextWrapper dc, int id) where T : class, IIDEntity
        {
            T entity = GetSingle<T>(dc, id);
            if (entity == null)
            {
                // A missing row is a silent no-op: nothing is audited or submitted.
                return;
            }
            // A row implementing IDeletableEntity stays in the table with IsDeleted and DeleteDate
            // set. Both branches record AuditAction.Delete.
            var deletable = entity as IDeletableEntity;
            if (deletable != null)
            {
                deletable.IsDeleted = true;
                deletable.DeleteDate = DateTime.Now;
            }
            else
            {
                dc.DeleteOnSubmit(entity);
            }
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, AuditAction.Delete);
            dc.SubmitChanges();
        }

        // Removes the row for good.
        public static void Remove<T>(int id) where T : class, IIDEntity
        {
            // Uses its own DataContextWrapper(true), not the caller's. Unlike Delete, it removes
            // the row even when the entity implements IDeletableEntity.
            var dc = new DataContextWrapper(true);
            T entity = GetSingle<T>(dc, id);
            if (entity == null)
            {
                return;
            }
            dc.DeleteOnSubmit(entity);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, AuditAction.Delete);
            dc.SubmitChanges();
        }
    }

    // Instance reads and writes of one entity type (the XxxDAO.Instance callers).
    public abstract class EntityDAO<T> where T : class, IIDEntity
    {
        public T GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<T>(dc, id);
        }

        /// <summary>
        /// Returns the whole table as an unexecuted query on a new DataContextWrapper(false);
        /// callers add their own filters before it runs.
        /// </summary>
        public IQueryable<T> GetList()
        {
            return new DataContextWrapper(false).GetEntities<T>();
        }

        public int Add(IDataContextWrapper dc, T entity)
        {
            // Records the insert as AuditAction.Insert; this class has no copy variant.
            return DAOHelper.Add(dc, entity, false);
        }

        public int Update(IDataContextWrapper dc, T entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        public void AddWithoutSubmit(IDataContextWrapper dc, T entity)
        {
            DAOHelper.AddWithoutSubmit(dc, entity, false);
        }

        public void UpdateWithoutSubmit(IDataContextWrapper dc, T entity)
        {
            DAOHelper.UpdateWithoutSubmit(dc, entity);
        }

        /// <summary>
        /// Queues the delete of any tracked object, such as a child row, with no audit record and
        /// no submit.
        /// </summary>
        public void DeleteWithoutSubmit<TChild>(IDataContextWrapper dc, TChild entity) where TChild : class
        {
            dc.DeleteOnSubmit(entity);
        }

        public void Delete(IDataContextWrapper dc, int id)
        {
            // Soft or hard delete, as DAOHelper.Delete decides, in the caller's context.
            DAOHelper.Delete<T>(dc, id);
        }

        public void Delete(int id)
        {
            // Same as above, but in a new DataContextWrapper(true) that is submitted at once.
            DAOHelper.Delete<T>(new DataContextWrapper(true), id);
        }
    }
}
