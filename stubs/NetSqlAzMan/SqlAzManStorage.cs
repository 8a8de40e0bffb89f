// Stands in for NetSqlAzMan: SqlAzManStorage keeps stores, applications, items (roles, tasks,
// operations with their members), authorizations and database users in process, one storage per
// connection string, and answers access checks from them the way NetSqlAzMan does: an item's
// authorization is combined with those of the items that hold it as a member; Deny wins.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using NetSqlAzMan.Interfaces;

namespace NetSqlAzMan
{
    public class SqlAzManSID : IAzManSid
    {
        public SqlAzManSID(string sid, bool customSid)
        {
            if (sid == null)
                throw new ArgumentNullException(nameof(sid));
            StringValue = sid;
            IsCustomSid = customSid;
        }

        public SqlAzManSID(SecurityIdentifier sid) : this(sid.Value, false)
        {
        }

        public string StringValue { get; }
        public bool IsCustomSid { get; }
        public override string ToString() => StringValue;
        public override bool Equals(object obj) => obj is IAzManSid s && s.StringValue == StringValue;
        public override int GetHashCode() => StringValue.GetHashCode();
    }

    public class SqlAzManDBUser : IAzManDBUser
    {
        public SqlAzManDBUser(string userName, IAzManSid customSid)
        {
            UserName = userName;
            CustomSid = customSid;
        }

        public string UserName { get; }
        public IAzManSid CustomSid { get; }
    }

    public class SqlAzManAuthorization
    {
        public IAzManSid Owner { get; internal set; }
        public IAzManSid SID { get; internal set; }
        public WhereDefined SidWhereDefined { get; internal set; }
        public AuthorizationType AuthorizationType { get; internal set; }
        public DateTime? ValidFrom { get; internal set; }
        public DateTime? ValidTo { get; internal set; }
        public List<KeyValuePair<string, string>> Attributes { get; } = new List<KeyValuePair<string, string>>();

        public void CreateAttribute(string key, string value) => Attributes.Add(new KeyValuePair<string, string>(key, value));

        internal bool IsValidFor(DateTime date) => (!ValidFrom.HasValue || ValidFrom <= date) && (!ValidTo.HasValue || ValidTo >= date);
    }

    public class SqlAzManItem
    {
        internal SqlAzManItem(SqlAzManApplication application, int itemId, string name, string description, ItemType type)
        {
            Application = application;
            ItemId = itemId;
            Name = name;
            Description = description;
            ItemType = type;
        }

        public SqlAzManApplication Application { get; }
        public int ItemId { get; }
        public string Name { get; }
        public string Description { get; }
        public ItemType ItemType { get; }
        public List<SqlAzManItem> Members { get; } = new List<SqlAzManItem>();
        public List<SqlAzManAuthorization> Authorizations { get; } = new List<SqlAzManAuthorization>();

        public void AddMember(SqlAzManItem member)
        {
            if (member.ItemType < ItemType)
                throw new InvalidOperationException("A " + ItemType + " cannot hold a " + member.ItemType + ".");
            Members.Add(member);
        }

        public SqlAzManAuthorization CreateAuthorization(IAzManSid owner, WhereDefined ownerSidWhereDefined, IAzManSid sid, WhereDefined sidWhereDefined, AuthorizationType authorizationType, DateTime? validFrom, DateTime? validTo)
        {
            var a = new SqlAzManAuthorization { Owner = owner, SID = sid, SidWhereDefined = sidWhereDefined, AuthorizationType = authorizationType, ValidFrom = validFrom, ValidTo = validTo };
            Authorizations.Add(a);
            return a;
        }

        internal IEnumerable<SqlAzManItem> Parents => Application.Items.Values.Where(i => i.Members.Contains(this));
    }

    public class SqlAzManApplication
    {
        private readonly SqlAzManStorage _storage;

        internal SqlAzManApplication(SqlAzManStorage storage, string name, string description)
        {
            _storage = storage;
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
        public Dictionary<string, SqlAzManItem> Items { get; } = new Dictionary<string, SqlAzManItem>();

        public SqlAzManItem CreateItem(string name, string description, ItemType itemType)
        {
            var item = new SqlAzManItem(this, _storage.NextItemId(), name, description, itemType);
            Items.Add(name, item);
            return item;
        }

        public SqlAzManItem this[string itemName] => Items.TryGetValue(itemName, out var i) ? i : null;
    }

    public class SqlAzManStore
    {
        private readonly SqlAzManStorage _storage;

        internal SqlAzManStore(SqlAzManStorage storage, string name, string description)
        {
            _storage = storage;
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
        public Dictionary<string, SqlAzManApplication> Applications { get; } = new Dictionary<string, SqlAzManApplication>();

        public SqlAzManApplication CreateApplication(string name, string description)
        {
            var app = new SqlAzManApplication(_storage, name, description);
            Applications.Add(name, app);
            return app;
        }

        public SqlAzManApplication this[string applicationName] => Applications.TryGetValue(applicationName, out var a) ? a : null;
    }

    public class SqlAzManStorage : IAzManStorage
    {
        private static readonly Dictionary<string, Data> s_storages = new Dictionary<string, Data>();

        internal class Data
        {
            public readonly Dictionary<string, SqlAzManStore> Stores = new Dictionary<string, SqlAzManStore>();
            public readonly Dictionary<string, IAzManDBUser> DBUsers = new Dictionary<string, IAzManDBUser>(StringComparer.OrdinalIgnoreCase);
            public int LastItemId;
        }

        private readonly Data _data;

        public SqlAzManStorage(string connectionString)
        {
            ConnectionString = connectionString ?? string.Empty;
            lock (s_storages)
            {
                if (!s_storages.TryGetValue(ConnectionString, out _data))
                {
                    _data = new Data();
                    s_storages.Add(ConnectionString, _data);
                }
            }
        }

        public string ConnectionString { get; }

        public bool IsOpen { get; private set; }

        public Dictionary<string, SqlAzManStore> Stores => _data.Stores;

        internal int NextItemId() => ++_data.LastItemId;

        public void OpenConnection() => IsOpen = true;

        public void CloseConnection() => IsOpen = false;

        public void Dispose() => CloseConnection();

        public SqlAzManStore CreateStore(string storeName, string description)
        {
            var store = new SqlAzManStore(this, storeName, description);
            _data.Stores.Add(storeName, store);
            return store;
        }

        public SqlAzManStore this[string storeName] => _data.Stores.TryGetValue(storeName, out var s) ? s : null;

        public IAzManDBUser CreateDBUser(string userName, IAzManSid customSid)
        {
            var user = new SqlAzManDBUser(userName, customSid);
            _data.DBUsers[userName] = user;
            return user;
        }

        public IAzManDBUser GetDBUser(string userName)
        {
            return _data.DBUsers.TryGetValue(userName ?? string.Empty, out var u) ? u : null;
        }

        public IAzManDBUser GetDBUser(IAzManSid customSid)
        {
            return _data.DBUsers.Values.FirstOrDefault(u => u.CustomSid != null && u.CustomSid.StringValue == customSid?.StringValue);
        }

        public AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, WindowsIdentity windowsIdentity, DateTime validFor, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters)
        {
            return CheckAccess(storeName, applicationName, itemName, windowsIdentity, validFor, operationsOnly, out _, contextParameters);
        }

        public AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, WindowsIdentity windowsIdentity, DateTime validFor, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            return Check(storeName, applicationName, itemName, windowsIdentity?.User?.Value, validFor, operationsOnly, out attributes);
        }

        public AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, IAzManDBUser dbUser, DateTime validFor, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters)
        {
            return CheckAccess(storeName, applicationName, itemName, dbUser, validFor, operationsOnly, out _, contextParameters);
        }

        public AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, IAzManDBUser dbUser, DateTime validFor, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            return Check(storeName, applicationName, itemName, dbUser?.CustomSid?.StringValue, validFor, operationsOnly, out attributes);
        }

        internal SqlAzManApplication GetApplication(string storeName, string applicationName)
        {
            var store = this[storeName] ?? throw new ArgumentException("Store '" + storeName + "' not found.", nameof(storeName));
            return store[applicationName] ?? throw new ArgumentException("Application '" + applicationName + "' not found.", nameof(applicationName));
        }

        internal AuthorizationType Check(string storeName, string applicationName, string itemName, string sid, DateTime validFor, bool operationsOnly, out List<KeyValuePair<string, string>> attributes)
        {
            attributes = new List<KeyValuePair<string, string>>();
            var item = GetApplication(storeName, applicationName)[itemName] ?? throw new ArgumentException("Item '" + itemName + "' not found.", nameof(itemName));
            if (operationsOnly && item.ItemType != ItemType.Operation)
                return AuthorizationType.Neutral;
            return Check(item, sid, validFor, attributes, new HashSet<SqlAzManItem>());
        }

        internal static AuthorizationType Check(SqlAzManItem item, string sid, DateTime validFor, List<KeyValuePair<string, string>> attributes, HashSet<SqlAzManItem> visited)
        {
            if (sid == null || !visited.Add(item))
                return AuthorizationType.Neutral;

            var result = AuthorizationType.Neutral;
            foreach (var a in item.Authorizations.Where(a => a.SID.StringValue == sid && a.IsValidFor(validFor)))
            {
                result = Combine(result, a.AuthorizationType);
                if (a.AuthorizationType != AuthorizationType.Deny)
                    attributes.AddRange(a.Attributes);
            }
            foreach (var parent in item.Parents)
                result = Combine(result, Check(parent, sid, validFor, attributes, visited));
            return result;
        }

        private static AuthorizationType Combine(AuthorizationType a, AuthorizationType b)
        {
            if (a == AuthorizationType.Deny || b == AuthorizationType.Deny)
                return AuthorizationType.Deny;
            if (a == AuthorizationType.AllowWithDelegation || b == AuthorizationType.AllowWithDelegation)
                return AuthorizationType.AllowWithDelegation;
            if (a == AuthorizationType.Allow || b == AuthorizationType.Allow)
                return AuthorizationType.Allow;
            return AuthorizationType.Neutral;
        }
    }
}
