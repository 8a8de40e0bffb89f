/*
 * Contract for loading SlimCustomTab items through a caller-supplied data context: all of them,
 * the list for one entity type ID, or a single item for that entity type.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    public interface ISlimCustomTabFactory
    {
        IList<SlimCustomTab> GetList(IGMDataContextWrapper dc, int entityTypeID);

        SlimCustomTab GetSingleByEntityType(IGMDataContextWrapper dc, int entityTypeID);

        IList<SlimCustomTab> GetList(IGMDataContextWrapper dc);
    }
}
