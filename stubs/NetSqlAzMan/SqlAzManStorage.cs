// Stands in for NetSqlAzMan: SqlAzManStorage keeps stores, applications, items (roles, tasks,
// operations with their members), authorizations and database users in the tables of NetSqlAzMan.sql in
// the database its connection string names: it reads them all on first use and writes each Create*/AddMember
// through. It answers access checks from them the way NetSqlAzMan does: an item's authorization is
// combined with those of the items that hold it as a member; Deny wins.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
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
        internal SqlAzManStorage Storage;
        internal int AuthorizationId;
        public IAzManSid Owner { get; internal set; }
        public IAzManSid SID { get; internal set; }
        public WhereDefined SidWhereDefined { get; internal set; }
        public AuthorizationType AuthorizationType { get; internal set; }
        public DateTime? ValidFrom { get; internal set; }
        public DateTime? ValidTo { get; internal set; }
        public List<KeyValuePair<string, string>> Attributes { get; } = new List<KeyValuePair<string, string>>();

        public void CreateAttribute(string key, string value)
        {
            Storage.Execute("INSERT INTO dbo.netsqlazman_AuthorizationAttributes (AuthorizationId, AttributeKey, AttributeValue) VALUES (@p0, @p1, @p2)", AuthorizationId, key, value);
            Attributes.Add(new KeyValuePair<string, string>(key, value));
        }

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
            Application.Storage.Execute("INSERT INTO dbo.netsqlazman_ItemsHierarchy (ItemId, MemberItemId) VALUES (@p0, @p1)", ItemId, member.ItemId);
            Members.Add(member);
        }

        public SqlAzManAuthorization CreateAuthorization(IAzManSid owner, WhereDefined ownerSidWhereDefined, IAzManSid sid, WhereDefined sidWhereDefined, AuthorizationType authorizationType, DateTime? validFrom, DateTime? validTo)
        {
            var a = new SqlAzManAuthorization { Storage = Application.Storage, Owner = owner, SID = sid, SidWhereDefined = sidWhereDefined, AuthorizationType = authorizationType, ValidFrom = validFrom, ValidTo = validTo };
            a.AuthorizationId = Application.Storage.Insert("INSERT INTO dbo.netsqlazman_Authorizations (ItemId, OwnerSid, OwnerSidWhereDefined, ObjectSid, ObjectSidWhereDefined, AuthorizationType, ValidFrom, ValidTo) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                ItemId, owner.StringValue, (byte)ownerSidWhereDefined, sid.StringValue, (byte)sidWhereDefined, (byte)authorizationType, validFrom, validTo);
            Authorizations.Add(a);
            return a;
        }

        internal IEnumerable<SqlAzManItem> Parents => Application.Items.Values.Where(i => i.Members.Contains(this));
    }

    public class SqlAzManApplication
    {
        internal readonly SqlAzManStorage Storage;
        internal readonly int ApplicationId;

        internal SqlAzManApplication(SqlAzManStorage storage, int applicationId, string name, string description)
        {
            Storage = storage;
            ApplicationId = applicationId;
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
        public Dictionary<string, SqlAzManItem> Items { get; } = new Dictionary<string, SqlAzManItem>();

        public SqlAzManItem CreateItem(string name, string description, ItemType itemType)
        {
            int id = Storage.Insert("INSERT INTO dbo.netsqlazman_Items (ApplicationId, Name, Description, ItemType) VALUES (@p0, @p1, @p2, @p3)", ApplicationId, name, description, (byte)itemType);
            var item = new SqlAzManItem(this, id, name, description, itemType);
            Items.Add(name, item);
            return item;
        }

        public SqlAzManItem this[string itemName] => Items.TryGetValue(itemName, out var i) ? i : null;
    }

    public class SqlAzManStore
    {
        private readonly SqlAzManStorage _storage;
        internal readonly int StoreId;

        internal SqlAzManStore(SqlAzManStorage storage, int storeId, string name, string description)
        {
            _storage = storage;
            StoreId = storeId;
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
        public Dictionary<string, SqlAzManApplication> Applications { get; } = new Dictionary<string, SqlAzManApplication>();

        public SqlAzManApplication CreateApplication(string name, string description)
        {
            int id = _storage.Insert("INSERT INTO dbo.netsqlazman_Applications (StoreId, Name, Description) VALUES (@p0, @p1, @p2)", StoreId, name, description);
            var app = new SqlAzManApplication(_storage, id, name, description);
            Applications.Add(name, app);
            return app;
        }

        public SqlAzManApplication this[string applicationName] => Applications.TryGetValue(applicationName, out var a) ? a : null;
    }

    public class SqlAzManStorage : IAzManStorage
    {
        private readonly Dictionary<string, IAzManDBUser> _dbUsers = new Dictionary<string, IAzManDBUser>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, SqlAzManStore> _stores = new Dictionary<string, SqlAzManStore>();
        private bool _loaded;

        public SqlAzManStorage(string connectionString)
        {
            ConnectionString = connectionString ?? string.Empty;
        }

        // Reads the whole storage on first use (CheckAccessHelper makes one with no connection string, never used).
        private void Load()
        {
            // Loads once per instance and is never refreshed, so rows written later by other
            // processes or other SqlAzManStorage instances are not seen. NetSqlAzMan's CheckAccess
            // queries the database on each call.
            if (_loaded)
                return;
            var stores = new Dictionary<int, SqlAzManStore>();
            var applications = new Dictionary<int, SqlAzManApplication>();
            var items = new Dictionary<int, SqlAzManItem>();
            var authorizations = new Dictionary<int, SqlAzManAuthorization>();
            using (var conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                Read(conn, "SELECT StoreId, Name, Description FROM dbo.netsqlazman_Stores", r =>
                    _stores.Add(r.GetString(1), stores[r.GetInt32(0)] = new SqlAzManStore(this, r.GetInt32(0), r.GetString(1), Text(r, 2))));
                Read(conn, "SELECT ApplicationId, StoreId, Name, Description FROM dbo.netsqlazman_Applications", r =>
                    stores[r.GetInt32(1)].Applications.Add(r.GetString(2), applications[r.GetInt32(0)] = new SqlAzManApplication(this, r.GetInt32(0), r.GetString(2), Text(r, 3))));
                Read(conn, "SELECT ItemId, ApplicationId, Name, Description, ItemType FROM dbo.netsqlazman_Items", r =>
                {
                    var application = applications[r.GetInt32(1)];
                    application.Items.Add(r.GetString(2), items[r.GetInt32(0)] = new SqlAzManItem(application, r.GetInt32(0), r.GetString(2), Text(r, 3), (ItemType)r.GetByte(4)));
                });
                Read(conn, "SELECT ItemId, MemberItemId FROM dbo.netsqlazman_ItemsHierarchy", r => items[r.GetInt32(0)].Members.Add(items[r.GetInt32(1)]));
                Read(conn, "SELECT AuthorizationId, ItemId, OwnerSid, ObjectSid, ObjectSidWhereDefined, AuthorizationType, ValidFrom, ValidTo FROM dbo.netsqlazman_Authorizations", r =>
                    items[r.GetInt32(1)].Authorizations.Add(authorizations[r.GetInt32(0)] = new SqlAzManAuthorization
                    {
                        Storage = this, AuthorizationId = r.GetInt32(0), Owner = new SqlAzManSID(r.GetString(2), true), SID = new SqlAzManSID(r.GetString(3), true),
                        SidWhereDefined = (WhereDefined)r.GetByte(4), AuthorizationType = (AuthorizationType)r.GetByte(5),
                        ValidFrom = r.IsDBNull(6) ? (DateTime?)null : r.GetDateTime(6), ValidTo = r.IsDBNull(7) ? (DateTime?)null : r.GetDateTime(7)
                    }));
                Read(conn, "SELECT AuthorizationId, AttributeKey, AttributeValue FROM dbo.netsqlazman_AuthorizationAttributes ORDER BY AuthorizationAttributeId", r =>
                    authorizations[r.GetInt32(0)].Attributes.Add(new KeyValuePair<string, string>(r.GetString(1), r.GetString(2))));
                Read(conn, "SELECT UserName, CustomSid FROM dbo.netsqlazman_DBUsers", r =>
                    _dbUsers[r.GetString(0)] = new SqlAzManDBUser(r.GetString(0), new SqlAzManSID(r.GetString(1), true)));
            }
            _loaded = true;
        }

        public string ConnectionString { get; }

        public bool IsOpen { get; private set; }

        public Dictionary<string, SqlAzManStore> Stores
        {
            get { Load(); return _stores; }
        }

        private static string Text(SqlDataReader r, int i) => r.IsDBNull(i) ? null : r.GetString(i);

        private static void Read(SqlConnection conn, string sql, Action<SqlDataReader> row)
        {
            using (var cmd = new SqlCommand(sql, conn))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    row(r);
        }

        internal object Execute(string sql, params object[] args)
        {
            using (var conn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        internal int Insert(string sql, params object[] args) => Convert.ToInt32(Execute(sql + " SELECT CAST(SCOPE_IDENTITY() AS int)", args));

        /// <summary>
        /// Only flips IsOpen, while Execute and Load open connections of their own either way. In
        /// NetSqlAzMan, OpenConnection opens the storage's database connection and CloseConnection
        /// closes it.
        /// </summary>
        public void OpenConnection() => IsOpen = true;

        public void CloseConnection() => IsOpen = false;

        public void Dispose() => CloseConnection();

        public SqlAzManStore CreateStore(string storeName, string description)
        {
            Load();
            int id = Insert("INSERT INTO dbo.netsqlazman_Stores (Name, Description) VALUES (@p0, @p1)", storeName, description);
            var store = new SqlAzManStore(this, id, storeName, description);
            Stores.Add(storeName, store);
            return store;
        }

        public SqlAzManStore this[string storeName] => Stores.TryGetValue(storeName, out var s) ? s : null;

        public IAzManDBUser CreateDBUser(string userName, IAzManSid customSid)
        {
            Load();
            Execute("INSERT INTO dbo.netsqlazman_DBUsers (UserName, CustomSid) VALUES (@p0, @p1)", userName, customSid.StringValue);
            var user = new SqlAzManDBUser(userName, customSid);
            _dbUsers[userName] = user;
            return user;
        }

        public IAzManDBUser GetDBUser(string userName)
        {
            Load();
            return _dbUsers.TryGetValue(userName ?? string.Empty, out var u) ? u : null;
        }

        public IAzManDBUser GetDBUser(IAzManSid customSid)
        {
            Load();
            return _dbUsers.Values.FirstOrDefault(u => u.CustomSid != null && u.CustomSid.StringValue == customSid?.StringValue);
        }

        /// <summary>
        /// This stub ignores contextParameters, so no business rule runs. In NetSqlAzMan they are
        /// handed to the BizRules of the items being checked.
        /// </summary>
        public AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, WindowsIdentity windowsIdentity, DateTime validFor, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters)
        {
            return CheckAccess(storeName, applicationName, itemName, windowsIdentity, validFor, operationsOnly, out _, contextParameters);
        }

        public AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, WindowsIdentity windowsIdentity, DateTime validFor, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters)
        {
            // Only the identity's own user SID is passed on. NetSqlAzMan also counts the Windows
            // groups in the token, and store and application groups, none of which this stub knows
            // about.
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
            // An authorization counts only when its SID string equals the caller's exactly;
            // SidWhereDefined and Owner play no part. Unlike NetSqlAzMan, this stub expands no
            // group membership, so a grant made to a group never reaches its members.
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
