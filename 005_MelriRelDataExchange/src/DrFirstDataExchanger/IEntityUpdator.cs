/*
 * Contract for objects that send one kind of DrFirst entity, using a connection string.
 */
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    public interface IEntityUpdator
    {
        DrFirstEntityType EntityType { get; }

        ANSConnectionResult Send(string connectionString);
    }
}
