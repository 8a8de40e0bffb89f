/*
 * Carries the result of an accounting call: a success flag, a message text and a numeric response
 * code.
 */
namespace MelriRel.DataExchange.AccountingDataExchanger
{
    public class AccountingResponse
    {
        public bool successful
        {
            get;
            set;
        }

        public string responseMessage
        {
            get;
            set;
        }

        public long responseCode
        {
            get;
            set;
        }

    }
}
