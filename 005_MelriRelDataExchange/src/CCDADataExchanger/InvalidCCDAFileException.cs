/*
 * Wraps a lower-level failure as the inner exception of an invalid CCDA file error.
 */
using WinApp.Exceptions;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class InvalidCCDAFileException : SimpleException
    {
        public InvalidCCDAFileException(System.Exception innerException) : base("Invalid CCDA file!", innerException)
        {
        }
    }
}
