/*
 * Holds the practice identifier plus the user name and password sent as credentials with an
 * accounting request.
 */
namespace MelriRel.DataExchange.AccountingDataExchanger
{
    public class AccountingAuth
    {
        public string PracticeID
        {
            get;
            set;
        }
        public string UserName
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
    }
}
