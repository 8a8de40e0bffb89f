/*
 * Offers a fixed two-item authentication lookup and reports whether the chosen item is the one
 * with ID 1.
 */
using System.Collections.Generic;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    public class AuthticationTypeLookupEdit : BaseLookUpEdit
    {
        public bool IsIntegratedSecurity
        {
            get
            {
                // A null EditValue becomes an empty string before GetInt; the result is true only
                // when the value parses to 1, the ID of the Windows item below.
                return ((this.EditValue?.ToString() ?? "")).GetInt() == 1;
            }
        }

        protected override System.Collections.Generic.List<IDName> DataSource
        {
            get
            {
                var auth1 = new IDName(1, "Windows Authentication");
                var auth2 = new IDName(0, "SQL Server Authentication");
                return new List<IDName> { auth1, auth2 };
            }
        }

        protected override string Caption
        {
            get
            {
                return "Authentication";
            }
        }
    }
}
