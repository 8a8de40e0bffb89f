/*
 * A lookup editor of immunization manufacturers, captioned "Manufacturers". Each read of
 * DataSource queries a new data context, maps the rows to ID/name pairs and orders them by name.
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
    public class ImmunizationManufacturerLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get
            {
                var dc = L.Get<IDataContextWrapperFactory>().Create(false);
                // ToList runs the deferred query at once, so the list holds a snapshot taken when
                // DataSource is read.
                return (from e in dc.ImmunizationManufacturers
                        select new IDName { ID = e.ID, Name = e.Name } into e
                        orderby e.Name
                        select e).ToList();
            }
        }

        protected override string Caption => "Manufacturers";
    }
}
