/*
 * Exports patient problems as ADT_A01 HL7 messages by supplying problem-specific lookups to
 * ExporterBase. It is built from either one problem ID or a group of problem IDs, and its
 * overrides let the base load each problem through PatientProblemMgr and find the patient who owns
 * it.
 */
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.HL7Connector.Core
{
    public class Syndromic_ADTA01Exporter 
        : ExporterBase<PatientProblem>
    {
        public Syndromic_ADTA01Exporter(IDataContextWrapper dc, int patientProblemID, IHL7JobLogger logger)
            : base(dc, patientProblemID, logger)
        { }

        public Syndromic_ADTA01Exporter(IDataContextWrapper dc, GroupEntityIDCollection patientProblemIDs, IHL7JobLogger logger)
            : base(dc, patientProblemIDs, logger)
        { }

        public override HL7EntityTypes HL7EntityType
        {
            get { return HL7EntityTypes.PatientProblem; }
        }

        public override string MessageType
        {
            get { return "ADT_A01"; }
        }

        /// <summary>
        /// No further step runs after the file is created for this entity type.
        /// </summary>
        public override void AfterCreatingFile()
        { }

        protected override Patient GetPatient(IDataContextWrapper dc, int entityID)
        {
            // Finds the patient by joining patients to problems on PatientID. FirstOrDefault
            // yields null when no problem has entityID, so callers must handle a missing patient.
            return (
                    from p in dc.Patients
                    join s in dc.PatientProblems
                    on p.ID equals s.PatientID
                    where s.ID == entityID
                    select p
                    ).FirstOrDefault();
        }

        protected override GroupEntityCollection<PatientProblem> GetEntities(IDataContextWrapper dc, GroupEntityIDCollection entityIDCollection)
        {
            return entityIDCollection.GetGroupEntityCollection<PatientProblem>(dc, GetSingle);
        }

        /// <summary>
        /// Per-ID loader passed to GetGroupEntityCollection as its lookup for each ID in the group.
        /// </summary>
        private PatientProblem GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientProblemMgr.Instance.GetSingle<PatientProblem>(dc, id);
        }
    }
}
