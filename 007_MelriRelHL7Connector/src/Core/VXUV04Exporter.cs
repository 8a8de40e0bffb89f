/*
 * Builds HL7 VXU_V04 immunization messages by supplying ExporterBase with the entity type, message
 * type and lookups for immunizations and their patients. Once the file exists, each exported
 * immunization is reloaded and its SendToRegistry flag is cleared and saved.
 */
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp;

namespace MelriRel.HL7Connector.Core
{
    public class VXUV04Exporter : ExporterBase<PatientImmunization>
    {
        public VXUV04Exporter(IDataContextWrapper dc, int piID,
            IHL7JobLogger logger) : base(dc, piID, logger)
        {
        }
        public VXUV04Exporter(IDataContextWrapper dc, GroupEntityIDCollection patientImmunizationIDs,
            IHL7JobLogger logger) : base(dc, patientImmunizationIDs, logger)
        {
        }
        public override HL7EntityTypes HL7EntityType => HL7EntityTypes.PatientImmunization;
        public override string MessageType => "VXU_V04";

        public override void AfterCreatingFile()
        {
            var vxuPIs = GetEntities(_dc, EntityIDCollection);
            foreach (var pi in vxuPIs)
            {
                // Overwriting current values first reloads the record from the database, so only
                // the flag change is submitted.
                _dc.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, pi);
                pi.SendToRegistry = false;
                // Saving inside the loop commits each record on its own, so a failure partway
                // leaves earlier records already cleared.
                _dc.SubmitChanges();
            }
        }

        protected override Patient GetPatient(IDataContextWrapper dc, int entityID)
        {
            // Finds the patient through the immunization's PatientID, giving null when no
            // immunization has this ID.
            return (from p in dc.Patients
                    join s in dc.PatientImmunizations on p.ID equals s.PatientID
                    where s.ID == entityID
                    select p).FirstOrDefault();
        }

        protected override GroupEntityCollection<PatientImmunization> GetEntities(IDataContextWrapper dc,
            GroupEntityIDCollection entityIDCollection)
        {
            // GetEntity loads each ID, yielding null for an ID with no matching row.
            return entityIDCollection.GetGroupEntityCollection<PatientImmunization>(dc, GetEntity);
        }

        private PatientImmunization GetEntity(IDataContextWrapper dc, int entityID)
        {
            return dc.PatientImmunizations.FirstOrDefault(x => x.ID == entityID);
        }
    }
}
