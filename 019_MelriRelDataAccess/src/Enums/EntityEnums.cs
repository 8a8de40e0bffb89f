// Enumerations that callers find beside the entities (MelriRel.DataAccess.Entities); values are stored IDs.
namespace MelriRel.DataAccess.Entities
{
    public enum ProblemTypes
    {
        Current = 1,
        Active = Current,
        Resolved = 2,
        Chronic = 3,
        Historical = 4,
        Hospitalization = 5,
        OtherDiagnosis = 6,
        Procedure = 7,
        Risks = 8
    }

    // Same numbers as HL7.HL7LabResultType, both stored in PatientLabResult.LabResultType.
    public enum LabResultType
    {
        Current = 0,
        Historical = 1,
        Queued = 2
    }


    public enum ProvideOrderStatus
    {
        Ordered = 1,
        InProgress = 2,
        Completed = 3,
        Cancelled = 4
    }
}
