// Entity IDs exported together in one HL7 message, with the group's ID.
using System;
using System.Collections.Generic;

namespace MelriRel.DataAccess.BizEntities
{
    public partial class GroupEntityIDCollection : List<int>
    {
        public GroupEntityIDCollection(Guid groupID, int entityID)
        {
            GroupID = groupID;
            Add(entityID);
        }

        public GroupEntityIDCollection(Guid groupID, IEnumerable<int> entityIDs)
        {
            GroupID = groupID;
            AddRange(entityIDs);
        }

        public Guid GroupID { get; }
    }
}
