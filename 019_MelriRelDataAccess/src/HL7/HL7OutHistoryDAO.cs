// Records the entities written to an exported HL7 file.
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess.Accessor.HL7
{
    public static class HL7OutHistoryDAO
    {
        /// <summary>
        /// Queues one row per entity ID, each with the same type, GroupID and file path, then
        /// submits once, so the rows are written in one SubmitChanges call. An empty collection
        /// queues nothing but still submits.
        /// </summary>
        public static void Save(IDataContextWrapper dc, GroupEntityIDCollection entityIDCollection, HL7EntityTypes hl7EntityType, string filePath)
        {
            foreach (int entityID in entityIDCollection)
            {
                dc.InsertOnSubmit(new HL7OutHistory
                {
                    EntityID = entityID,
                    EntityTypeID = (int)hl7EntityType,
                    GroupID = entityIDCollection.GroupID,
                    FilePath = filePath
                });
            }
            dc.SubmitChanges();
        }
    }
}
