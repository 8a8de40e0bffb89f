/*
 * Exports schedules as SIU_S12 messages on top of ExporterBase, either for one schedule ID or for
 * a grouped ID collection. It supplies the entity and message type, finds the schedule's patient,
 * and loads schedules through ScheduleDAO. AfterCreatingFile does nothing.
 */
using WinApp.GeneralModules.DataAccess.Accessor;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
    public class SIU12Exporter : ExporterBase<Schedule>
    {
        public SIU12Exporter(IDataContextWrapper dc, int scheduleID, IHL7JobLogger logger) : base(dc, scheduleID, logger)
        {
        }
        public SIU12Exporter(IDataContextWrapper dc, GroupEntityIDCollection patientProblemIDs, IHL7JobLogger logger) : base(dc, patientProblemIDs, logger)
        {
        }

        public override HL7EntityTypes HL7EntityType => HL7EntityTypes.SIU_S12;
        public override string MessageType => "SIU_S12";
        public override void AfterCreatingFile()
        {
        }
        /// <summary>
        /// The patient is found through the schedule's CustomFieldEntityID rather than a patient ID
        /// column. With no matching schedule or patient, FirstOrDefault returns null.
        /// </summary>
        protected override Patient GetPatient(IDataContextWrapper dc, int entityID) => (from p in dc.Patients
                                                                                        join s in dc.Schedules on p.ID equals s.CustomFieldEntityID
                                                                                        where s.ID == entityID
                                                                                        select p).FirstOrDefault();
        /// <summary>
        /// Each ID in the collection is resolved through GetEntity.
        /// </summary>
        protected override GroupEntityCollection<Schedule> GetEntities(IDataContextWrapper dc, GroupEntityIDCollection entityIDCollection) => entityIDCollection.GetGroupEntityCollection<Schedule>(dc, GetEntity);
        private Schedule GetEntity(IDataContextWrapper dc, int entityID) => ScheduleDAO.GetSingle(dc, entityID);
    }
}
