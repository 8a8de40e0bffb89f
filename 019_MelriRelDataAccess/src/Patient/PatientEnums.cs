// Sequence numbers of the clinical guides (codes of new note and letter templates).
namespace MelriRel.DataAccess.Enums
{
    public enum SequenceNumberType
    {
        Note = 1,
        Letter = 2
    }
}
