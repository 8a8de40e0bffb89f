// Shared steps of the configuration DAOs: stamping record history and copying mapped columns.
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Configuration
{
    internal static class ConfigDAOHelper
    {
        // Sets Created*/Modified* where the entity has them; Created* only for a new row.
        public static void Stamp(object entity, bool isNew)
        {
            var now = DateTime.Now;
            if (isNew)
            {
                Set(entity, "CreatedDate", now);
                Set(entity, "CreatedBy", App.UserName);
            }
            Set(entity, "ModifiedDate", now);
            Set(entity, "ModifiedBy", App.UserName);
        }

        // A detached copy of the mapped columns, without the key and code, ready to be added as new.
        public static T CopyForInsert<T>(T source) where T : class, new()
        {
            if (source == null)
                return null;
            var copy = new T();
            foreach (var p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var column = p.GetCustomAttribute<ColumnAttribute>();
                if (column == null || column.IsPrimaryKey || !p.CanWrite || p.Name == "Code")
                    continue;
                p.SetValue(copy, p.GetValue(source));
            }
            return copy;
        }

        public static string RemoveWhiteSpace(string value)
        {
            return (value ?? string.Empty).Replace(" ", string.Empty);
        }

        private static void Set(object entity, string name, object value)
        {
            var p = entity.GetType().GetProperty(name);
            if (p != null && p.CanWrite && p.PropertyType.IsAssignableFrom(value.GetType()))
                p.SetValue(entity, value);
        }
    }
}
