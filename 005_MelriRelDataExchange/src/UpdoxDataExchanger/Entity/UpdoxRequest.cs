/*
 * Base of the request types here; the constructor gives each request its own new UpdoxAuth, so
 * auth is non-null unless a caller resets it.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxRequest
    {
        public UpdoxRequest()
        {
            auth = new UpdoxAuth();
        }

        public UpdoxAuth auth { get; set; }
    }
}
