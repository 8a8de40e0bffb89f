/*
 * A lookup editor of immunization devices. On each read it opens a data context, projects each
 * device to an ID/name pair and sorts the pairs by name.
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using System.Collections.Generic;

namespace MelriRel.DataControls
{
    public class ImmunizationDeviceLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get
            {
                var dc = L.Get<IDataContextWrapperFactory>().Create(false);
                // The query stays deferred until ToList, so the projection and ordering are part
                // of the query that ToList runs.
                return (from e in dc.ImmunizationDevices
                        select new IDName { ID = e.ID, Name = e.Name } into e
                        orderby e.Name
                        select e).ToList();
            }
        }

        protected override string Caption => "Devices";
    }
}
