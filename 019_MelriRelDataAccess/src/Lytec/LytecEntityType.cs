// The kinds of Lytec records the sync reads, with their Lytec table and columns.
namespace MelriRel.DataAccess.LytecEntities
{
    public sealed partial class LytecEntityType
    {
        public static readonly LytecEntityType Patient = new LytecEntityType(1, "[Patient]", "[Date Modified]");

        private LytecEntityType(int id, string lytecTableName, string lytecModifiedDateColumn)
        {
            ID = id;
            LytecTableName = lytecTableName;
            LytecModifiedDateColumn = lytecModifiedDateColumn;
        }

        public int ID { get; }

        public string LytecTableName { get; }

        public string LytecTableNameWithoutBracket => LytecTableName.Trim('[', ']');

        // Blank when the Lytec table has no modified-date column.
        public string LytecModifiedDateColumn { get; }
    }
}
