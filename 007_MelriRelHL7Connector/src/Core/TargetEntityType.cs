namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Controls whether targets come from the assigned IDs or are created once for each segment.
    /// </summary>
    public enum TargetEntityType
    {
        /// <summary>
        /// When creating HL7 File, each target e.g. "REF_PROVIDER" will be created based on the keyvalue in
        /// EntityIDCollection
        /// </summary>
        Assigned,

        /// <summary>
        /// When creating HL7 File, each target e.g. "REF_PROVIDER" will be created for each segment
        /// </summary>
        NewPerSegment,

        /// <summary>
        /// One target entity is shared by every segment.
        /// </summary>
        FixedNewOne,
    }
}
