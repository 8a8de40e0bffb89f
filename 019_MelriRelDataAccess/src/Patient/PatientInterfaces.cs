// Contracts of the patient-owned entities: the owning patient and the copy of edited values onto a tracked row.
using System;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Interfaces
{
    public interface IPatient
    {
        Patient Patient { get; set; }
    }

    public interface IMapEntity<T>
    {
        void Map(T target, IGetSequenceNumber dc);
    }
}

namespace MelriRel.DataAccess
{
    // Copies the mapped column values of one entity onto another of the same type. The key and the row
    // version stay; the creation stamp is kept on a row that already has one.
    public static class EntityMapper
    {
        public static void Copy<T>(T source, T target) where T : class
        {
            if (source == null || target == null || ReferenceEquals(source, target))
            {
                return;
            }
            var foreignKeys = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => p.GetCustomAttribute<AssociationAttribute>())
                .Where(a => a != null && a.IsForeignKey).Select(a => a.ThisKey).ToList();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ColumnAttribute column = property.GetCustomAttribute<ColumnAttribute>();
                if (column == null || column.IsPrimaryKey || column.IsVersion || !property.CanWrite)
                {
                    continue;
                }
                if ((property.Name == "CreatedDate" || property.Name == "CreatedBy") && !IsDefault(property.GetValue(target)))
                {
                    continue;
                }
                object value = property.GetValue(source);
                // An unset required key (0) on an edited copy never moves a stored row to another owner.
                if (value is int && (int)value == 0 && foreignKeys.Contains(property.Name))
                {
                    continue;
                }
                property.SetValue(target, value);
            }
        }

        // Stamps the record history of a row being written (called from the entities' OnValidate).
        public static void Stamp(object entity, ChangeAction action)
        {
            if (action != ChangeAction.Insert && action != ChangeAction.Update)
            {
                return;
            }
            DateTime now = DateTime.Now;
            if (action == ChangeAction.Insert)
            {
                SetIfDefault(entity, "CreatedDate", now);
                SetIfDefault(entity, "CreatedBy", App.UserName);
            }
            Set(entity, "ModifiedDate", now);
            Set(entity, "ModifiedBy", App.UserName ?? GetValue(entity, "ModifiedBy"));
        }

        private static object GetValue(object entity, string name)
        {
            return entity.GetType().GetProperty(name)?.GetValue(entity);
        }

        private static void SetIfDefault(object entity, string name, object value)
        {
            if (IsDefault(GetValue(entity, name)))
            {
                Set(entity, name, value);
            }
        }

        private static void Set(object entity, string name, object value)
        {
            PropertyInfo property = entity.GetType().GetProperty(name);
            if (property != null && property.CanWrite && (value == null || property.PropertyType.IsAssignableFrom(value.GetType()) || Nullable.GetUnderlyingType(property.PropertyType) == value.GetType()))
            {
                property.SetValue(entity, value);
            }
        }

        private static bool IsDefault(object value)
        {
            return value == null || (value is DateTime && (DateTime)value == default(DateTime));
        }
    }
}
