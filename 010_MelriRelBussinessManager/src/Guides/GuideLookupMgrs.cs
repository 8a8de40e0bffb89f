// Look-ups of the guide dictionaries the patient records use: lab names, health maintenance templates, note and letter types.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Guides
{
    public static partial class LabNameMgr
    {
        /// <summary>
        /// The query is not run here, so callers can add filters that still run in the database.
        /// </summary>
        public static IQueryable<LabName> GetList(IDataContextWrapper dc)
        {
            return dc.GetEntities<LabName>();
        }

        public static IList<LabName> GetActiveList(IDataContextWrapper dc)
        {
            // Inactive lab names are left out, and the query runs here to return a materialised
            // list.
            return dc.GetEntities<LabName>().Where(x => !x.Inactive).ToList();
        }
    }

    public static partial class HMTemplateMgr
    {
        public static HMTemplate GetSingle(IDataContextWrapper dc, int id)
        {
            return DAOHelper.GetSingle<HMTemplate>(dc, id);
        }
    }

    public static class NoteLetterTypeMgr
    {
        public static IQueryable<NoteLetterType> GetList(IDataContextWrapper dc, bool isNote)
        {
            return NoteLetterTypeDAO.GetList(dc, isNote);
        }

        public static NoteLetterType GetSingle(IDataContextWrapper dc, int? id)
        {
            // A null ID returns null without querying, and an ID with no matching row also returns
            // null.
            return id.HasValue ? dc.GetEntities<NoteLetterType>().FirstOrDefault(x => x.ID == id.Value) : null;
        }

        // Saves the note types added or changed on the context.
        public static void SaveOrUpdate(IDataContextWrapper dc)
        {
            // Unlike PatientDefaultDataMgr.Save, no MainAuditedTable is set on the context before
            // the changes are submitted.
            dc.SubmitChanges();
        }
    }
}
