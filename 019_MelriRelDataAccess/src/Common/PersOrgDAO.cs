// Reads and saves PersOrg rows and links them to the dictionary entries that own them.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.DataAccess.Accessor.Common
{
    /// <summary>
    /// A single shared Instance carries the instance methods GetSingle, Add and Update; the static
    /// methods either take the caller's context or open their own DataContextWrapper(false) inside
    /// a using block, so it is disposed before they return.
    /// </summary>
    public class PersOrgDAO
    {
        /// <summary>
        /// GetSingleForCopy reaches GetSingle through this shared instance.
        /// </summary>
        public static readonly PersOrgDAO Instance = new PersOrgDAO();

        /// <summary>
        /// Looks the row up in the caller's context and returns null when no row has this ID.
        /// </summary>
        public PersOrg GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.PersOrgs.FirstOrDefault(x => x.ID == id);
        }

        // A detached copy of the row, not yet saved (ID 0, no code).
        public static PersOrg GetSingleForCopy(IDataContextWrapper dc, int id)
        {
            // A missing source gives null, so callers must check before editing the copy.
            PersOrg source = Instance.GetSingle(dc, id);
            if (source == null)
            {
                return null;
            }
            var copy = new PersOrg();
            // Every public property that can be both read and written is copied, not only the
            // mapped columns, unlike ConfigDAOHelper.CopyForInsert which filters on
            // ColumnAttribute.
            foreach (var property in typeof(PersOrg).GetProperties().Where(p => p.CanRead && p.CanWrite))
            {
                property.SetValue(copy, property.GetValue(source));
            }
            copy.ID = 0;
            // The code is cleared because GetSingleByCode finds a row by TypeID and Code together,
            // so the copy must not answer to the source's code.
            copy.Code = null;
            return copy;
        }

        public static PersOrg GetSingleByCode(int typeID, string code)
        {
            using (var dc = new DataContextWrapper(false))
            {
                return dc.PersOrgs.FirstOrDefault(x => x.TypeID == typeID && x.Code == code);
            }
        }

        // The ID of the dictionary entry of that type that owns PersOrg id, or 0 when none does.
        public static int GetSingleByType(PersOrgTypes type, int id)
        {
            using (var dc = new DataContextWrapper(false))
            {
                // GetContainerTable throws ArgumentOutOfRangeException for an unlisted type before
                // any SQL runs; only its fixed table names are joined into the text, and the id
                // goes in as a parameter.
                using (var reader = dc.ExecuteReader("SELECT ID FROM " + GetContainerTable(type) + " WHERE PersOrgID = @PersOrgID", new SqlParameter("@PersOrgID", id)))
                {
                    // Only the first row is read, and there is no ORDER BY. For example, if
                    // dbo.Dic_Attorney has an entry 12 with PersOrgID 5, then
                    // GetSingleByType(Attorney, 5) returns 12.
                    return reader.Read() ? reader.GetInt32(0) : 0;
                }
            }
        }

        // Saves the row with its owning entry (inserted when new) and the entry's custom field data; returns the entry's ID.
        public int Add(IDataContextWrapper dc, PersOrg persOrg, IPersOrg container, IList<CustomFieldData> datas, string directEmail, bool isCopy)
        {
            // isNew is true, so Created* and Modified* are all set to now and the current user.
            Stamp(persOrg, true);
            container.PersOrg = persOrg;
            // DirectEmail is written only when the container's type has such a property and the
            // text is not empty.
            SetDirectEmail(container, directEmail);
            // Only a container with ID 0 is inserted, into the table of its runtime type; an
            // existing container is saved by the SubmitChanges below.
            if (container.ID == 0)
            {
                dc.DataContext.GetTable(container.GetType()).InsertOnSubmit(container);
            }
            // The audit action is Copy when isCopy is true and Add otherwise.
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(container, isCopy ? AuditAction.Copy : AuditAction.Add);
            // Changes are submitted before the custom field data are saved, so that container.ID
            // holds the saved entry's ID that those rows are tied to.
            dc.SubmitChanges();
            SaveCustomFieldDatas(dc, container, datas, isCopy);
            // Returns the ID of the owning entry, not the PersOrg ID.
            return container.ID;
        }

        // directEmail.Item1 tells whether the referring physician's direct e-mail is replaced by Item2.
        public void Update(IDataContextWrapper dc, PersOrg entity, IList<CustomFieldData> datas, Tuple<bool, string> directEmail)
        {
            // With isNew false, Created* is filled only when CreatedDate still holds its default;
            // Modified* is always set.
            Stamp(entity, false);
            dc.MainAuditedTable = MainAuditedTable.CreateInstance(entity, AuditAction.Update);
            // A null tuple or a false Item1 leaves the e-mail untouched, and an empty Item2 also
            // writes nothing, because SetDirectEmail skips empty text.
            if (directEmail != null && directEmail.Item1)
            {
                // When no ReferringPhysician points at this PersOrg, physician is null and
                // SetDirectEmail does nothing.
                var physician = dc.GetEntities<ReferringPhysician>().FirstOrDefault(x => x.PersOrgID == entity.ID);
                SetDirectEmail(physician, directEmail.Item2);
            }
            dc.SubmitChanges();
            // The custom field data already carry the ID of the entry they belong to.
            int? entityID = datas?.Select(x => x.EntityID).FirstOrDefault(x => x.HasValue);
            // With datas null, or with no row carrying an EntityID, no custom field data are
            // saved.
            if (entityID.HasValue)
            {
                CustomFieldDataDAO.SaveOrUpdate(dc, datas, entityID.Value, true);
            }
        }

        // Marks the dictionary entry inactive; its PersOrg row stays for the records that point to it.
        public static void Delete(PersOrgTypes type, int entityID)
        {
            using (var dc = new DataContextWrapper(false))
            {
                // Sets Inactive on the dbo.Com_PersOrg row joined to the entry with this ID. The
                // entry row itself is not updated and nothing is removed, and an unknown ID
                // updates no rows.
                dc.ExecuteNonQuery("UPDATE p SET p.Inactive = 1 FROM dbo.Com_PersOrg p INNER JOIN " + GetContainerTable(type) + " c ON c.PersOrgID = p.ID WHERE c.ID = @ID",
                    new[] { new SqlParameter("@ID", entityID) });
            }
        }

        /// <summary>
        /// Each type maps to the entity type of the same name, except RelatedProvider, which maps
        /// to ReferringPhysician; any other value throws.
        /// </summary>
        public static CustomFieldEntityType GetCustomFieldEntityType(PersOrgTypes type)
        {
            switch (type)
            {
                case PersOrgTypes.Attorney: return CustomFieldEntityType.Attorney;
                case PersOrgTypes.Employer: return CustomFieldEntityType.Employer;
                case PersOrgTypes.Facility: return CustomFieldEntityType.Facility;
                case PersOrgTypes.RelatedProvider: return CustomFieldEntityType.ReferringPhysician;
                case PersOrgTypes.Location: return CustomFieldEntityType.Location;
                case PersOrgTypes.School: return CustomFieldEntityType.School;
                case PersOrgTypes.LabFacility: return CustomFieldEntityType.LabFacility;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Lists the same cases as GetCustomFieldEntityType; the result is pasted into SQL text by
        /// GetSingleByType and Delete.
        /// </summary>
        private static string GetContainerTable(PersOrgTypes type)
        {
            switch (type)
            {
                case PersOrgTypes.Attorney: return "dbo.Dic_Attorney";
                case PersOrgTypes.Employer: return "dbo.Dic_Employer";
                case PersOrgTypes.Facility: return "dbo.Dic_Facility";
                case PersOrgTypes.RelatedProvider: return "dbo.ReferringPhysician";
                case PersOrgTypes.Location: return "dbo.Dic_Location";
                case PersOrgTypes.School: return "dbo.School";
                case PersOrgTypes.LabFacility: return "dbo.Dic_LabFacility";
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Each timestamp reads DateTime.Now separately, so CreatedDate and ModifiedDate can differ
        /// slightly.
        /// </summary>
        private static void Stamp(PersOrg persOrg, bool isNew)
        {
            if (isNew || persOrg.CreatedDate == default(DateTime))
            {
                persOrg.CreatedDate = DateTime.Now;
                persOrg.CreatedBy = WinApp.App.UserName;
            }
            persOrg.ModifiedDate = DateTime.Now;
            persOrg.ModifiedBy = WinApp.App.UserName;
        }

        private static void SetDirectEmail(object container, string directEmail)
        {
            // The property is found by name through reflection; a null container yields a null
            // property, so nothing is set.
            var property = container?.GetType().GetProperty("DirectEmail");
            if (property != null && !string.IsNullOrEmpty(directEmail))
            {
                property.SetValue(container, directEmail);
            }
        }

        private static void SaveCustomFieldDatas(IDataContextWrapper dc, IPersOrg container, IList<CustomFieldData> datas, bool isCopy)
        {
            if (datas == null || datas.Count == 0)
            {
                return;
            }
            foreach (CustomFieldData data in datas)
            {
                // On a copy, each row's ID is reset to 0, so it no longer carries the ID of the
                // source entry's custom field data row.
                if (isCopy)
                {
                    data.ID = 0;
                }
                // Every row is pointed at the container's ID, which is known only after the
                // SubmitChanges in Add.
                data.EntityID = container.ID;
            }
            CustomFieldDataDAO.SaveOrUpdate(dc, datas, container.ID, true);
        }
    }
}
