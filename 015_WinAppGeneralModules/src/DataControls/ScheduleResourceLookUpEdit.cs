/*
 * Lookup editor listing schedule resources as ID/Name pairs under the caption "Resource". Each
 * read of DataSource opens a new data context and runs a fresh query.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.Objects;
using WinApp.UICommon;
using WinApp.DataAccess.Connection;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Editors;
using WinApp.Editors.Controls;

namespace WinApp.GeneralModules.DataControls
{
    public class ScheduleResourceLookUpEdit : BaseLookUpEdit
    {
        public bool DesignMode => DesignHelper.IsDesignMode();

        protected override List<IDName> DataSource
        {
            get
            {
                // When DesignHelper reports design mode, an empty list is returned, so no data
                // context is created and no query runs.
                if (DesignMode)
                {
                    return new List<IDName>();
                }

                // The context is built from ConfigHelper.ConnString by the factory resolved
                // through L. No sorting is applied, so items keep the order
                // ScheduleResourceDAO.GetList returns.
                IGMDataContextWrapper context = L.Get<IGMDataContextWrapperFactory>().Create(ConfigHelper.ConnString);
                return ScheduleResourceDAO.GetList(context).Select(x => new IDName { ID = x.ID, Name = x.Name }).ToList();
            }
        }

        protected override string Caption
        {
            get
            {
                return "Resource";
            }
        }
    }
}
