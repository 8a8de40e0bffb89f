/*
 * A lookup editor of order categories. Each read pulls the categories through a new data context,
 * then maps them to ID/name pairs sorted by name.
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class OrderCategoryLookUpEdit : BaseLookUpEdit
    {
        protected override System.Collections.Generic.List<IDName> DataSource
        {
            get
            {
                var dc = L.Get<IDataContextWrapperFactory>().Create(false);
                // The first ToList loads every order category, so the projection and sort then run
                // in memory.
                return dc.OrderCategories
                     .ToList()
                     .Select(e => new IDName
                     {
                         ID = e.ID,
                         Name = e.Name
                     })
                     .OrderBy(e => e.Name)
                     .ToList();
            }
        }

        protected override string Caption => "Categories";
    }
}
