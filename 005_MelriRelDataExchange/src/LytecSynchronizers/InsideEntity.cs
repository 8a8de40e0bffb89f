/*
 * Immutable pairing of an inside entity with its Lytec entity ID and entity ID strings, all set
 * once through the constructor and read-only afterwards.
 */
using WinApp.Objects;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class InsideEntity<TInside>
        where TInside : class, IIDEntity, new()
    {
        public string LytecEntityID { get; private set; }

        public string EntityID { get; private set; }

        public TInside Inside { get; private set; }

        public InsideEntity(TInside inside, string lytecEntityID, string entityID)
        {
            LytecEntityID = lytecEntityID;
            Inside = inside;
            EntityID = entityID;
        }
    }
}
