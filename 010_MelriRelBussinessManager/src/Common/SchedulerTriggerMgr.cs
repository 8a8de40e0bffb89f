/*
 * Wraps SchedulerTriggerDAO for loading and saving scheduler triggers. It adds a shortcut for the
 * Lytec enable type and a direct LINQ lookup of an enabled trigger by ID.
 */
using System.Linq;
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Common;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;

namespace MelriRel.BussinessManager.Common
{
	public static class SchedulerTriggerMgr
	{
		public static SchedulerTrigger GetSingle(IDataContextWrapper dc, 
            ScheduleUseType type,
            ScheduleEnableType enableType)
		{
			return SchedulerTriggerDAO.GetSingle(dc, type, enableType);
		}

        public static SchedulerTrigger GetEnabledLytecTrigger(IDataContextWrapper dc,
            ScheduleUseType type)
		{
			// Same DAO call as GetSingle, with the enable type fixed to ScheduleEnableType.Lytec.
			return SchedulerTriggerDAO.GetSingle(dc, type, ScheduleEnableType.Lytec);
		}
        public static SchedulerTrigger GetEnabledTrigger(IDataContextWrapper dc,
            int id)
        {
            // Returns null when no trigger has that ID or when the trigger's HasEnabled is not
            // true.
            return dc.SchedulerTriggers.Where(x=>x.ID==id && x.HasEnabled==true).FirstOrDefault();
        }

		public static void SaveOrUpdate(IDataContextWrapper dc, SchedulerTrigger entity)
		{
			SchedulerTriggerDAO.SaveOrUpdate(dc, entity);
		}
	}
}
