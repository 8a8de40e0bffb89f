/*
 * Three file-name states numbered from zero, so the default is
 * ContainsPartialButOriginalFileRemoved.
 */
namespace MelriRel.HL7Connector.Core
{
    public enum ErrorReconFileNameType
    {
        ContainsPartialButOriginalFileRemoved = 0,
        ContainsPartialAndOriginalFileExists = 1,
        OriginalFileName = 2,
    }
}
