// Keeps log tables from growing without bound.
using System;
using System.Data.SqlClient;

namespace MelriRel.DataAccess.ModuleHelpers
{
    public static class BigDataHelper
    {
        public const int MaxRowsCount = 100000;

        // When the entity's table holds more than MaxRowsCount rows, deletes the oldest (lowest ID) beyond that count.
        public static void DeleteRecordsIfRowsCountExceedMax(IDataContextWrapper dc, Type entityType)
        {
            string table = dc.DataContext.Mapping.GetTable(entityType).TableName;
            dc.ExecuteNonQuery("IF (SELECT COUNT(*) FROM " + table + ") > @Max DELETE FROM " + table +
                " WHERE ID NOT IN (SELECT TOP (@Max) ID FROM " + table + " ORDER BY ID DESC)",
                new[] { new SqlParameter("@Max", MaxRowsCount) });
        }
    }
}
