/*
 * Makes custom tab field changes readable in the audit trail, and adds an editable wrapper for
 * custom tabs. The resolver registers two extra varchar audit columns on the field's table. It
 * then maps the data-type ID and the joined list-data text onto those same two names, DataType and
 * ListDatas, so the audit stores text rather than a bare key.
 */
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;
using BindingOriented.Adapters;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    public class CustomTabFieldAuditResolver : AuditPropertyResolver<CustomTabField>
    {
        public CustomTabFieldAuditResolver(IAuditableDataContext dc)
            : base(dc)
        {
        }

        protected override void CustomizeProperties(IAuditableDataContext dc)
        {
            CustomizeProperty(
                p => p.DataTypeID,
                id => GetDataTypeName(id),
                "DataType"
                );
            // JoinedListDataNames is already text, so the identity function records it unchanged
            // under ListDatas.
            CustomizeProperty(
                p => p.JoinedListDataNames,
                id => id,
                "ListDatas"
                );
        }

        /// <summary>
        /// Asks ICustomFieldService.GetPropertyByDataType for the type and returns its Name. An ID
        /// with no match is recorded as an empty string, not null.
        /// </summary>
        private string GetDataTypeName(int dataTypeID)
        {
            var type = L.Get<ICustomFieldService>().GetPropertyByDataType(dataTypeID);
            if (type != null)
                return type.Name;

            return string.Empty;
        }

        protected override void PrepareAuditableTables(IAuditableDataContext dc)
        {
            var tableName = TableHelper.GetTableNameWithoutSchema(typeof(CustomTabField));
            AudMemoryData.AddAuditableTableResult(dc, tableName, "DataType", "varchar");
            AudMemoryData.AddAuditableTableResult(dc, tableName, "ListDatas", "varchar");
        }
    }

    public class EditableCustomTab : EditableAdapter<CustomTab>
    {
        public EditableCustomTab(CustomTab entity) : base(entity)
        {
        }
    }
}
