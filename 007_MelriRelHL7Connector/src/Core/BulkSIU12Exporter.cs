/*
 * Configures the generic bulk exporter for schedules, pairing SIU12Exporter with Schedule entities
 * and giving the base class ScheduleDAO.GetSingle as the loader it uses to fetch each schedule by
 * ID.
 */
using System;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
    public class BulkSIU12Exporter : BaseBulkExporter<SIU12Exporter, Schedule>
    {
        public BulkSIU12Exporter(string practiceConnectionString, IHL7JobLogger logger) : base(practiceConnectionString, logger)
        {
        }

        protected override Func<IDataContextWrapper, int, Schedule> GetSingleFunc => ScheduleDAO.GetSingle;
    }
}
