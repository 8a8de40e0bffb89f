/*
 * Lookup editor that lists the care plan referral statuses from the constant list. It sorts them
 * by name into a new list on each read, under the caption "Referal Statuses".
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class ReferalStatusLookUpEdit : BaseLookUpEdit
    {
        #region Protected Properties

        protected override List<IDName> DataSource => ConstantList.CarePlanReferalStatuses.OrderBy(e => e.Name).ToList();

        protected override string Caption => "Referal Statuses";

        #endregion
    }
}
