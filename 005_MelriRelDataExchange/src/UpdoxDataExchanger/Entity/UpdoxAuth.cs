// The credentials every Updox request carries ("auth" in its JSON).
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxAuth
    {
        public string applicationId { get; set; }
        public string applicationPassword { get; set; }
        public string accountId { get; set; }
        public string userId { get; set; }
    }
}
