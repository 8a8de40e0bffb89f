// Reads and saves job triggers.
using System;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess.Accessor.Common
{
    public static class SchedulerTriggerDAO
    {
        /// <summary>
        /// Returns the first trigger matching both values, or null when none matches.
        /// </summary>
        public static SchedulerTrigger GetSingle(IDataContextWrapper dc, ScheduleUseType type, ScheduleEnableType enableType)
        {
            return dc.SchedulerTriggers.FirstOrDefault(x => x.UseType == (int)type && x.EnableType == (int)enableType);
        }

        /// <summary>
        /// Modified* is stamped on every save. Only ID 0 is inserted; an existing trigger is saved
        /// by SubmitChanges on the same dc.
        /// </summary>
        public static void SaveOrUpdate(IDataContextWrapper dc, SchedulerTrigger entity)
        {
            entity.ModifiedDate = DateTime.Now;
            entity.ModifiedBy = WinApp.App.UserName;
            if (entity.ID == 0)
            {
                dc.InsertOnSubmit(entity);
            }
            dc.SubmitChanges();
        }
    }
}
