/*
 * Loads every workflow, inactive ones included, sorted by name, and turns each into a WorkflowList
 * row with its ID, code, name, description and inactive flag.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules.DataAccess;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.WorkflowManagement
{
    // The rows of the workflow pick list.
    public class WorkflowList : UIListData
    {
        public string Description { get; set; }

        public static List<WorkflowList> GetList()
        {
            return L.Get<IGMDataContextWrapperFactory>().Create().Workflows.OrderBy(w => w.Name).Select(w => new WorkflowList
            {
                ID = w.ID,
                Code = w.Code,
                Name = w.Name,
                Description = w.Description,
                Inactive = w.Inactive
            }).ToList();
        }
    }
}
