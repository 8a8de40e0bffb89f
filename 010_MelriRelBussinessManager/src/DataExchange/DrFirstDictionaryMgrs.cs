// What the DrFirst download and the C-CDA import ask of the allergy, medication and vaccine dictionaries: find by ID or name, add, update, delete.
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.BussinessManager.Guides
{
    public static partial class AllergyMgr
    {
        /// <summary>
        /// Exact name match, compared as the data source compares strings; with duplicate names the
        /// first row found is returned, and null when none matches.
        /// </summary>
        public static Allergy GetSingleByName(IDataContextWrapper dc, string name) => dc.GetEntities<Allergy>().FirstOrDefault(x => x.Name == name);

        public static void Add(IDataContextWrapper dc, Allergy allergy, bool validate)
        {
            // When validation is asked for and fails, nothing is inserted and no error is raised.
            if (validate && !allergy.Validate(dc).IsValid) return;
            allergy.CreatedDate = allergy.ModifiedDate = DateTime.Now;
            allergy.CreatedBy = allergy.ModifiedBy = App.UserName;
            dc.InsertOnSubmit(allergy);
            // The insert is saved at once, so any other change pending on dc is submitted with it.
            dc.SubmitChanges();
        }

        /// <summary>
        /// The allergy must already be tracked by dc; only the modification stamps are set here
        /// before all pending changes are submitted.
        /// </summary>
        public static void Update(IDataContextWrapper dc, Allergy allergy)
        {
            allergy.ModifiedDate = DateTime.Now;
            allergy.ModifiedBy = App.UserName;
            dc.SubmitChanges();
        }

        /// <summary>
        /// A permanent delete; an ID with no row is ignored and nothing is submitted.
        /// </summary>
        public static void Delete(IDataContextWrapper dc, int id)
        {
            var allergy = dc.GetEntities<Allergy>().FirstOrDefault(x => x.ID == id);
            if (allergy == null) return;
            dc.DeleteOnSubmit(allergy);
            dc.SubmitChanges();
        }
    }

    public static partial class MedicationMgr
    {
        public static Medication GetSingle(IDataContextWrapper dc, int id) => dc.GetEntities<Medication>().FirstOrDefault(x => x.ID == id);

        public static Medication GetSingleByName(IDataContextWrapper dc, string name) => dc.GetEntities<Medication>().FirstOrDefault(x => x.Name == name);
    }

    public static partial class ImmunizationMgr
    {
        public static Immunization GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            // Both the query name and each stored name lose all white space, so "Flu Vaccine"
            // matches "FluVaccine"; a blank name returns null without a query.
            string key = DAOHelper.RemoveWhiteSpace(name);
            // AsEnumerable loads the whole table because RemoveWhiteSpace runs in .NET, not in the
            // database.
            return key.Length == 0 ? null : dc.GetEntities<Immunization>().AsEnumerable().FirstOrDefault(x => DAOHelper.RemoveWhiteSpace(x.Name) == key);
        }
    }
}
