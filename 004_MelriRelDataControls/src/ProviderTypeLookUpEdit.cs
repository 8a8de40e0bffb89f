/*
 * Lists provider types from the ProviderTypes enum in an editor derived from the base not-null
 * look-up.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class ProviderTypeLookUpEdit : BaseNotNullLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // Keeps only the members whose ID is 16 or less.
            get { return EnumHelper.GetMembers(typeof(ProviderTypes)).Where(c => c.ID <= 16).ToList(); }
        }

        protected override string Caption
        {
            get { return "Provider Type"; }
        }
    }
}
