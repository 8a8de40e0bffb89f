using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.Accessor
{
    /// <summary>
    /// Access data of table [GridLayout].
    /// </summary>
    public static class GridLayoutDAO
    {
        /// <summary>
        /// Access data of table [GridLayout].
        /// </summary>
        /// <param name="dc"> Specified datacontext. </param>
        /// <param name="tableType">GridLayout table type</param>
        /// <param name="tableID">Object ID</param>
        /// <returns>The object of GridLayout</returns>
        public static List<GridLayout> GetGridLayouts(IGMDataContextWrapper dc, GridLayoutTableType tableType, int tableID)
        {
            // Layouts are kept per user: only rows whose ModifiedBy matches the current user name
            // are returned.
            return dc.GetEntities<GridLayout>().Where(p => p.TableType == tableType.ToString() && p.TableID == tableID && p.ModifiedBy == App.UserName).ToList();
        }

        /// <summary>
        /// Saves the grid layout.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <param name="tableType">Type of the table.</param>
        /// <param name="tableID">The table ID.</param>
        /// <param name="elements">The elements.</param>
        public static void SaveGridLayout(IGMDataContextWrapper dc, GridLayoutTableType tableType, int tableID, Dictionary<string, XElement> elements)
        {
            // The current user's rows are replaced, not merged. The delete is submitted on its own
            // first, so if the inserts then fail the old layout is already gone.
            DeleteGridLayout(dc, tableType, tableID);

            // One row per dictionary entry, with the key stored as GridType. An empty dictionary
            // simply clears the user's layout.
            for (int i = 0; i < elements.Count; i++)
            {
                var gridLayout = new GridLayout();
                gridLayout.LayoutXML = elements.ElementAt(i).Value;
                gridLayout.TableID = tableID;
                gridLayout.TableType = tableType.ToString();
                gridLayout.GridType = elements.ElementAt(i).Key;
                dc.InsertOnSubmit(gridLayout);
            }

            dc.SubmitChanges();
        }

        /// <summary>
        /// Deletes the grid layout.
        /// </summary>
        /// <param name="dc">Specified datacontext.</param>
        /// <param name="tableType">Type of the table.</param>
        /// <param name="tableID">The table ID.</param>
        private static void DeleteGridLayout(IGMDataContextWrapper dc, GridLayoutTableType tableType, int tableID)
        {
            // This must match the filter in GetGridLayouts so that only the current user's rows
            // are removed.
            var gridLayouts =
                dc.GetEntities<GridLayout>().Where(
                    p => p.TableType == tableType.ToString() && p.TableID == tableID && p.ModifiedBy == App.UserName);

            dc.DeleteAllOnSubmit(gridLayouts);
            dc.SubmitChanges();
        }

    }
}
