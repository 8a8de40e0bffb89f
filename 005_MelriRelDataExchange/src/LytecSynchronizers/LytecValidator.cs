/*
 * Checks that a Lytec source table fits a synchronizer before any data is synced. It fetches a
 * sample table and records missing predefined and mapped columns in a model-state dictionary. Only
 * when there is no fatal error does it build an inside entity from the first row, so that mapping
 * problems are recorded as well. The dictionary is a field that is cleared at the start of each
 * check, so each call replaces the previous results.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class LytecValidator<TInside>
        where TInside : class, IIDEntity, new()
    {
        private readonly Synchronizer<TInside> _synchronizer;
        private readonly LytecGlobalCache _cache;
        private readonly ILytecHelper _lytecHelper;
        private readonly LytecSqlStringBuilder _sqlStringBuilder;
        /// <summary>
        /// Shared with the DcDataRow built during the check, so entries it records appear in the
        /// returned result.
        /// </summary>
        private readonly ModelStateDictionary _tableSchemaModelState = new ModelStateDictionary();

        public LytecValidator(Synchronizer<TInside> synchronizer, LytecGlobalCache cache, ILytecHelper lytecHelper
            , LytecSqlStringBuilder sqlStringBuilder)
        {
            _synchronizer = synchronizer;
            _cache = cache;
            _lytecHelper = lytecHelper;
            _sqlStringBuilder = sqlStringBuilder;
        }

        public ModelStateDictionary ValidateColumns()
        {
            var externalData = _lytecHelper.GetTop1LytecDataTable(_sqlStringBuilder);
            return ValidateColumns(externalData, _sqlStringBuilder.PracticeConnectionString);
        }

        private ModelStateDictionary ValidateColumns(LytecDataTable externalData, string practiceConnectionString)
        {
            // Clears results from any earlier call before new errors are added.
            _tableSchemaModelState.Clear();
            _tableSchemaModelState.AddAll(externalData.ExistsPreDefinedLytecColumns(_synchronizer.EntityType));
            _tableSchemaModelState.AddAll(externalData.ExistsMappedLytecColumns(_cache, _synchronizer.EntityType));

            // Entity building is skipped once a column is missing; only the column errors are
            // returned.
            if (_tableSchemaModelState.FatalErrorCount > 0)
            {
                return _tableSchemaModelState;
            }

            ValidatePrimaryKeyCannotBeNullAndColumnMapping(practiceConnectionString, externalData);

            return _tableSchemaModelState;
        }

        private void ValidatePrimaryKeyCannotBeNullAndColumnMapping(string practiceConnectionString, LytecDataTable externalData)
        {
            // With no sample row, only the column checks apply.
            if (externalData.Rows.Count > 0)
            {
                var dc = L.Get<IDataContextWrapperFactory>().Create(practiceConnectionString);
                var firstExternalDataRow = new DcDataRow(dc, externalData[0], _tableSchemaModelState);
                var localCache = _synchronizer.CreateLytecLocalCache(dc, externalData);
                // The returned wrapper is not used; the call runs for what it records in the model
                // state. The default TInside means no existing entity is supplied.
                var insideEntityWrapper = _synchronizer.CreateInsideEntityWrapper(firstExternalDataRow, localCache, default(TInside));
            }
        }
    }
}
