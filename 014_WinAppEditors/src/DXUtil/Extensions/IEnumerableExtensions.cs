/*
 * LINQ-style helpers: a ForEach that runs an action on each item in order, and Max and Min
 * variants that return the type's default instead of throwing on an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class IEnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static TResult MaxOrDefault<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            return source.Select(selector).MaxOrDefault();
        }

        public static TSource MaxOrDefault<TSource>(this IEnumerable<TSource> source)
        {
            // The sequence is enumerated once by Any and again by Max; an empty sequence gives the
            // default, e.g. 0 for int or null for a reference type.
            if (!source.Any())
            {
                return default(TSource);
            }

            return source.Max();
        }


        public static TResult MinOrDefault<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            return source.Select(selector).MinOrDefault();
        }

        public static TSource MinOrDefault<TSource>(this IEnumerable<TSource> source)
        {
            if (!source.Any())
            {
                return default(TSource);
            }

            return source.Min();
        }
    }
}
