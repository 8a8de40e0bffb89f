/*
 * Turns a NameValueCollection into a query string by joining key=value pairs with "&" and
 * URL-encoding only the values; for example, a="x y" gives "a=x+y".
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class NameValueCollectionExtensions
    {
        public static string ToQueryString(this NameValueCollection collection)
        {
            var array = Array.ConvertAll(collection.AllKeys, key =>
                   string.Format("{0}={1}", key, HttpUtility.UrlEncode(collection[key])));

            return string.Join("&", array);
        }
    }
}
