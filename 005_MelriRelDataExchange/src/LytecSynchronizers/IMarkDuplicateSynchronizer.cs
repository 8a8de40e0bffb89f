/*
 * Contract for marking duplicate rows of a Lytec data table within a data context.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public interface IMarkDuplicateSynchronizer
    {
        void MarkDuplicate(IDataContextWrapper dc, LytecDataTable dataTable);
    }
}
