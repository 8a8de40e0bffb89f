// Note fields of the vital signs group (added beside the catalog for the note engine).
namespace MelriRel.DataAccess.FieldIDs
{
    public static class VitalFieldID
    {
        public static readonly FieldID Weight = new FieldID(12001, FieldGroupID.Vital, "Weight");
    }
}
