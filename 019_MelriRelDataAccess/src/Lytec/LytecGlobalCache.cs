// The sync settings loaded once per run: column maps (field -> Lytec column), value mappings, and the copying of cells into entities.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.LytecEntities
{
    /// <summary>
    /// Holds the column and value maps of a sync run, answers lookups by field ID, and copies cells
    /// of Lytec rows into entity members by converting them to the member's type.
    /// </summary>
    public class LytecGlobalCache
    {
        /// <summary>
        /// The two lists are copied with ToList, so later changes to the caller's lists are not
        /// seen here; they must not be null, while a null adminGroupIDs becomes an empty list.
        /// </summary>
        public LytecGlobalCache(IList<LytecColumnMap> columnMaps, IList<LytecValueMapping> valueMappings, IReadOnlyList<int> adminGroupIDs)
        {
            ColumnMaps = columnMaps.ToList();
            ValueMappings = valueMappings.ToList();
            AdminGroupIDs = adminGroupIDs ?? new List<int>();
            ColumnMappings = new Dictionary<int, string>();
            // Maps with a blank column name are skipped, so their fields count as unmapped; when
            // two maps share a FieldID, the later one overwrites the earlier.
            foreach (var map in ColumnMaps.Where(x => !StringHelper.IsBlank(x.LytecColumnName)))
            {
                ColumnMappings[map.FieldID] = map.LytecColumnName;
            }
        }

        public IReadOnlyList<LytecColumnMap> ColumnMaps { get; }

        public IReadOnlyList<LytecValueMapping> ValueMappings { get; }

        // The practice groups new records are given.
        public IReadOnlyList<int> AdminGroupIDs { get; }

        // Field ID -> Lytec column name as entered (may carry brackets).
        public IDictionary<int, string> ColumnMappings { get; }

        // The mapped column without brackets; null when the field is not mapped.
        public string GetLytecColumnName(FieldID fieldID)
        {
            if (fieldID == null || !ColumnMappings.TryGetValue(fieldID.ID, out string column) || StringHelper.IsBlank(column))
            {
                return null;
            }
            // Trim('[', ']') strips every leading and trailing bracket, so " [Last Name] " gives
            // "Last Name".
            return column.Trim().Trim('[', ']');
        }

        // The mapping of a Lytec value of the field (compared trimmed, ignoring case); null when none.
        public LytecValueMapping GetLytecValueMapping(FieldID fieldID, string lytecValue)
        {
            if (fieldID == null || lytecValue == null)
            {
                return null;
            }
            // The first match in list order wins, and the comparison is culture-sensitive; a
            // mapping whose LytecValue is null never matches.
            return ValueMappings.FirstOrDefault(x => x.FieldID == fieldID.ID && string.Equals(x.LytecValue?.Trim(), lytecValue.Trim(), StringComparison.CurrentCultureIgnoreCase));
        }

        public object GetCellValue(DataRow row, FieldID fieldID)
        {
            var column = GetLytecColumnName(fieldID);
            // An unmapped field, a null row, a column missing from the row's table and a DBNull
            // cell all give null, so callers cannot tell them apart.
            if (column == null || row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
            {
                return null;
            }
            return row[column];
        }

        public string GetCellString(DataRow row, FieldID fieldID)
        {
            return GetCellValue(row, fieldID)?.ToString().Trim();
        }

        // The distinct non-blank values of the field's column.
        public IList<string> GetCellValues(LytecDataTable table, FieldID fieldID)
        {
            // Distinct uses the default case-sensitive string equality, so "Smith" and "SMITH" are
            // both kept.
            return table.Rows.Cast<DataRow>().Select(r => GetCellString(r, fieldID)).Where(x => !StringHelper.IsBlank(x)).Distinct().ToList();
        }

        public Dictionary<LytecDataRow, string> GetCellValueMap(LytecDataTable table, FieldID fieldID)
        {
            // Every row must be a LytecDataRow or the cast throws; the value is null for rows
            // whose cell is empty or unmapped.
            return table.Rows.Cast<LytecDataRow>().ToDictionary(r => r, r => GetCellString(r, fieldID));
        }

        // Copies the field's cell into the property; an unmapped field leaves the property alone. A value
        // that cannot be converted is recorded in the row's model state.
        public void SetPropertyValue<TEntity, TProperty>(TEntity entity, LytecEntityType entityType, Expression<Func<TEntity, TProperty>> property,
            DcDataRow dcRow, FieldID fieldID, LytecLocalCache localCache = null, Func<DcValueMapping, TProperty> convert = null,
            Action<TEntity, TProperty> setter = null)
        {
            // The typed converter is wrapped as one returning object, so that this method and the
            // extension overload share one core.
            SetPropertyValueCore(entity, entityType, property, dcRow, fieldID, localCache, convert == null ? (Func<DcValueMapping, object>)null : v => convert(v), setter);
        }

        // A converter's value is turned into the property's type (e.g. int into bool?, byte? into byte).
        internal void SetPropertyValueCore<TEntity, TProperty>(TEntity entity, LytecEntityType entityType, Expression<Func<TEntity, TProperty>> property,
            DcDataRow dcRow, FieldID fieldID, LytecLocalCache localCache, Func<DcValueMapping, object> convert, Action<TEntity, TProperty> setter)
        {
            var column = GetLytecColumnName(fieldID);
            if (column == null || entity == null)
            {
                return;
            }
            // An unmapped field is skipped silently, but a mapped column absent from the row's
            // table is recorded as an error naming the table.
            if (!dcRow.DataRow.Table.Columns.Contains(column))
            {
                dcRow.ModelState.AddModelError(fieldID.FieldName, "The Lytec table " + entityType?.LytecTableName + " has no column [" + column + "].");
                return;
            }
            try
            {
                object raw = dcRow.DataRow[column];
                object converted = convert != null ? convert(new DcValueMapping(dcRow.Dc, raw, fieldID, localCache)) : raw;
                // A converter result that already has the property's type is used as is; anything
                // else, null included, goes through ConvertValue. For example, a converter
                // returning int 1 for a bool? property gives true.
                TProperty value = convert != null && converted is TProperty typed ? typed : (TProperty)ConvertValue(converted, typeof(TProperty));
                if (setter != null)
                {
                    setter(entity, value);
                    return;
                }
                // x => x.Sex typed as byte? wraps the byte member in a conversion.
                var body = property.Body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert ? unary.Operand : property.Body;
                // Any other expression body, such as a method call, makes this cast throw, and the
                // catch below records that as a model error.
                var member = (MemberExpression)body;
                // A member read directly from the lambda's parameter is written on the entity;
                // otherwise the expression that owns the member is compiled as a parameterless
                // lambda and run to obtain the object to write to.
                object target = member.Expression is ParameterExpression ? entity : Expression.Lambda(member.Expression).Compile().DynamicInvoke();
                var memberType = member.Member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member.Member).FieldType;
                object memberValue = value == null || memberType.IsInstanceOfType(value) ? (object)value : ConvertValue(value, memberType);
                if (member.Member is PropertyInfo propertyInfo)
                {
                    propertyInfo.SetValue(target, memberValue);
                }
                else
                {
                    ((FieldInfo)member.Member).SetValue(target, memberValue);
                }
            }
            catch (Exception ex)
            {
                // Any failure in converting or writing is stored under the field's name and the
                // method returns normally, so one bad cell does not stop the rest of the row.
                dcRow.ModelState.AddModelError(fieldID.FieldName, ex);
            }
        }

        private static object ConvertValue(object raw, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (raw == null || raw == DBNull.Value || (raw is string s && StringHelper.IsBlank(s) && underlying != typeof(string)))
            {
                // Null, DBNull and a blank string for a non-string type give the default of a
                // non-nullable value type (0 for int, false for bool) and null for every other
                // type.
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (underlying == typeof(string))
            {
                // A blank string bound for a string member reaches this branch and becomes "".
                return raw.ToString().Trim();
            }
            if (underlying.IsInstanceOfType(raw))
            {
                return raw;
            }
            if (underlying == typeof(bool))
            {
                var text = raw.ToString().Trim().ToLower();
                // Only "1", "-1", "true", "yes", "y" and "t" in any case give true; "0", "no" or
                // "2" give false. A raw bool already returned above.
                return text == "1" || text == "-1" || text == "true" || text == "yes" || text == "y" || text == "t";
            }
            if (underlying == typeof(char))
            {
                return raw.ToString().Trim()[0];
            }
            if (underlying.IsEnum)
            {
                // The value must convert to an integer: "2" gives the enum member with value 2,
                // while a name such as "Male" makes Convert.ToInt32 throw.
                return Enum.ToObject(underlying, Convert.ToInt32(raw));
            }
            // Convert.ChangeType parses strings with the current culture after trimming, so " 42 "
            // becomes 42 for an int target.
            return Convert.ChangeType(raw is string text2 ? text2.Trim() : raw, underlying);
        }
    }

    public static class LytecGlobalCacheExtensions
    {
        // For a converter whose type differs from the property's (chosen only when the instance method does not apply).
        public static void SetPropertyValue<TEntity, TProperty, TValue>(this LytecGlobalCache cache, TEntity entity, LytecEntityType entityType,
            Expression<Func<TEntity, TProperty>> property, DcDataRow dcRow, FieldID fieldID, LytecLocalCache localCache,
            Func<DcValueMapping, TValue> convert, Action<TEntity, TProperty> setter = null)
        {
            // The converter's TValue result is boxed to object; the core then converts it with
            // ConvertValue unless it is already of TProperty.
            cache.SetPropertyValueCore(entity, entityType, property, dcRow, fieldID, localCache, convert == null ? (Func<DcValueMapping, object>)null : v => convert(v), setter);
        }
    }
}
