namespace MelriRel.DataAccess
{
    public static partial class DBConstants
    {
        // The name of the database that lists the practices (PracticeDBInfo rows).
        public const string BelneTor_PracticeList = "BelneTor_PracticeList";
    }
}
