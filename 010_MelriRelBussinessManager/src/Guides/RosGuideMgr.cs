/*
 * Static layer for RosGuide records in which each member passes its arguments unchanged to
 * RosGuideDAO and returns its result. The fetch by ID, Add and Update take the caller's context,
 * while the list, code lookup, copy fetch and delete do not. Add takes three tabs labelled
 * positive, negative and other, Update pairs each of those tabs with a list of fields, and both
 * return the DAO's int.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using System.Linq;

namespace MelriRel.BussinessManager.Guides
{
    public static class RosGuideMgr
    {
        public static IQueryable<RosGuide> GetList()
        {
            return RosGuideDAO.GetList();
        }
        
        public static RosGuide GetSingle(IDataContextWrapper dc, int id)
        {
            return RosGuideDAO.GetSingle(dc, id);
        }

        public static RosGuide GetSingleByCode(string code)
        {
            return RosGuideDAO.GetSingleByCode(code);
        }

        public static RosGuide GetSingleForCopy(int id)
        {
            return RosGuideDAO.GetSingleForCopy(id);
        }
        
        public static int Add(IDataContextWrapper dc, RosGuide entity, bool isCopy,
            CustomTab positiveCustomTab,
            CustomTab negativeCustomTab, CustomTab otherCustomTab)
        {
            return RosGuideDAO.Add(dc, entity, isCopy, positiveCustomTab,
                negativeCustomTab, otherCustomTab);
        }
        
        public static int Update(IDataContextWrapper dc, RosGuide entity, 
            Tuple<CustomTab, IList<CustomTabField>> positive,
            Tuple<CustomTab, IList<CustomTabField>> negative, 
            Tuple<CustomTab, IList<CustomTabField>> other)
        {
            return RosGuideDAO.Update(dc, entity, positive,
                negative, other);
        }
        
        public static void Delete(int id)
        {
            RosGuideDAO.Delete(id);
        }
    }
}
