// Stand-in for Doddle.Linq.Audit.LinqToSql: a LINQ to SQL DataContext that writes audit records of the changes it submits, through the same context and transaction.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Doddle.Linq.Audit.Helpers;
using Doddle.Linq.Audit.LinqToSql.Attributes;
using WinApp;
using WinApp.Entities;
using WinApp.Enums;
using WinApp.Objects;

namespace Doddle.Linq.Audit.LinqToSql
{
    public interface IAuditableDataContext : IGetSequenceNumber
    {
        MainAuditedTable MainAuditedTable { get; set; }
        bool IsToAudit { get; set; }
        MetaModel Mapping { get; }
        void AddNestAuditEntity(INestAuditEntity nestAuditEntity);
        IAuditPropertyResolver GetPropertyResolver(Type entityType);
    }

    public interface IAuditableDataContextWrapper
    {
        MainAuditedTable MainAuditedTable { set; }
        bool IsToAudit { get; set; }
        void AddNestAuditEntity(INestAuditEntity nestAuditEntity);
        void SubmitChanges(bool isAudit);
    }

    // Names the table an audit record is filed under when no mapped table stands for it (a report, a print).
    public class VirtualAuditedTableSetting
    {
        public VirtualAuditedTableSetting(string name, Type auditedType)
        {
            Name = name;
            AuditedType = auditedType;
        }

        public string Name { get; }
        public Type AuditedType { get; }
    }

    // The business entity a submit is audited as: one audit record holds the changes of the whole submit.
    public class MainAuditedTable
    {
        internal bool ActionGiven;
        private AuditAction _action;

        public MainAuditedTable()
        {
        }

        public MainAuditedTable(Type tableType, AuditAction action, object entity)
        {
            TableType = tableType;
            Action = action;
            Entity = entity;
        }

        public MainAuditedTable(IList<INestAuditEntity> nestAuditEntities)
        {
            NestAuditEntities = nestAuditEntities?.ToList() ?? new List<INestAuditEntity>();
        }

        public static MainAuditedTable CreateInstance(object entity, AuditAction? action = null)
        {
            var table = new MainAuditedTable { TableType = entity.GetType(), Entity = entity };
            if (action.HasValue)
            {
                table.Action = action.Value;
            }
            return table;
        }

        public Type TableType { get; set; }
        public AuditAction Action { get => _action; set { _action = value; ActionGiven = true; } }
        public object Entity { get; set; }
        public VirtualAuditedTableSetting VirtualAuditedTableSetting { get; set; }
        public bool IsTrueTable => VirtualAuditedTableSetting == null;
        public List<INestAuditEntity> NestAuditEntities { get; } = new List<INestAuditEntity>();
        // Filled by the submit that wrote them (IDs assigned by the database).
        public List<AuditRecord> AuditRecords { get; internal set; }
    }

    public interface IFieldAuditFactory
    {
        AuditRecordFieldBuilderBase CreateFieldAudit(MainAuditedTable mainAuditedTable, IAuditableDataContext dc, AuditedEntity auditedEntity);
    }

    // Turns one audited entity's changes into audit fields; member values pass through the entity's property resolver.
    public abstract class AuditRecordFieldBuilderBase
    {
        protected AuditRecordFieldBuilderBase(MainAuditedTable mainAuditedTable, IAuditableDataContext dc, AuditedEntity auditedEntity)
        {
            MainAuditedTable = mainAuditedTable;
            DataContext = dc;
            AuditedEntity = auditedEntity;
        }

        public MainAuditedTable MainAuditedTable { get; }
        public IAuditableDataContext DataContext { get; }
        public AuditedEntity AuditedEntity { get; }

        // Member names of entities other than the main one are prefixed with their table.
        protected virtual string FieldName(string member)
        {
            bool isMain = MainAuditedTable == null || ReferenceEquals(MainAuditedTable.Entity, AuditedEntity.Entity)
                || (MainAuditedTable.Entity == null && MainAuditedTable.TableType == AuditedEntity.EntityType);
            return isMain ? member : AuditedEntity.EntityTable + "." + member;
        }

        protected virtual bool Include(ModifiedEntityProperty property) => true;

        public virtual IList<AuditRecordField> Build()
        {
            var fields = new List<AuditRecordField>();
            var resolver = DataContext.GetPropertyResolver(AuditedEntity.EntityType);
            var done = new HashSet<string>();
            foreach (var p in AuditedEntity.ModifiedProperties)
            {
                if (!Include(p)) continue;
                done.Add(p.MemberName);
                if (resolver != null && resolver.TryResolve(p.MemberName, New(), Old(), out var name, out var oldText, out var newText)
                    && AudMemoryData.IsAuditableColumn(DataContext, AuditedEntity.EntityTable, name))
                {
                    Add(fields, name, oldText, newText);
                }
                else
                {
                    Add(fields, p.MemberName, AuditHelper.FormatValue(p.OldValue), AuditHelper.FormatValue(p.NewValue));
                }
            }
            if (resolver != null && AuditedEntity.Action != AuditAction.Update)
            {
                // Members that are not columns (sets of child rows) are logged with the entity's insert or delete.
                foreach (var member in resolver.CustomizedMembers.Where(m => !done.Contains(m) && !IsColumn(m)))
                {
                    if (resolver.TryResolve(member, New(), Old(), out var name, out var oldText, out var newText)
                        && AudMemoryData.IsAuditableColumn(DataContext, AuditedEntity.EntityTable, name)
                        && (oldText != null || newText != null))
                    {
                        Add(fields, name, oldText, newText);
                    }
                }
            }
            return fields;
        }

        private object New() => AuditedEntity.Action == AuditAction.Delete ? null : AuditedEntity.Entity;

        private object Old() => AuditedEntity.Action == AuditAction.Delete ? AuditedEntity.Entity : AuditedEntity.OriginalEntity;

        private bool IsColumn(string member) => DataContext.Mapping.GetMetaType(AuditedEntity.EntityType).PersistentDataMembers.Any(m => m.Name == member && !m.IsAssociation);

        private void Add(List<AuditRecordField> fields, string member, string oldValue, string newValue)
        {
            if (oldValue == newValue && AuditedEntity.Action == AuditAction.Update) return;
            fields.Add(new AuditRecordField { MemberName = FieldName(member), OldValue = oldValue, NewValue = newValue });
        }
    }

    // The field builder used when the context's factory offers none.
    public class DefaultFieldAudit : AuditRecordFieldBuilderBase
    {
        public DefaultFieldAudit(MainAuditedTable mainAuditedTable, IAuditableDataContext dc, AuditedEntity auditedEntity)
            : base(mainAuditedTable, dc, auditedEntity)
        {
        }
    }

    [Table(Name = "dbo.AuditRecord")]
    public partial class AuditRecord
    {
        private EntitySet<AuditRecordField> _AuditRecordFields;

        public AuditRecord()
        {
            _AuditRecordFields = new EntitySet<AuditRecordField>(f => f.AuditRecord = this, f => f.AuditRecord = null);
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "Int NOT NULL IDENTITY", AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column(DbType = "TinyInt NOT NULL")]
        public byte Action { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime AuditDate { get; set; }

        [Column(DbType = "VarChar(100)")]
        public string EntityTable { get; set; }

        [Column(DbType = "VarChar(100)")]
        public string EntityTableKey { get; set; }

        [Column(DbType = "VarChar(100)")]
        public string UserName { get; set; }

        [Association(Name = "AuditRecord_AuditRecordField", Storage = "_AuditRecordFields", ThisKey = "ID", OtherKey = "AuditRecordID")]
        public EntitySet<AuditRecordField> AuditRecordFields
        {
            get => _AuditRecordFields;
            set => _AuditRecordFields.Assign(value);
        }

        // A parameterised INSERT of this record alone, for callers that write outside SubmitChanges.
        public IDbCommand CreateInsertCommand()
        {
            var cmd = new SqlCommand("INSERT INTO dbo.AuditRecord (Action, AuditDate, EntityTable, EntityTableKey, UserName) VALUES (@Action, @AuditDate, @EntityTable, @EntityTableKey, @UserName)");
            cmd.Parameters.AddWithValue("@Action", Action);
            cmd.Parameters.AddWithValue("@AuditDate", AuditDate);
            cmd.Parameters.AddWithValue("@EntityTable", (object)EntityTable ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@EntityTableKey", (object)EntityTableKey ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@UserName", (object)UserName ?? DBNull.Value);
            return cmd;
        }
    }

    [Table(Name = "dbo.AuditRecordField")]
    public partial class AuditRecordField
    {
        private EntityRef<AuditRecord> _AuditRecord;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "Int NOT NULL IDENTITY", AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column(DbType = "Int NOT NULL")]
        public int AuditRecordID { get; set; }

        [Column(DbType = "VarChar(200)")]
        public string MemberName { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string OldValue { get; set; }

        [Column(DbType = "NVarChar(MAX)")]
        public string NewValue { get; set; }

        [Association(Name = "AuditRecord_AuditRecordField", Storage = "_AuditRecord", ThisKey = "AuditRecordID", OtherKey = "ID", IsForeignKey = true)]
        public AuditRecord AuditRecord
        {
            get => _AuditRecord.Entity;
            set => _AuditRecord.Entity = value;
        }
    }

    // Which tables the audit trail offers, grouped for the audit viewer.
    [Table(Name = "dbo.AuditedTable")]
    public partial class AuditedTable
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "Int NOT NULL IDENTITY", AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column(DbType = "Int")]
        public int? GroupID { get; set; }

        [Column(DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string TableName { get; set; }

        [Column(DbType = "VarChar(100)")]
        public string DisplayName { get; set; }
    }

    [Table(Name = "dbo.AuditedTableGroup")]
    public partial class AuditedTableGroup
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "Int NOT NULL IDENTITY", AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column(DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
        public string Name { get; set; }
    }

    public class AuditableDataContext : WinAppDataContext, IAuditableDataContext, IGetSequenceNumber
    {
        private static readonly ConcurrentDictionary<Type, Type> ResolverTypes = new ConcurrentDictionary<Type, Type>();
        private readonly Dictionary<Type, IAuditPropertyResolver> _resolvers = new Dictionary<Type, IAuditPropertyResolver>();
        private readonly List<INestAuditEntity> _nestAuditEntities = new List<INestAuditEntity>();
        private bool _auditing;

        public AuditableDataContext(string connection) : base(connection)
        {
        }

        public AuditableDataContext(string connection, bool isAudit) : base(connection)
        {
            IsToAudit = isAudit;
        }

        public AuditableDataContext(IDbConnection connection) : base(connection)
        {
        }

        public AuditableDataContext(string connection, MappingSource mappingSource) : base(connection, mappingSource)
        {
        }

        public AuditableDataContext(IDbConnection connection, MappingSource mappingSource) : base(connection, mappingSource)
        {
        }

        public MainAuditedTable MainAuditedTable { get; set; }

        public bool IsToAudit { get; set; }

        public Table<AuditRecord> AuditRecords => GetTable<AuditRecord>();

        public Table<AuditRecordField> AuditRecordFields => GetTable<AuditRecordField>();

        public Table<AuditedTable> AuditedTables => GetTable<AuditedTable>();

        public Table<AuditedTableGroup> AuditedTableGroups => GetTable<AuditedTableGroup>();

        public IQueryable<TEntity> GetEntities<TEntity>() where TEntity : class => GetTable<TEntity>();

        public void AddNestAuditEntity(INestAuditEntity nestAuditEntity)
        {
            _nestAuditEntities.Add(nestAuditEntity);
        }

        protected virtual IFieldAuditFactory GetAuditFactory() => null;

        public void SubmitChanges(bool isAudit)
        {
            var old = IsToAudit;
            IsToAudit = isAudit;
            try
            {
                SubmitChanges(ConflictMode.FailOnFirstConflict);
            }
            finally
            {
                IsToAudit = old;
            }
        }

        // The messages of a failed submit reach the user through the application's message handling; the submit itself is the same.
        public void SubmitChanges(ConflictMode conflictMode, ValidationMessageType validationMessageType)
        {
            SubmitChanges(conflictMode);
        }

        public override void SubmitChanges(ConflictMode failureMode)
        {
            if (!IsToAudit || _auditing)
            {
                base.SubmitChanges(failureMode);
                return;
            }
            var main = MainAuditedTable;
            var changes = GetChangeSet();
            var audited = new List<AuditedEntity>();
            foreach (var e in changes.Updates.Where(IsAudited))
            {
                var ae = NewAuditedEntity(e, AuditAction.Update);
                var table = GetTable(Mapping.GetMetaType(e.GetType()).InheritanceRoot.Type);
                ae.OriginalEntity = table.GetOriginalEntityState(e);
                foreach (var m in table.GetModifiedMembers(e).Where(m => !Ignored(m.Member)))
                {
                    ae.ModifiedProperties.Add(new ModifiedEntityProperty { MemberName = m.Member.Name, OldValue = m.OriginalValue, NewValue = m.CurrentValue });
                }
                audited.Add(ae);
            }
            foreach (var e in changes.Deletes.Where(IsAudited))
            {
                var ae = NewAuditedEntity(e, AuditAction.Delete);
                ae.ModifiedProperties.AddRange(Columns(e).Select(m => new ModifiedEntityProperty { MemberName = m.Name, OldValue = m.MemberAccessor.GetBoxedValue(e) }));
                audited.Add(ae);
            }
            var inserts = changes.Inserts.Where(IsAudited).ToList();
            // Inside a TransactionScope the changes and their audit records go in the ambient transaction, as LINQ to SQL does.
            bool ownTransaction = Transaction == null && System.Transactions.Transaction.Current == null;
            bool opened = false;
            if (ownTransaction)
            {
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();
                    opened = true;
                }
                Transaction = Connection.BeginTransaction();
            }
            try
            {
                base.SubmitChanges(failureMode);
                foreach (var e in inserts)
                {
                    var ae = NewAuditedEntity(e, AuditAction.Insert);
                    ae.ModifiedProperties.AddRange(Columns(e).Select(m => new ModifiedEntityProperty { MemberName = m.Name, NewValue = m.MemberAccessor.GetBoxedValue(e) }));
                    audited.Insert(0, ae);
                }
                foreach (var nest in (main?.NestAuditEntities ?? Enumerable.Empty<INestAuditEntity>()).Concat(_nestAuditEntities).Distinct())
                {
                    if (audited.Any(a => ReferenceEquals(a.Entity, nest))) continue;
                    var ae = NewAuditedEntity(nest, AuditAction.Update);
                    ae.ModifiedProperties.AddRange(Columns(nest).Select(m => new ModifiedEntityProperty { MemberName = m.Name, NewValue = m.MemberAccessor.GetBoxedValue(nest) }));
                    audited.Add(ae);
                }
                var records = BuildRecords(main, audited);
                if (records.Count > 0)
                {
                    _auditing = true;
                    try
                    {
                        AuditRecords.InsertAllOnSubmit(records);
                        base.SubmitChanges(failureMode);
                    }
                    finally
                    {
                        _auditing = false;
                    }
                }
                if (ownTransaction)
                {
                    Transaction.Commit();
                }
                if (main != null)
                {
                    main.AuditRecords = records;
                }
                MainAuditedTable = null;
                _nestAuditEntities.Clear();
            }
            catch
            {
                if (ownTransaction)
                {
                    Transaction.Rollback();
                }
                throw;
            }
            finally
            {
                if (ownTransaction)
                {
                    Transaction.Dispose();
                    Transaction = null;
                    if (opened)
                    {
                        Connection.Close();
                    }
                }
            }
        }

        private List<AuditRecord> BuildRecords(MainAuditedTable main, List<AuditedEntity> audited)
        {
            var records = new List<AuditRecord>();
            if (main == null)
            {
                foreach (var ae in audited)
                {
                    var record = NewRecord(ae.Action, ae.EntityTable, ae.EntityTableKey);
                    record.AuditRecordFields.AddRange(BuildFields(null, ae));
                    records.Add(record);
                }
                return records;
            }
            var type = main.TableType ?? main.Entity?.GetType() ?? main.VirtualAuditedTableSetting?.AuditedType;
            string table = main.VirtualAuditedTableSetting?.Name ?? (type != null ? TableName(type) : null);
            var action = main.ActionGiven ? main.Action
                : audited.FirstOrDefault(a => ReferenceEquals(a.Entity, main.Entity))?.Action ?? AuditAction.Update;
            var mainRecord = NewRecord(action, table, main.Entity != null && IsMapped(main.Entity.GetType()) ? Key(main.Entity) : null);
            foreach (var ae in audited)
            {
                mainRecord.AuditRecordFields.AddRange(BuildFields(main, ae));
            }
            records.Add(mainRecord);
            return records;
        }

        private IEnumerable<AuditRecordField> BuildFields(MainAuditedTable main, AuditedEntity ae)
        {
            var builder = (main != null ? GetAuditFactory()?.CreateFieldAudit(main, this, ae) : null)
                ?? new DefaultFieldAudit(main, this, ae);
            return builder.Build();
        }

        private AuditRecord NewRecord(AuditAction action, string table, string key)
        {
            return new AuditRecord { Action = (byte)action, AuditDate = DateTime.Now, EntityTable = table, EntityTableKey = key, UserName = App.UserName };
        }

        private AuditedEntity NewAuditedEntity(object entity, AuditAction action)
        {
            return new AuditedEntity(entity, action) { EntityTable = TableName(entity.GetType()), EntityTableKey = Key(entity) };
        }

        private bool IsAudited(object entity) => !(entity is AuditRecord) && !(entity is AuditRecordField);

        private bool IsMapped(Type type) => Mapping.GetTable(type) != null;

        private static bool Ignored(MemberInfo member) => member.GetCustomAttribute<AuditIgnoreAttribute>() != null;

        private IEnumerable<MetaDataMember> Columns(object entity)
        {
            return Mapping.GetMetaType(entity.GetType()).PersistentDataMembers.Where(m => !m.IsAssociation && !Ignored(m.Member));
        }

        public string TableName(Type type) => AuditHelper.StripSchema(Mapping.GetTable(type)?.TableName ?? type.Name);

        public string Key(object entity)
        {
            var ids = Mapping.GetMetaType(entity.GetType()).IdentityMembers;
            return string.Join(",", ids.Select(m => AuditHelper.FormatValue(m.MemberAccessor.GetBoxedValue(entity))));
        }

        // The resolver of an entity type is the class deriving AuditPropertyResolver<T> beside the entity.
        public IAuditPropertyResolver GetPropertyResolver(Type entityType)
        {
            if (_resolvers.TryGetValue(entityType, out var resolver)) return resolver;
            var type = ResolverTypes.GetOrAdd(entityType, t => SafeTypes(t.Assembly).FirstOrDefault(r => !r.IsAbstract
                && typeof(IAuditPropertyResolver).IsAssignableFrom(r) && r.BaseType != null && r.BaseType.IsGenericType
                && r.BaseType.GetGenericTypeDefinition() == typeof(AuditPropertyResolver<>) && r.BaseType.GetGenericArguments()[0] == t));
            resolver = type == null ? null : (IAuditPropertyResolver)Activator.CreateInstance(type, (IAuditableDataContext)this);
            _resolvers[entityType] = resolver;
            return resolver;
        }

        private static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }

    // Wraps an AuditableDataContext the way WinApp's AbstractDataContextWrapper wraps its context.
    public abstract class AuditableDataContextWrapper : AbstractDataContextWrapper, IAuditableDataContextWrapper
    {
        protected AuditableDataContextWrapper(AuditableDataContext dc) : base(dc)
        {
        }

        private AuditableDataContext AuditableContext => (AuditableDataContext)_dc;

        public MainAuditedTable MainAuditedTable
        {
            set { AuditableContext.MainAuditedTable = value; }
        }

        public bool IsToAudit
        {
            get { return AuditableContext.IsToAudit; }
            set { AuditableContext.IsToAudit = value; }
        }

        public void AddNestAuditEntity(INestAuditEntity nestAuditEntity)
        {
            AuditableContext.AddNestAuditEntity(nestAuditEntity);
        }

        public void SubmitChanges(bool isAudit)
        {
            AuditableContext.SubmitChanges(isAudit);
        }
    }
}
