/*
 * Fills a lookup editor with medication routes under the caption "Routes". Each route becomes an
 * ID and name pair, and the list is sorted alphabetically by name.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class MedicationRouteLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get
            {
                // Each read of this property creates a new data context, so the list reflects the
                // stored routes at that moment.
                return L.Get<IDataContextWrapperFactory>()
                    .Create()
                    .Routes
                    .Select(e => new IDName() {ID = e.ID, Name = e.Name})
                    .OrderBy(e=>e.Name)
                    .ToList();
            }
        }

        protected override string Caption
        {
            get { return "Routes"; }
        }
    }
}
