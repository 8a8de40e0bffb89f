/*
 * Validates integer cells in a DevExpress GridView, treating zero as empty; the nullable overload
 * also treats null as empty. Each call sets the column error to the given text when the value is
 * empty and clears it otherwise, so calling it on every validation pass keeps the error marker in
 * step with the value.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Resources;

namespace MelriRel.HL7Connector.Forms
{
    public static class HL7UIHelper
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="grv"></param>
        /// <param name="value"></param>
        /// <param name="col"></param>
		/// <param name="errorText"></param>
        /// <returns></returns>
        public static bool IsIntEmpty(GridView grv, int value, GridColumn col, string errorText)
        {
            if (value == 0)
            {
                grv.SetColumnError(col, errorText);
                return true;
            }

            // An empty string clears any error left by an earlier call.
            grv.SetColumnError(col, string.Empty);
            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="grv"></param>
        /// <param name="value"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public static bool IsIntEmpty(GridView grv, int? value, GridColumn col, string errorText)
        {
            // A null value counts as empty, just like 0.
            if (value == null || value == 0)
            {
                grv.SetColumnError(col, errorText);
                return true;
            }

            grv.SetColumnError(col, string.Empty);
            return false;
        }
    }
}
