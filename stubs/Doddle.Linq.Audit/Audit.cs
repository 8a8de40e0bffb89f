// Stand-in for Doddle.Linq.Audit: audit actions, audited entities, property resolvers, the audit column memory and the AutoMapper profile base.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using AutoMapper;
using Doddle.Linq.Audit.LinqToSql;

namespace Doddle.Linq.Audit
{
    public enum AuditAction : byte
    {
        Insert = 1,
        Update = 2,
        Delete = 3,
        Add = 4,
        Create = 5,
        Copy = 6,
        Change = 7,
        View = 8,
        UpdateAddendum = 9,
        Edit = 10,
        Print = 11,
        Remove = 12,
        New = 13,
        Modify = 14
    }

    public class ModifiedEntityProperty
    {
        public string MemberName { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }
    }

    // One entity's part in a submit: what happened to it and which mapped members changed.
    public class AuditedEntity
    {
        public AuditedEntity(object entity, AuditAction action)
        {
            Entity = entity;
            Action = action;
        }

        public object Entity { get; }
        public Type EntityType => Entity.GetType();
        public AuditAction Action { get; set; }
        public string EntityTable { get; set; }
        public string EntityTableKey { get; set; }
        public object OriginalEntity { get; set; }
        public List<ModifiedEntityProperty> ModifiedProperties { get; } = new List<ModifiedEntityProperty>();
    }

    public interface IAuditPropertyResolver
    {
        Type EntityType { get; }
        // Readable name and values for a member, or false when the member is not customised.
        bool TryResolve(string memberName, object entity, object originalEntity, out string name, out string oldValue, out string newValue);
        IEnumerable<string> CustomizedMembers { get; }
    }

    // Turns an entity type's stored values (IDs, codes, sets) into readable audit values.
    public abstract class AuditPropertyResolver<T> : IAuditPropertyResolver where T : class
    {
        private readonly Dictionary<string, KeyValuePair<string, Func<T, string>>> _properties = new Dictionary<string, KeyValuePair<string, Func<T, string>>>();

        protected AuditPropertyResolver(IAuditableDataContext dc)
        {
            PrepareAuditableTables(dc);
            CustomizeProperties(dc);
        }

        public Type EntityType => typeof(T);

        public IEnumerable<string> CustomizedMembers => _properties.Keys;

        protected virtual void PrepareAuditableTables(IAuditableDataContext dc)
        {
        }

        protected abstract void CustomizeProperties(IAuditableDataContext dc);

        protected void CustomizeProperty<TProp>(Expression<Func<T, TProp>> member, Func<TProp, string> resolve, string name)
        {
            var body = member.Body is UnaryExpression u ? u.Operand : member.Body;
            var memberName = ((MemberExpression)body).Member.Name;
            var getter = member.Compile();
            _properties[memberName] = new KeyValuePair<string, Func<T, string>>(name, e => resolve(getter(e)));
        }

        public bool TryResolve(string memberName, object entity, object originalEntity, out string name, out string oldValue, out string newValue)
        {
            name = oldValue = newValue = null;
            if (!_properties.TryGetValue(memberName, out var p))
            {
                return false;
            }
            name = p.Key;
            oldValue = originalEntity is T o ? p.Value(o) : null;
            newValue = entity is T n ? p.Value(n) : null;
            return true;
        }
    }

    public class AuditableTableResult
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
    }

    // The audit columns a context has been told about (readable columns added by resolvers), kept per context.
    public static class AudMemoryData
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IAuditableDataContext, List<AuditableTableResult>> Data =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IAuditableDataContext, List<AuditableTableResult>>();

        public static void AddAuditableTableResult(IAuditableDataContext dc, string tableName, string columnName, string dataType)
        {
            var list = Data.GetOrCreateValue(dc);
            lock (list)
            {
                if (!list.Any(x => Same(x.TableName, tableName) && Same(x.ColumnName, columnName)))
                {
                    list.Add(new AuditableTableResult { TableName = tableName, ColumnName = columnName, DataType = dataType });
                }
            }
        }

        public static IList<AuditableTableResult> GetAuditableTableResults(IAuditableDataContext dc, string tableName)
        {
            if (!Data.TryGetValue(dc, out var list))
            {
                return new List<AuditableTableResult>();
            }
            lock (list)
            {
                return list.Where(x => Same(x.TableName, tableName)).ToList();
            }
        }

        public static bool IsAuditableColumn(IAuditableDataContext dc, string tableName, string columnName)
        {
            return GetAuditableTableResults(dc, tableName).Any(x => Same(x.ColumnName, columnName));
        }

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    // AutoMapper profile base; OnlyColumnAttribute limits a map to the destination's mapped [Column] members that the database
    // does not generate (a copy keeps its own key and row version).
    public abstract class MappingProfile : Profile
    {
        protected IMappingExpression<TSource, TDestination> OnlyColumnAttribute<TSource, TDestination>(IMappingExpression<TSource, TDestination> expression)
        {
            foreach (var p in typeof(TDestination).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var column = p.GetCustomAttribute<ColumnAttribute>();
                if (column == null || column.IsDbGenerated)
                {
                    expression.ForMember(p.Name, o => o.Ignore());
                }
            }
            return expression;
        }
    }
}

namespace Doddle.Linq.Audit.Combs
{
    // Sequential ("comb") GUIDs: the last six bytes carry the time, so new keys sort after older ones in SQL Server.
    public static class CombGuid
    {
        public static Guid NewComb()
        {
            var bytes = Guid.NewGuid().ToByteArray();
            var ticks = BitConverter.GetBytes(DateTime.UtcNow.Ticks / 10000);
            Array.Reverse(ticks);
            Array.Copy(ticks, 2, bytes, 10, 6);
            return new Guid(bytes);
        }
    }
}

namespace Doddle.Linq.Audit.ExceptionMgr
{
    public class AuditException : Exception
    {
        public AuditException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}

namespace Doddle.Linq.Audit.Helpers
{
    public static class AuditHelper
    {
        // "dbo.Tol_Schedule" gives "Tol_Schedule".
        public static string StripSchema(string tableName)
        {
            if (tableName == null) return null;
            var i = tableName.LastIndexOf('.');
            return (i >= 0 ? tableName.Substring(i + 1) : tableName).Trim('[', ']');
        }

        public static string FormatValue(object value)
        {
            switch (value)
            {
                case null: return null;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss");
                case System.Data.Linq.Binary b: return "(" + b.Length + " bytes)";
                case byte[] a: return "(" + a.Length + " bytes)";
                case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }
    }
}

namespace Doddle.Linq
{
    public static class QueryableAuditExtensions
    {
        public static bool IsAuditRecordType(this Type type) => type == typeof(AuditRecord) || type == typeof(AuditRecordField);
    }
}

namespace Doddle.Linq.Audit.LinqToSql.Attributes
{
    // Leaves a mapped member out of the audit fields.
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AuditIgnoreAttribute : Attribute
    {
    }
}
