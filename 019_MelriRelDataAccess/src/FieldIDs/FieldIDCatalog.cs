// The fixed fields by group; IDs are group ID * 1000 + field number and are stored in the database.
namespace MelriRel.DataAccess.FieldIDs
{
    public partial class PatientFieldID : FieldID
    {
        public PatientFieldID(int id, FieldGroupID group, string fieldName, bool canWrite = true, FieldUsage usage = FieldUsage.Note | FieldUsage.HL7)
            : base(id, group, fieldName, canWrite, usage)
        {
        }

        public static readonly PatientFieldID AgeInYears = new PatientFieldID(1001, FieldGroupID.Demographic, "Age", false);
        public static readonly PatientFieldID Sex = new PatientFieldID(1002, FieldGroupID.Demographic, "Sex");
    }

    public static partial class ProblemFieldID
    {
        public static readonly FieldID DiagnosisCode = new FieldID(6001, FieldGroupID.Problem, "Diagnosis Code");
    }

    public static class PatientMedicationFieldID
    {
        public static readonly FieldID Name = new FieldID(7001, FieldGroupID.PatientMedication, "Name");
    }

    public static class PatientAllergyFieldID
    {
        public static readonly FieldID AllergyName = new FieldID(8001, FieldGroupID.PatientAllergy, "Allergy Name");
    }

    public static partial class LabResultFieldID
    {
        public static readonly FieldID NormalLow = new FieldID(10001, FieldGroupID.LabResult, "Normal Low");
        public static readonly FieldID NormalHigh = new FieldID(10002, FieldGroupID.LabResult, "Normal High");
        public static readonly FieldID CriticalLow = new FieldID(10003, FieldGroupID.LabResult, "Critical Low");
        public static readonly FieldID CriticalHigh = new FieldID(10004, FieldGroupID.LabResult, "Critical High");
    }

    // Reserved names of the note ($User, $Provider, ...); Date and Time are document fields that update themselves.
    public static class EmbededSystemFieldID
    {
        public static readonly FieldID Date = new FieldID(40001, FieldGroupID.EmbededSystem, "DATE", false, FieldUsage.Note);
        public static readonly FieldID Time = new FieldID(40002, FieldGroupID.EmbededSystem, "TIME", false, FieldUsage.Note);
        public static readonly FieldID User = new FieldID(40003, FieldGroupID.EmbededSystem, "User", false, FieldUsage.Note);
        public static readonly FieldID Provider = new FieldID(40004, FieldGroupID.EmbededSystem, "Provider", false, FieldUsage.Note);

        // True for a field whose text the program writes; false for a document field that computes its own.
        public static bool IsManualyUpdated(FieldID fieldID)
        {
            return fieldID != Date && fieldID != Time;
        }
    }
}
