/*
 * Copies any sequence of entity objects into a new LINQ to SQL EntitySet, returning null for a
 * null input instead of an empty set.
 */
using System.Collections.Generic;
using System.Data.Linq;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class CollectionExtensions
    {
        public static EntitySet<TEntity> ToEntitySet<TEntity>(this IEnumerable<TEntity> collection) where TEntity : class
        {
            if (collection == null)
            {
                return null;
            }
            var entitySet = new EntitySet<TEntity>();
            
            entitySet.AddRange(collection);
            return entitySet;
        }
    }
}
