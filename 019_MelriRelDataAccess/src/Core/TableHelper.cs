// Builds the LINQ to SQL mapping of every table class of a data context's assembly ahead of use (the contexts share one mapping source).
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Reflection;

namespace MelriRel.DataAccess
{
    public class TableHelper
    {
        public IList<MetaTable> GetDataContextModels(Type dataContextType)
        {
            MetaModel model = MelriRelDataContext.SharedMappingSource.GetModel(dataContextType);
            return dataContextType.Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.GetCustomAttribute<TableAttribute>(false) != null)
                .Select(model.GetTable)
                .ToList();
        }
    }
}
