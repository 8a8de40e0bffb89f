// HL7 enums: connection direction, exported entity kinds (HL7OutHistory.EntityTypeID) and lab result kinds.
namespace MelriRel.DataAccess.Enums
{
    // Inbound/Importing: files come in and are imported; Out/File/Destination: the practice sends files.
    public enum HL7Destination
    {
        Inbound = 1,
        Importing = Inbound,
        Out = 2,
        File = Out,
        Destination = Out
    }

    public enum HL7EntityTypes
    {
        Patient = 1,
        PatientProblem = 2,
        PatientImmunization = 3,
        SIU_S12 = 4
    }
}

namespace MelriRel.DataAccess.HL7
{
    // Stored in PatientLabResult.LabResultType, with the numbers of Entities.LabResultType.
    public enum HL7LabResultType
    {
        Current = 0,
        Historical = 1
    }
}
