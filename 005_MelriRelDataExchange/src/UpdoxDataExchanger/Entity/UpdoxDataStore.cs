/*
 * Holds a path, a service URL and application credentials; the password property is named
 * ApplicaitonPassword.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxDataStore
    {
        public string Path { get; set; }
        public string UpdoxURL { get; set; }
        public string ApplicationID { get; set; }
        public string ApplicaitonPassword { get; set; }
    }
}
