/*
 * Turns the tab rows that CustomTabDAO returns for an entity type into list items carrying ID,
 * Inactive, Name, Code and the DisplayWay text.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class CustomTabList : UIListData
    {
        public string DisplayWay { get; set; }

        public static List<CustomTabList> GetList(int customEntityTypeID)
        {
            return CustomTabDAO.GetList(customEntityTypeID).Select(entity => new CustomTabList
            {
                ID = entity.ID,
                Inactive = entity.Inactive,
                Name = entity.Name,
                Code = entity.Code,
                DisplayWay = entity.DisplayWay
            }).ToList();
        }

        public static List<CustomTabList> GetList(int customEntityTypeID, CustomTabDisplayWay displayWay)
        {
            // Keeps only rows whose numeric DisplayWayID equals the enum's integer value, for
            // example only Grid tabs. The copied DisplayWay is the text form, not the ID.
            return CustomTabDAO.GetList(customEntityTypeID).Where(p => p.DisplayWayID == (int)displayWay).Select(entity => new CustomTabList
            {
                ID = entity.ID,
                Inactive = entity.Inactive,
                Name = entity.Name,
                Code = entity.Code,
                DisplayWay = entity.DisplayWay
            }).ToList();
        }
    }
}
