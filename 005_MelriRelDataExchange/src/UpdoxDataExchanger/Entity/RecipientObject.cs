/*
 * Sender or receiver details of a retrieved message, with two helpers MessageRetrieveResponse
 * calls: a display value and a patient ID parsed from the recipient string.
 */
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class RecipientObject
    {
        public string recipient { get; set; }
        public string name { get; set; }
        public string directAddress { get; set; }
        public string faxNumber { get; set; }
        public string practice { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }

        /// <summary>
        /// Picks the first non-empty of name, directAddress and recipient, in that order, and
        /// returns an empty string when all three are null or empty.
        /// </summary>
        public string GetFromOrToValue()
        {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(name))
            {
                result = name;
            }
            else if (!string.IsNullOrEmpty(directAddress))
            {
                result = directAddress;
            }
            else if (!string.IsNullOrEmpty(recipient))
            {
                result = recipient;
            }
            return result;
        }

        public int? GetPatientId()
        {
            // When StringHelper.IsBlank reports the recipient blank, null is returned without any
            // parsing.
            if (!StringHelper.IsBlank(recipient))
            {
                // Replace removes every "patientId:" occurrence, not just a leading one, so
                // "patientId:42" is passed to NumericHelper as "42".
                return NumericHelper.Get_Null_Int(recipient.Replace("patientId:", ""));
            }

            return null;
        }
    }
}
