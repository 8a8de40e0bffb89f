/*
 * Request with accounting credentials; the constructor creates an empty auth object, so auth
 * starts non-null.
 */
namespace MelriRel.DataExchange.AccountingDataExchanger
{


    public class AccoutingRequest
    {
        public AccoutingRequest()
        {
            auth = new AccountingAuth();

        }
        public AccountingAuth auth
        {
            get;
            set;
        }
    }
}
