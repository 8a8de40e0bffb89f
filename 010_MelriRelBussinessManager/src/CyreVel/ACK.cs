/*
 * Carries a code and message pair that is serialized to JSON under "code" and "messsage". Shared
 * static instances and factory methods build the success, invalid-file, invalid-practice and
 * server-error replies, and IsSuccess tells a success reply from the rest by its code.
 */
using Newtonsoft.Json;

namespace MelriRel.BussinessManager.CyreVel
{
    public class ACK
    {
        public const string SuccessedCode = "2000";
        public const string SuccessedDescription = "message is consumed.";
        public const string InvalidPracticeIdCode = "4001";
        public const string InvalidPracticeIdDescription = "practiceId is invalid";
        public const string InvalidFileCode = "4002";
        public const string InvalidFileDescription = "message is empty or invalid";
        public const string ServerErrorCode = "5000";
        public const string ServerErrorDescription = "The message is not consumed because of server error.";

        public static ACK Successed = new ACK(SuccessedCode, SuccessedDescription);

        public static ACK InvalidFile = new ACK(InvalidFileCode, InvalidFileDescription);

        public static ACK ServerError = new ACK(ServerErrorCode, ServerErrorDescription);
        public ACK()
        {

        }
        public ACK(string code, string message)
        {
            Code = code;
            Messsage = message;
        }
        /// <summary>
        /// True only when Code is exactly "2000"; a null Code or any other code, including the 4xxx
        /// codes and 5000, counts as failure.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return this.Code == SuccessedCode;
            }
        }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("messsage")] public string Messsage { get; set; }

        /// <summary>
        /// The given message replaces InvalidFileDescription entirely, so only the code shows what
        /// kind of reply this is.
        /// </summary>
        public static ACK CreateInvalidFile(string message)
        {
            ACK ack = new ACK(InvalidFileCode, InvalidFileDescription);
            ack.Messsage = message;
            return ack;
        }
        public static ACK CreateServerError(string message)
        {
            ACK ack = new ACK(ServerErrorCode, ServerErrorDescription);
            ack.Messsage = message;
            return ack;
        }

        /// <summary>
        /// Unlike the Create methods, this keeps the description and appends the detail after a
        /// colon: msg "12" gives "practiceId is invalid:12".
        /// </summary>
        public static ACK InvalidPracticeId(string msg)
        {
            return new ACK(InvalidPracticeIdCode, InvalidPracticeIdDescription +":"+ msg);
        }
    }
}
