/*
 * Feeds a grid lookup with temperature locations that carry their Inactive flag, sorted by name,
 * under the caption Temp Location.
 */
namespace MelriRel.DataControls
{
    using DataAccess;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp;
    using WinApp.Editors.Controls;
    using WinApp.Objects;
    using WinApp.UICommon;

    public sealed class VitalTemperationLocationLookUpEdit : IDNameGridLookUpEdit<IDNameInactive>
    {
        protected override string Caption
        {
            get { return "Temp Location"; }
        }

        protected override IList<IDNameInactive> GridDataSource
        {
            get
            {
                // The first ToList loads every location from a newly created context, so the
                // projection and the sort run in memory.
                return L.Get<IDataContextWrapperFactory>().Create(false).VitalTemperatureLocations.ToList()
                    .Select(e => new IDNameInactive(e.ID, e.Name, e.Inactive))
                    .OrderBy(e => e.Name)
                    .ToList();
            }
        }
    }
}
