/*
 * Lookup editor whose items are the members of the ProblemServiceLocation enum as EnumHelper
 * returns them, with no sorting applied here, under the caption "Service Location".
 */
using System.Collections.Generic;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataControls
{
    public class ProblemServiceLocationLookUpEdit : BaseLookUpEdit
    {
        #region Protected Properties

        protected override List<IDName> DataSource => EnumHelper.GetMembers(typeof(ProblemServiceLocation));

        protected override string Caption => "Service Location";

        #endregion
    }
}
