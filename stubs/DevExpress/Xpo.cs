// Stands in for DevExpress (DevExpress.Xpo): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Reflection;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    // Server-mode source: on first use it resolves a session (ResolveSession, or a session on
    // XpoDefault.ConnectionString) and reads ObjectType's table from that session's database in pages.
    public class XPInstantFeedbackSource : Component, IListSource
    {
        private ServerModeList _list;
        public XPInstantFeedbackSource() { }
        public XPInstantFeedbackSource(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; set; }
        public event EventHandler<ResolveSessionEventArgs> ResolveSession;
        public event EventHandler<ResolveSessionEventArgs> DismissSession;
        public bool ContainsListCollection => false;

        /// <summary>
        /// The list is built on the first call and kept until Refresh. It reads rows synchronously
        /// on the calling thread. DevExpress Instant Feedback loads rows on a background thread and
        /// shows placeholder rows meanwhile.
        /// </summary>
        public IList GetList()
        {
            return _list ?? (_list = new ServerModeList(this));
        }

        public void Refresh()
        {
            _list?.Close();
            _list = null;
        }

        internal ResolveSessionEventArgs Resolve()
        {
            var e = new ResolveSessionEventArgs();
            if (ResolveSession != null) ResolveSession(this, e);
            else
            {
                var session = new Session { ConnectionString = XpoDefault.ConnectionString };
                try { session.Connect(); } catch { session = new Session(new SimpleDataLayer(new InMemoryDataStore())); }
                e.Session = session;
                e.Tag = session;
            }
            return e;
        }

        internal void Dismiss(ResolveSessionEventArgs e)
        {
            if (DismissSession != null) DismissSession(this, e);
            else (e.Tag as IDisposable)?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Refresh();
            base.Dispose(disposing);
        }
    }

    public class ResolveSessionEventArgs : EventArgs
    {
        public Session Session { get; set; }
        public object Tag { get; set; }
    }

    // The rows of the source's table, fetched PageSize at a time through the session's connection provider.
    internal class ServerModeList : IList, ITypedList
    {
        internal const int PageSize = 100;
        private readonly XPInstantFeedbackSource _source;
        private readonly Dictionary<int, object> _rows = new Dictionary<int, object>();
        private ResolveSessionEventArgs _resolved;
        private XPClassInfo _classInfo;
        private int _count = -1;

        public ServerModeList(XPInstantFeedbackSource source) { _source = source; }

        private ConnectionProviderSql Provider
        {
            get
            {
                if (_resolved == null)
                {
                    _resolved = _source.Resolve();
                    _classInfo = (_resolved.Session?.Dictionary ?? new ReflectionDictionary()).GetClassInfo(_source.ObjectType);
                }
                return _resolved.Session?.DataLayer?.ConnectionProvider as ConnectionProviderSql;
            }
        }

        internal void Close()
        {
            if (_resolved != null) _source.Dismiss(_resolved);
            _resolved = null;
        }

        public int Count
        {
            get
            {
                if (_count < 0)
                {
                    var provider = Provider;
                    _count = provider == null || _source.ObjectType == null ? 0 : provider.SelectCount(_classInfo);
                }
                return _count;
            }
        }

        /// <summary>
        /// No sorting, filtering or grouping reaches the database here: rows always come in key
        /// order. Each missing index fetches its whole 100-row page, so index 250 loads rows 200 to
        /// 299. A DevExpress server-mode source passes the grid's sort and filter to the server.
        /// </summary>
        public object this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index));
                object row;
                if (!_rows.TryGetValue(index, out row))
                {
                    int start = index / PageSize * PageSize;
                    int i = start;
                    foreach (var values in Provider.SelectPage(_classInfo, start, PageSize))
                        _rows[i++] = _classInfo.CreateObject(_resolved.Session, values);
                    _rows.TryGetValue(index, out row);
                }
                return row;
            }
            set { throw new NotSupportedException(); }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (_source.ObjectType == null) return PropertyDescriptorCollection.Empty;
            var props = TypeDescriptor.GetProperties(_source.ObjectType).Cast<PropertyDescriptor>()
                .Where(p => !typeof(IEnumerable).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string));
            return new PropertyDescriptorCollection(props.ToArray());
        }

        public string GetListName(PropertyDescriptor[] listAccessors) { return _source.ObjectType?.Name ?? string.Empty; }
        public bool IsReadOnly => true;
        public bool IsFixedSize => true;
        public bool IsSynchronized => false;
        public object SyncRoot => this;
        public int Add(object value) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public bool Contains(object value) { return IndexOf(value) >= 0; }
        public int IndexOf(object value) { foreach (var kv in _rows) if (Equals(kv.Value, value)) return kv.Key; return -1; }
        public void Insert(int index, object value) { throw new NotSupportedException(); }
        public void Remove(object value) { throw new NotSupportedException(); }
        public void RemoveAt(int index) { throw new NotSupportedException(); }
        public void CopyTo(Array array, int index) { foreach (var o in this) array.SetValue(o, index++); }
    }

    public interface IDataLayer
    {
        XPDictionary Dictionary { get; }
        IDataStore ConnectionProvider { get; }
    }

    public class SimpleDataLayer : IDataLayer, IDisposable
    {
        public SimpleDataLayer(IDataStore provider) : this(new ReflectionDictionary(), provider) { }
        public SimpleDataLayer(XPDictionary dictionary, IDataStore provider) { Dictionary = dictionary; ConnectionProvider = provider; }
        public XPDictionary Dictionary { get; }
        public IDataStore ConnectionProvider { get; }
        public void Dispose() { (ConnectionProvider as IDisposable)?.Dispose(); }
    }

    public class ThreadSafeDataLayer : SimpleDataLayer
    {
        /// <summary>
        /// No locking is added, so this behaves exactly as SimpleDataLayer. The DevExpress class
        /// guards its data access so it can be used from several threads.
        /// </summary>
        public ThreadSafeDataLayer(XPDictionary dictionary, IDataStore provider) : base(dictionary, provider) { }
    }

    public static class XpoDefault
    {
        public static string ConnectionString { get; set; }

        // A SQL Server provider for an ADO.NET connection string (an XpoProvider=...; part is dropped).
        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption)
        {
            // The XpoProvider part is dropped and SQL Server is always used. DevExpress picks the
            // provider named by XpoProvider, such as an Access, MySQL or SQLite one.
            var parts = (connectionString ?? string.Empty).Split(';').Where(x => !x.TrimStart().StartsWith("XpoProvider=", StringComparison.OrdinalIgnoreCase));
            return new MSSqlConnectionProvider(new System.Data.SqlClient.SqlConnection(string.Join(";", parts)), autoCreateOption);
        }
    }

    // A unit of object identity: the persistent objects created in it, found again by key.
    public class Session : Component
    {
        private static Session s_default;
        private readonly List<object> _objects = new List<object>();

        public static Session DefaultSession
        {
            get { return s_default ?? (s_default = new Session()); }
        }

        public Session() { }
        private readonly IDisposable[] _disposeOnDisconnect = new IDisposable[0];

        public Session(IDataLayer layer, params IDisposable[] disposeOnDisconnect) { DataLayer = layer; _disposeOnDisconnect = disposeOnDisconnect ?? _disposeOnDisconnect; }
        public string ConnectionString { get; set; }
        public IDataLayer DataLayer { get; private set; }
        public XPDictionary Dictionary => DataLayer?.Dictionary;
        public bool IsConnected { get; private set; }

        // Opens the data layer: the given one, or a SQL Server provider on ConnectionString.
        public void Connect()
        {
            if (DataLayer == null) DataLayer = new SimpleDataLayer(XpoDefault.GetConnectionProvider(ConnectionString, AutoCreateOption.None));
            (DataLayer.ConnectionProvider as ConnectionProviderSql)?.Open();
            IsConnected = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && DataLayer is IDisposable d) d.Dispose();
            if (disposing) foreach (var o in _disposeOnDisconnect) o?.Dispose();
            IsConnected = false;
            base.Dispose(disposing);
        }

        internal void Register(object obj)
        {
            _objects.Add(obj);
        }

        // The object of type T whose [Key] member equals key, or null.
        public T GetObjectByKey<T>(object key) where T : class
        {
            // Only objects constructed in this session are searched, and no database query is
            // made. A type with no [Key] property gives null. DevExpress loads the object from the
            // data store by its key.
            var keyMember = typeof(T).GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
            if (keyMember == null)
                return null;
            return _objects.OfType<T>().FirstOrDefault(o => Equals(keyMember.GetValue(o), key));
        }
    }

    public abstract class XPBaseObject
    {
        private readonly Dictionary<string, object> _collections = new Dictionary<string, object>();

        protected XPBaseObject(Session session)
        {
            Session = session ?? Session.DefaultSession;
            Session.Register(this);
        }

        public Session Session { get; private set; }

        // The object's collection for an association property, created on first use.
        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            object collection;
            if (!_collections.TryGetValue(propertyName, out collection))
            {
                // The collection starts empty and nothing loads the associated objects into it. In
                // DevExpress an association collection is filled from the data store.
                collection = new XPCollection<T>(Session);
                _collections[propertyName] = collection;
            }
            return (XPCollection<T>)collection;
        }
    }

    public class XPLiteObject : XPBaseObject
    {
        public XPLiteObject() : base(Session.DefaultSession) { }
        public XPLiteObject(Session session) : base(session) { }
    }

    public class XPCollection<T> : Collection<T>
    {
        public XPCollection(Session session) { Session = session; }
        public Session Session { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class KeyAttribute : Attribute
    {
        public KeyAttribute() { }
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
        public bool AutoGenerate { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
        public string MapTo { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class NonPersistentAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PersistentAliasAttribute : Attribute
    {
        public PersistentAliasAttribute(string aliasExpression) { AliasExpression = aliasExpression; }
        public string AliasExpression { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }
        public AssociationAttribute(string name, Type elementType) { Name = name; ElementType = elementType; }
        public string Name { get; private set; }
        public Type ElementType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AggregatedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MemberDesignTimeVisibilityAttribute : Attribute
    {
        public MemberDesignTimeVisibilityAttribute(bool isVisible) { IsVisible = isVisible; }
        public bool IsVisible { get; private set; }
    }
}

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }

    public interface IDataStore { }

    // A store that holds no rows (XPO's in-memory store, used by callers as an empty fallback).
    public class InMemoryDataStore : IDataStore { }

    // A provider over an ADO.NET connection: it formats SELECTs in the server's dialect and runs them.
    public abstract class ConnectionProviderSql : IDataStore, IDisposable
    {
        protected ConnectionProviderSql(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            Connection = connection;
            AutoCreateOption = autoCreateOption;
        }

        public IDbConnection Connection { get; }
        public AutoCreateOption AutoCreateOption { get; }

        public abstract string FormatSelect(string selectedPropertiesSql, string fromSql, string whereSql, string orderBySql, string groupBySql, string havingSql, int skipSelectedRecords, int topSelectedRecords);
        protected abstract string FormatColumn(string alias, string column);
        protected abstract string FormatTable(string table, string alias);

        internal void Open()
        {
            if (Connection.State != ConnectionState.Open) Connection.Open();
        }

        internal int SelectCount(XPClassInfo info)
        {
            Open();
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = FormatSelect("COUNT(*)", FormatTable(info.TableName, "N0"), null, null, null, null, 0, 1);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        internal List<object[]> SelectPage(XPClassInfo info, int skip, int top)
        {
            Open();
            var columns = string.Join(",", info.PersistentProperties.Select(m => FormatColumn("N0", m.MappingField)));
            var key = info.KeyProperty ?? info.PersistentProperties.First();
            var rows = new List<object[]>();
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = FormatSelect(columns, FormatTable(info.TableName, "N0"), null, FormatColumn("N0", key.MappingField), null, null, skip, top);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                }
            }
            return rows;
        }

        public void Dispose() { Connection.Dispose(); }
    }

    public class MSSqlConnectionProvider : ConnectionProviderSql
    {
        public MSSqlConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption) : base(connection, autoCreateOption) { }

        protected override string FormatColumn(string alias, string column) { return alias + ".\"" + column + "\""; }
        protected override string FormatTable(string table, string alias) { return "\"" + table + "\" " + alias; }

        // T-SQL: TOP for a first page, ORDER BY ... OFFSET/FETCH for the later ones.
        public override string FormatSelect(string selectedPropertiesSql, string fromSql, string whereSql, string orderBySql, string groupBySql, string havingSql, int skipSelectedRecords, int topSelectedRecords)
        {
            var sql = "select " + (skipSelectedRecords == 0 && topSelectedRecords > 0 ? "top " + topSelectedRecords + " " : "") + selectedPropertiesSql + " from " + fromSql;
            if (whereSql != null) sql += " where " + whereSql;
            if (groupBySql != null) sql += " group by " + groupBySql;
            if (havingSql != null) sql += " having " + havingSql;
            if (orderBySql != null) sql += " order by " + orderBySql;
            if (skipSelectedRecords > 0)
            {
                if (orderBySql == null) sql += " order by (select null)";
                sql += " offset " + skipSelectedRecords + " rows";
                if (topSelectedRecords > 0) sql += " fetch next " + topSelectedRecords + " rows only";
            }
            return sql;
        }
    }
}

namespace DevExpress.Xpo.Metadata
{
    public abstract class XPDictionary
    {
        private readonly Dictionary<Type, XPClassInfo> _classes = new Dictionary<Type, XPClassInfo>();

        public XPClassInfo GetClassInfo(Type type)
        {
            lock (_classes)
            {
                XPClassInfo info;
                if (!_classes.TryGetValue(type, out info)) _classes[type] = info = new XPClassInfo(type);
                return info;
            }
        }

        public XPClassInfo[] GetDataStoreSchema(params Type[] types) { return types.Select(GetClassInfo).ToArray(); }
    }

    public class ReflectionDictionary : XPDictionary { }

    // A persistent class: its table ([Persistent] name or class name) and its stored properties
    // (writable properties of simple types that are not [NonPersistent]).
    public class XPClassInfo
    {
        public XPClassInfo(Type type)
        {
            ClassType = type;
            TableName = type.GetCustomAttribute<PersistentAttribute>(true)?.MapTo ?? type.Name;
            // References to other persistent objects and collections are left out, so they are
            // neither read nor written. DevExpress also maps reference properties to foreign-key
            // columns.
            PersistentProperties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType) && !p.IsDefined(typeof(NonPersistentAttribute), true))
                .Select(p => new XPMemberInfo(p)).ToList();
            KeyProperty = PersistentProperties.FirstOrDefault(m => m.Property.IsDefined(typeof(KeyAttribute), true))
                ?? PersistentProperties.FirstOrDefault(m => m.Name == "ID");
        }

        public Type ClassType { get; }
        public string TableName { get; }
        public IList<XPMemberInfo> PersistentProperties { get; }
        public XPMemberInfo KeyProperty { get; }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid) || t == typeof(byte[]) || t == typeof(TimeSpan);
        }

        // An instance filled from one row whose values follow PersistentProperties.
        internal object CreateObject(Session session, object[] values)
        {
            var ctor = ClassType.GetConstructor(new[] { typeof(Session) });
            var obj = ctor != null ? ctor.Invoke(new object[] { session }) : Activator.CreateInstance(ClassType);
            for (int i = 0; i < values.Length && i < PersistentProperties.Count; i++)
            {
                var p = PersistentProperties[i].Property;
                var v = values[i];
                if (v == null || v == DBNull.Value) { if (!p.PropertyType.IsValueType || Nullable.GetUnderlyingType(p.PropertyType) != null) p.SetValue(obj, null); continue; }
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                p.SetValue(obj, t.IsEnum ? Enum.ToObject(t, v) : t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t, CultureInfo.InvariantCulture));
            }
            return obj;
        }
    }

    public class XPMemberInfo
    {
        public XPMemberInfo(PropertyInfo property)
        {
            Property = property;
            MappingField = property.GetCustomAttribute<PersistentAttribute>(true)?.MapTo ?? property.Name;
        }

        public PropertyInfo Property { get; }
        public string Name => Property.Name;
        public string MappingField { get; }
    }
}
