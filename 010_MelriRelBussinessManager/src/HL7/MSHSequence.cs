/*
 * Positions of the fields in an HL7 MSH header segment, numbered from 1 as in the HL7 standard.
 */
namespace MelriRel.BussinessManager.HL7
{
    public enum MSHSequence
    {
        /// <summary>
        /// The separator character itself counts as field 1, so the numbers that follow match the
        /// standard's sequence numbers.
        /// </summary>
        FieldSeparator = 1,
        EncodingCharacters = 2,
        SendingApplication = 3,
        SendingFacility = 4,
        ReceivingApplication = 5,
        ReceivingFacility = 6,
        DateTimeOfMessage = 7,
        Security = 8,
        MessageType = 9,
        MessageControlID = 10,
        ProcessingID = 11,
        VersionID = 12,
        SequenceNumber = 13,
        ContinuationPointer = 14,
        AcceptAcknowledgementType = 15,
        ApplicationAcknowledgementType = 16,
        CountryCode = 17,
        CharacterSet = 18,
        PrincipalLanguageOfMessage = 19
    }
}
