using System;
using System.Collections.Generic;
using System.Linq;

namespace WinApp.DataHelpers
{
    public static class CollectionHelper
    {
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        public static IList<T> YieldList<T>(this T item) => new List<T> { item };

        // "1,2,3" gives 1, 2, 3; blank parts and parts that are not numbers are skipped.
        public static IList<int> GetIDCollection(string joinedIDs, char separator = ',')
        {
            if (StringHelper.IsBlank(joinedIDs))
                return new List<int>();
            return joinedIDs.Split(separator).Select(NumericHelper.Get_Null_Int).Where(x => x.HasValue).Select(x => x.Value).ToList();
        }

        public static string GetItems(IEnumerable<string> items) => string.Join(", ", items.Where(x => !StringHelper.IsBlank(x)));

        public static bool SequenceEqual<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
                return first == null && second == null;
            return first.SequenceEqual(second);
        }
    }
}
