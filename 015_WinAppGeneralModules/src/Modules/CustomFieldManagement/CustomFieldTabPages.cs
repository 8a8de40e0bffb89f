// The two page kinds of a custom tab: fields placed on a panel, or a grid with one row per record; and the data each page saves.
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class GeneralCustomFieldTabPage : CustomFieldTabPage
    {
        public GeneralCustomFieldTabPage(SlimCustomTab tab) : base(tab) { }
        public override CustomTabDisplayWay DisplayWay => CustomTabDisplayWay.General;

        // One record per field template, reusing the stored record of that field.
        public override IList<CustomFieldData> GetOrCreateCellDatas(IGMDataContextWrapper dc, EntityIDDefaultValue value)
        {
            // Loads the entity's stored records of this tab once, so each template can reuse its
            // own record by FieldID. If a field is stored twice, the first record is used.
            var stored = CustomFieldDataDAO.GetList(dc, Data.EntityTypeID, value.EntityID, Data.TabID).ToList();
            var service = L.Get<ICustomFieldService>();
            var ret = new List<CustomFieldData>();
            foreach (var template in this.Descendants<CustomFieldTemplate>())
            {
                var field = template.CustomField;
                // A new record takes IsDefault from value, while a reused record keeps its stored
                // IsDefault.
                var data = stored.FirstOrDefault(d => d.FieldID == field.ID) ?? new CustomFieldData { IsDefault = value.IsDefaultValue };
                // The keys are set on reused records too, so every returned record carries this
                // page's entity type and tab and the given entity.
                data.EntityTypeID = Data.EntityTypeID;
                data.EntityID = value.EntityID;
                data.TabID = Data.TabID;
                data.FieldID = field.ID;
                // The control's current value always overwrites Data, so an empty control still
                // yields a record with its empty edit value.
                data.Data = service.GetEditValue(dc, template.CustomControl);
                ret.Add(data);
            }
            return ret;
        }
    }

    public class GridCustomFieldTabPage : CustomFieldTabPage
    {
        public GridCustomFieldTabPage(SlimCustomTab tab) : base(tab) { }
        public override CustomTabDisplayWay DisplayWay => CustomTabDisplayWay.Grid;

        // The records of every row that has a value.
        public override IList<CustomFieldData> GetOrCreateCellDatas(IGMDataContextWrapper dc, EntityIDDefaultValue value)
        {
            var grid = this.Descendants<CustomFieldGrid>().FirstOrDefault();
            // With no grid, or a grid not bound to a CustomFieldDataTable, an empty list is
            // returned and nothing is saved.
            if (!(grid?.DataSource is CustomFieldDataTable table)) return new List<CustomFieldData>();
            // Commits the cell still being edited, so its value is in the table before the rows
            // are read.
            grid.MainView.PostEditor();
            var stored = CustomFieldDataDAO.GetList(dc, Data.EntityTypeID, value.EntityID, Data.TabID).ToList();
            var entityID = new CustomFieldEntityID(value.IsDefaultValue, Data.EntityTypeID, value.EntityID);
            var ret = new List<CustomFieldData>();
            // New rows are numbered after the highest stored RowID. For example, stored rows 1, 2
            // and 4 give new rows 5 and 6; with nothing stored, the first new row is 1.
            int nextRow = stored.Select(d => d.RowID ?? 0).DefaultIfEmpty(0).Max();
            // Deleted rows and rows whose cells are all empty are skipped and produce no records.
            foreach (var row in table.Rows.OfType<CustomFieldDataRow>().Where(r => r.RowState != System.Data.DataRowState.Deleted && !r.AllCellEmpty()))
            {
                // A RowID that is not positive marks a row not stored yet, and the number assigned
                // here is written back to the row.
                if (row.RowID <= 0) row.RowID = ++nextRow;
                ret.AddRange(row.GetOrCreateCellDatas(dc, stored, entityID));
            }
            return ret;
        }
    }
}
