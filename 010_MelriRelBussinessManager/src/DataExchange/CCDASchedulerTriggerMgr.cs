// The scheduled C-CDA export's triggers, as the export jobs read them.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Tools;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Tools
{
    /// <summary>
    /// Each member only forwards to CCDASchedulerTriggerDAO with the same arguments;
    /// GetEnabledSchedulerTriggers also copies the DAO's enabled triggers into a list with ToList,
    /// so the query runs once here.
    /// </summary>
    public static class CCDASchedulerTriggerMgr
    {
        public static CCDASchedulerTrigger GetSingle(IDataContextWrapper dc, int id) => CCDASchedulerTriggerDAO.GetSingle(dc, id);

        public static IList<CCDASchedulerTrigger> GetEnabledSchedulerTriggers(IDataContextWrapper dc) => CCDASchedulerTriggerDAO.GetEnabled(dc).ToList();

        public static vCCDASchedulerTrigger GetvCCDASchedulerTrigger(IDataContextWrapper dc, int id) => CCDASchedulerTriggerDAO.GetView(dc, id);

        /// <summary>
        /// The trigger is identified by its ID and gets the given date as its last export date;
        /// whether it is written at once is up to the DAO.
        /// </summary>
        public static void UpdateLastExportedDate(IDataContextWrapper dc, int id, DateTime date) => CCDASchedulerTriggerDAO.UpdateLastExportedDate(dc, id, date);
    }
}
