// Lookups the Lytec sync uses to link incoming rows to records that already exist by name or code (white space ignored).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    /// <summary>
    /// Builds the filter as an expression tree, so a property named by a string can still be turned
    /// into SQL by the query provider.
    /// </summary>
    internal static class WhiteSpaceInsensitiveLookup
    {
        // Rows whose column, with spaces removed, equals one of the values with spaces removed (one IN query).
        internal static IList<T> GetList<T>(IGetSequenceNumber dc, string column, IEnumerable<string> values) where T : class
        {
            // Keys drop nulls, remove only the space character (not tabs), drop what is then
            // empty, and remove duplicates; e.g. " A B " and "AB" give the one key "AB".
            var keys = (values ?? new string[0]).Where(v => v != null).Select(v => v.Replace(" ", string.Empty)).Where(v => v.Length > 0).Distinct().ToList();
            // No usable key means no query and an empty list.
            if (keys.Count == 0)
            {
                return new List<T>();
            }
            ParameterExpression x = Expression.Parameter(typeof(T), "x");
            // Expression.Property throws ArgumentException when T has no property by that name.
            MemberExpression member = Expression.Property(x, column);
            Expression replaced = Expression.Call(member, typeof(string).GetMethod("Replace", new[] { typeof(string), typeof(string) }),
                Expression.Constant(" "), Expression.Constant(string.Empty));
            // Contains over a constant list lets the provider send one IN list instead of one
            // query per value.
            Expression contains = Expression.Call(typeof(Enumerable), "Contains", new[] { typeof(string) }, Expression.Constant(keys), replaced);
            // The null test comes first, so in-memory evaluation never calls Replace on a null
            // column value.
            Expression body = Expression.AndAlso(Expression.NotEqual(member, Expression.Constant(null, typeof(string))), contains);
            return dc.GetEntities<T>().Where(Expression.Lambda<Func<T, bool>>(body, x)).ToList();
        }
    }

    public partial class AttorneyDAO
    {
        public static IList<Attorney> GetListByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, IList<string> names)
        {
            return WhiteSpaceInsensitiveLookup.GetList<Attorney>(dc, "Name", names);
        }
    }

    public partial class InsuranceCompanyDAO
    {
        public static IList<InsuranceCompany> GetListByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, IList<string> names)
        {
            return WhiteSpaceInsensitiveLookup.GetList<InsuranceCompany>(dc, "Name", names);
        }
    }

    public partial class ProcedureCodeDAO
    {
        public static ProcedureCode GetSingleByWhiteSpaceInsensitiveCPTCode(IGetSequenceNumber dc, string cptCode)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<ProcedureCode>(dc, "CPTCode", cptCode);
        }
    }
}
