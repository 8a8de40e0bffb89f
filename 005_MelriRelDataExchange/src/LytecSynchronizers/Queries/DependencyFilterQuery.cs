// Which Lytec rows of the types a run adds only as dependencies need syncing: those the selected rows refer to.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers.Queries
{
    public class DependencyFilterQuery
    {
        private readonly LytecGlobalCache _cache;
        private readonly LytecConnectionConfig _config;

        public DependencyFilterQuery(LytecGlobalCache cache, LytecConnectionConfig config)
        {
            _cache = cache;
            _config = config;
        }

        // Dependency-only type -> query of the keys referred to; a dependency-only type missing here has no referred rows.
        public IDictionary<LytecEntityType, string> GetFilters(IList<LytecEntityType> selectedTypes)
        {
            var builders = new List<IList<EntityTypeSelectSqlWithWhere>>();
            if (selectedTypes.Contains(LytecEntityType.Patient))
            {
                builders.Add(new PatientDependencySqlBuilder(_cache, _config.PracticeConnectionString).GetDependencyFilteredEntityTypeSQLs(_config.LytecConnectionString));
            }
            if (selectedTypes.Contains(LytecEntityType.Schedule))
            {
                builders.Add(new ScheduleDependencySqlBuilder(_cache, _config.PracticeConnectionString).GetDependencyFilteredEntityTypeSQLs(_config.LytecConnectionString));
            }
            var all = EntityTypeSelectSqlWithWhere.Union(builders.SelectMany(x => x).Where(x => x.SelectSqlWithWhere != null).ToList());
            return all.Where(x => !selectedTypes.Contains(x.EntityType)).ToDictionary(x => x.EntityType, x => x.SelectSqlWithWhere);
        }
    }
}
