/*
 * Resolves an entity type's mapped table name, falling back to the class name, and can strip
 * schema and brackets; the explicit ITableHelper members forward to the static methods.
 */
using System;
using System.Data.Linq.Mapping;
using System.Reflection;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.DataAccess
{
    // The table a LINQ to SQL entity class is mapped to, read from its [Table] attribute.
    public class TableHelper : ITableHelper
    {
        public static string GetTableName(Type entityType)
        {
            // Passing true also finds a [Table] declared on a base class.
            var table = entityType.GetCustomAttribute<TableAttribute>(true);
            // No attribute, or one with a blank Name, gives the class name.
            return string.IsNullOrEmpty(table?.Name) ? entityType.Name : table.Name;
        }

        // "dbo.Tol_Schedule" gives "Tol_Schedule".
        public static string GetTableNameWithoutSchema(Type entityType)
        {
            var name = GetTableName(entityType);
            var dot = name.LastIndexOf('.');
            // "[dbo].[Tol_Schedule]" cuts after the dot at index 5 to "[Tol_Schedule]", then trims
            // to "Tol_Schedule".
            return (dot >= 0 ? name.Substring(dot + 1) : name).Trim('[', ']');
        }

        string ITableHelper.GetTableName(Type entityType) => GetTableName(entityType);

        string ITableHelper.GetTableNameWithoutSchema(Type entityType) => GetTableNameWithoutSchema(entityType);
    }
}
