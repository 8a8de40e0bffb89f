/*
 * Turns one grid row of custom-field values into CustomFieldData records for a single entity,
 * updating stored records in place or creating new ones. GetOrCreateCellDatas walks the table's
 * CustomFieldDataColumn columns and copies each cell's text into the matching record. Multimedia
 * cells work differently: their value is written only when MultimediaChanged is set. In that case
 * GetMultimediaValue deletes the row's previous multimedia, then either returns the ID already
 * saved in UpdatedMultimediaID or saves the cell content as new multimedia. The three multimedia
 * properties are state shared between the caller and GetMultimediaValue.
 */
using System.Data;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using System.Collections.Generic;
using System.Linq;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class CustomFieldDataRow : DataRow
    {
        public int RowID { get; set; }  
        /// <summary>
        /// Text of the multimedia ID the row currently owns; GetMultimediaValue parses it to delete
        /// that multimedia and overwrites it after saving a new one.
        /// </summary>
        public string OrignialMultidediaID {get; set;}
        public int? UpdatedMultimediaID {get; set;}
        /// <summary>
        /// Gates every multimedia write: while false, multimedia cells keep the Data their stored
        /// record already had.
        /// </summary>
        public bool MultimediaChanged {get; set;}

        protected internal CustomFieldDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// Null items count as empty strings, so the row is empty only if every cell is blank; a
        /// row with no cells also returns true.
        /// </summary>
        public bool AllCellEmpty()
        {
            foreach (var item in ItemArray)
            {
                if (!StringHelper.IsBlank((item == null ? string.Empty : item.ToString())))
                    return false;
            }
            return true;
        }

        public IList<CustomFieldData> GetOrCreateCellDatas(IGMDataContextWrapper dc,
                                IList<CustomFieldData> dbDatas,
                                CustomFieldEntityID entityID
                                )
        {
            var ret = new List<CustomFieldData>();

            foreach (var col in Table.Columns.OfType<CustomFieldDataColumn>())
            {
                // Matching on both RowID and field ID updates the stored record for this cell
                // instead of adding a duplicate.
                var cellData = dbDatas.FirstOrDefault(d => d.RowID == RowID && d.FieldID == col.Field?.ID);
                if (cellData == null)
                {
                    cellData = new CustomFieldData() { RowID = RowID, IsDefault = entityID.IsDefaultValue };
                }

                cellData.EntityTypeID = entityID.EntityTypeID;
                cellData.EntityID = entityID.EntityID;
                cellData.TabID = col.Field.TabID;
                cellData.FieldID = col.Field.ID;

                // An unchanged multimedia cell keeps its existing Data, which is null for a newly
                // created record.
                if (col.Field.DataTypeID == (int)CustomFieldDataTypeID.Multimedia)
                {
                    if (MultimediaChanged)
                        cellData.Data = GetMultimediaValue(dc, col);
                }
                else
                    cellData.Data = this[col.ColumnName] == null ? null : this[col.ColumnName].ToString();

                ret.Add(cellData);
            }

            return ret;
        }

        private string GetMultimediaValue(IGMDataContextWrapper dc,
                                    CustomFieldDataColumn col
                                    )
        {
            if (!MultimediaChanged)
                return null;

            //If the old multimedia is still there, remove it.
            var oldMultimediaID = OrignialMultidediaID.Get_Null_Int();
            if (oldMultimediaID.HasValue && oldMultimediaID > 0)
            {
                // The old multimedia is deleted before the cell is checked, so clearing the cell
                // deletes it and stores null.
                MultimediaDAO.DeleteNonCommonMultimedia(oldMultimediaID.Value);
            }

            // Empty DataRow cells hold DBNull rather than null, which IsNull catches.
            if (this[col.ColumnName] == null || IsNull(col.ColumnName))
                return null;

            //Return the new multimedia id
            if (UpdatedMultimediaID.HasValue && UpdatedMultimediaID > 0)
                return UpdatedMultimediaID.Value.ToString();

            //Create a new multimedia id.
            var m = MultimediaPersister.Instance.Save(dc, this[col.ColumnName].ToString(), (int)MultimediaType.CustomField.ID, null, null, null, "", true);
            // The new ID is recorded only when the persister returned a multimedia object.
            if (m?.Multimedia != null)
                OrignialMultidediaID = m.MultimediaID.ToString();

            // Clearing the flag stops a later call from deleting the multimedia just saved, which
            // is now in OrignialMultidediaID.
            UpdatedMultimediaID = null;
            MultimediaChanged = false;

            return m?.MultimediaID.ToString();
        }
    }
}
