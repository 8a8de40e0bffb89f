/*
 * Records a setting's Value in the audit trail after expanding a few abbreviations.
 */
namespace WinApp.GeneralModules.DataAccess.Entities
{
    using System;
    using Doddle.Linq.Audit;
    using Doddle.Linq.Audit.LinqToSql;

    public class SettingAuditResolver : AuditPropertyResolver<Setting>
    {
        public SettingAuditResolver(IAuditableDataContext dc)
            : base(dc)
        {
        }

        protected override void PrepareAuditableTables(IAuditableDataContext dc)
        {
            string tableName = TableHelper.GetTableNameWithoutSchema(typeof(Setting));
            // This registers "Value", the same name that CustomizeProperties uses.
            AudMemoryData.AddAuditableTableResult(dc, tableName, "Value", "varchar");
        }

        protected override void CustomizeProperties(IAuditableDataContext dc)
        {
            CustomizeProperty(
                p => p.Value,
                value => GetValueNames(value),
                "Value"
                );
        }

        /// <summary>
        /// Replaces every underscore with a space, every uppercase M with Month and every uppercase
        /// Y with Year. The replacements are ordinal and case-sensitive, e.g. "6_M" becomes "6
        /// Month". A null value stays null.
        /// </summary>
        private string GetValueNames(string value)
        {
            return value?.Replace("_", " ").Replace("M", "Month").Replace("Y", "Year");
        }
    }
}
