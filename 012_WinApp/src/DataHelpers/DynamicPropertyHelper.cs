/*
 * Builds property and field accessor delegates from reflection metadata or selector lambdas, reads
 * LINQ to SQL mapping attributes from entity types, and turns enum members into values, names and
 * descriptions. Several public methods first reduce a selector lambda to its final member access,
 * stripping the Convert node that appears when the lambda returns object, and then work on that
 * member. Setters over a direct member become plain delegates, while those reached through a
 * member chain become compiled expression trees. Column sizes come from parsing the text of
 * ColumnAttribute.DbType, and member paths come from splitting the text of the expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using WinApp.Objects;

namespace WinApp.DataHelpers {
    /// <summary>
    /// Contains methods to simplify using Reflection Emit to generate delegates for manipulating
    /// public, non-static properties and fields.
    /// </summary>
    public static class DynamicPropertyHelper {
        /// <summary>
        /// Splits the text form of a member expression into its parts; the text "x.Name" splits
        /// into "x" and "Name", so the first part is always the lambda parameter.
        /// </summary>
        private const Char ExpressionPartsSeperator = '.';

        /// <summary>
        /// Clears all foreign key associations of the specified Entity.
        /// </summary>
        public static void ClearEntityRefAssociation<T>(T entity) where T : class {
            // Also ends the recursion below when a nested reference is already empty.
            if(entity == null)
                return;
            // Picks readable and writable properties whose first AssociationAttribute is marked
            // IsForeignKey; the list is built before the loop, so nulling values below cannot
            // change which properties are visited.
            foreach(var propertyInfo in entity.GetType().GetProperties()
                                              .Where(x => x.IsDefined(typeof(AssociationAttribute), false) && x.CanRead && x.CanWrite)
                                              .Where(x =>
                                                     ((AssociationAttribute) x.GetCustomAttributes(
                                                             typeof(AssociationAttribute), false)[0]).IsForeignKey)
                                              .ToList()
                                              .Where(x => x.CanRead && x.CanWrite)
                                              .ToList()) {
                var val = propertyInfo.GetValue(entity, null);
                if(val != null) {
                    // When the referenced object is itself a mapped table entity, its own foreign
                    // key references are cleared first, while it is still reachable through this
                    // property.
                    if(val.GetType().IsDefined(typeof(TableAttribute), false)) {
                        ClearEntityRefAssociation(val);
                    }
                    // Only non-null references are written, so properties that are already empty
                    // are left untouched.
                    propertyInfo.SetValue(entity, null, null);
                }
            }
        }

        /// <summary>
        /// Compiles i =&gt; i.Property; T must be exactly the declaring type, so asking for an
        /// inherited property on a derived T throws ArgumentException, and TValue must match the
        /// property type or the final cast throws InvalidCastException (an int property read as
        /// object, for example).
        /// </summary>
        public static Func<T, TValue> CreateGetter<T, TValue>(PropertyInfo propertyInfo) {
            if(typeof(T) != propertyInfo.DeclaringType) {
                throw new ArgumentException();
            }
            var instance = Expression.Parameter(propertyInfo.DeclaringType, "i");
            var property = Expression.Property(instance, propertyInfo);

            return (Func<T, TValue>)Expression.Lambda(property, instance).Compile();
        }

        /// <summary>
        /// Compiles (i, a) =&gt; i.set_Property(a); GetSetMethod returns only a public setter, so a
        /// property with no public setter reaches Expression.Call with a null method and fails
        /// there.
        /// </summary>
        public static Action<T, TValue> CreateSetter<T, TValue>(PropertyInfo propertyInfo) {
            if(typeof(T) != propertyInfo.DeclaringType) {
                throw new ArgumentException();
            }
            var instance = Expression.Parameter(propertyInfo.DeclaringType, "i");
            var argument = Expression.Parameter(typeof(TValue), "a");
            var setterCall = Expression.Call(instance, propertyInfo.GetSetMethod(), argument);
            return (Action<T, TValue>)Expression.Lambda(setterCall, instance, argument).Compile();
        }

        /// <summary>
        /// Accepts a getter such as x =&gt; x.City or x =&gt; x.Address.City and returns a setter
        /// for the last member in it, choosing a cheaper delegate when that member sits directly on
        /// the parameter.
        /// </summary>
        public static Action<T, TValue> CreateSetter<T, TValue>(Expression<Func<T, TValue>> getter) {
            // Try to see if getter returns a property or a field of the input
            ParameterExpression inputParameter;
            Expression target;
            MemberExpression propertyOrField;
            // Determine the member expression from the lambda expression
            GetMemberExpression(getter, out inputParameter, out target, out propertyOrField);
            // Reference equality of nodes holds only when the member is read straight off the
            // lambda parameter, with no intermediate member or cast in between.
            if(inputParameter == target) {
                // Get property setter if return expression is a PropertyInfo
                if(propertyOrField.Member.MemberType == MemberTypes.Property) {
                    var propertySetter = (propertyOrField.Member as PropertyInfo).GetSetMethod();
                    // Binds an open instance delegate, so the first Action argument becomes the
                    // object whose setter runs.
                    return (Action<T, TValue>)Delegate.CreateDelegate(typeof(Action<T, TValue>), propertySetter);
                }
                // A field on the parameter has no setter method, so emitted IL writes it instead.
                return CreateSetter<T, TValue>(propertyOrField.Member as FieldInfo);
            }
            // Specialized delegate expression creators for property and field return types
            // for input objects
            var inputValue = Expression.Parameter(typeof(TValue), "val");
            Expression setter = null;
            // Setting expression
            if(propertyOrField.Member.MemberType == MemberTypes.Property) {
                var propertySetter = (propertyOrField.Member as PropertyInfo).GetSetMethod();
                // For x => x.Address.City the target is x.Address; it is evaluated on every call
                // and set_City is invoked on the result.
                setter = Expression.Call(target, propertySetter, inputValue);
            } else {
                // Fields on a nested target are written by passing the field expression by
                // reference to AssignTo.
                setter = FieldSetter(propertyOrField, inputValue);
            }
            // Setting expression
            return Expression.Lambda<Action<T, TValue>>(setter, inputParameter, inputValue).Compile();
        }

        /// <summary>
        /// Walks a selector lambda down to its parameter; for x =&gt; (object)x.Address.City the
        /// Convert is dropped, propertyOrField is the City access, instance is x.Address, and the
        /// loop passes through x.Address to reach x.
        /// </summary>
        private static void GetMemberExpression<T, U>(Expression<Func<T, U>> expression, out ParameterExpression parameter,
                                                      out Expression instance, out MemberExpression propertyOrField) {
            // MemberExpression
            var body = expression.Body;
            // Handle unary expressions to get the operand of the expressions
            while(body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.TypeAs) {
                // A Convert appears when a value-type member is boxed to match an object return
                // type.
                body = (body as UnaryExpression).Operand;
            }
            // Handle not property or field access
            if(body.NodeType != ExpressionType.MemberAccess) {
                // Method calls, constants and other non-member bodies cannot be turned into a
                // setter.
                throw new ArgumentException();
            }
            // Get property or field
            propertyOrField = body as MemberExpression;
            // Get expression
            body = propertyOrField.Expression;
            // Captured before the walk so the caller gets the immediate owner of the member, not
            // the root parameter.
            instance = body;
            // Only member reads and casts may sit between the final member and the parameter; an
            // indexer or method call in the chain falls through to the throw below.
            while(body.NodeType != ExpressionType.Parameter) {
                // Value Type Unwrapping
                if(body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.TypeAs) {
                    body = (body as UnaryExpression).Operand;
                } else if(body.NodeType == ExpressionType.MemberAccess) {
                    body = (body as MemberExpression).Expression;
                } else {
                    throw new ArgumentException();
                }
            }
            // Get parameter
            parameter = body as ParameterExpression;
        }

        /// <summary>
        /// Emits a two-argument method that loads the object, loads the value and stores the value
        /// into the field, then wraps it as an Action; the method is owned by
        /// DynamicPropertyHelper.
        /// </summary>
        private static Action<T, TValue> CreateSetter<T, TValue>(FieldInfo field) {
            // http://msdn2.microsoft.com/en-us/library/x5b1awfa.aspx
            var method = new DynamicMethod("setter", typeof(void), new[] { typeof(T), typeof(TValue) }, typeof(DynamicPropertyHelper));
            // http://msdn2.microsoft.com/en-us/library/0hb3273e.aspx
            var generator = method.GetILGenerator();
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.ilgenerator.ldarg.aspx
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.ilgenerator.ldc.aspx
            // Input object is the first parameter
            // http://msdn2.microsoft.com/en-us/library/6f3xhs8z.aspx
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.opcodes.ldarg_0.aspx
            generator.Emit(OpCodes.Ldarg_0);
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.ilgenerator.ldarg.aspx
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.ilgenerator.ldc.aspx
            // Input value is the second parameter
            // http://msdn2.microsoft.com/en-us/library/6f3xhs8z.aspx
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.opcodes.ldarg_1.aspx
            generator.Emit(OpCodes.Ldarg_1);
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.ilgenerator.stfld.aspx
            // http://msdn2.microsoft.com/en-us/library/296x8f4f.aspx
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.opcodes.stfld.aspx
            // Store into the input object, read from argument
            generator.Emit(OpCodes.Stfld, field);
            // http://msdn2.microsoft.com/en-us/library/9ky5tszd.aspx
            // http://msdn2.microsoft.com/en-us/library/system.reflection.emit.opcodes.ret.aspx
            // Return
            generator.Emit(OpCodes.Ret);
            // Execute as a delegate
            return (Action<T, TValue>)method.CreateDelegate(typeof(Action<T, TValue>));
        }

        /// <summary>
        /// Builds a call to AssignTo closed over the field's own type, with the field expression as
        /// the by-reference target and the incoming value as the source.
        /// </summary>
        private static Expression FieldSetter(Expression left, Expression right) {
            // Assignment
            return Expression.Call(null,
                                   typeof(DynamicPropertyHelper).GetMethod("AssignTo", BindingFlags.Static | BindingFlags.NonPublic)
                                                    .MakeGenericMethod(left.Type), left, right);
        }

        /// <summary>
        /// The ref parameter is what lets a compiled expression tree write back into the field
        /// passed as left.
        /// </summary>
        private static void AssignTo<T>(ref T left, T right) {
            left = right;
        }

        /// <summary>
        /// The selector must be a plain Boolean property read such as x =&gt; x.IsActive; any other
        /// body leaves the as-casts without a PropertyInfo to call.
        /// </summary>
        public static void SetPropertyValue<T>(Expression<Func<T, Boolean>> lambdaExpression, T instance, bool value) {
            ((lambdaExpression.Body as MemberExpression).Member as PropertyInfo).SetValue(instance, value, null);
        }

        /// <summary>
        /// Turns the lambda into a dotted path without the parameter name, so x =&gt;
        /// x.Customer.Name becomes "Customer.Name", and lets DataBinder.Eval resolve that path on
        /// the instance at run time.
        /// </summary>
        public static Object GetPropertyValue<T>(Expression<Func<T, Object>> lambdaExpression, T instance) {
            var partsArray = GetExpressionParts(lambdaExpression);
            return System.Web.UI.DataBinder.Eval(instance, String.Join(".", partsArray));
        }

        /// <summary>
        /// Returns the name of the last member only, so x =&gt; x.Order.Total gives "Total";
        /// value-type members arrive wrapped in a Convert, which is unwrapped first.
        /// </summary>
        public static String GetPropertyName<T>(Expression<Func<T, Object>> expression) {
            if(expression.Body.NodeType != ExpressionType.MemberAccess) {
                var ubody = expression.Body as UnaryExpression;
                if(ubody != null) {
                    var body = (MemberExpression)ubody.Operand;
                    return body.Member.Name;
                }
                throw new ArgumentException("expression");
            }
            var cbody = (MemberExpression)expression.Body;
            return cbody.Member.Name;
        }

        /// <summary>
        /// Returns the member's own type rather than object, so x =&gt; x.Id on an int property
        /// gives Int32 after the boxing Convert is removed.
        /// </summary>
        public static Type GetPropertyTypeName<T>(Expression<Func<T, Object>> expression) {
            if(expression.Body.NodeType == ExpressionType.Convert || expression.Body.NodeType == ExpressionType.ConvertChecked) {
                var ubody = expression.Body as UnaryExpression;
                if(ubody != null) {
                    return ubody.Operand.Type;
                }
            }
            return expression.Body.Type;
        }

        /// <summary>
        /// Parses the size of a direct property from its ColumnAttribute.DbType text; "NVarChar(50)
        /// NOT NULL" gives Length 50, and "Decimal(18,2)" gives Length 18 and ScaleLength 2.
        /// </summary>
        public static ColumnNameLength GetColumnNameLength<TEntity>(Expression<Func<TEntity, Object>> propertySelector) {
            if(propertySelector.Body.NodeType != ExpressionType.MemberAccess
               && propertySelector.Body.NodeType != ExpressionType.Convert
               && propertySelector.Body.NodeType != ExpressionType.ConvertChecked) {
                throw new NotSupportedException(propertySelector.Body.NodeType + "Not Supported.");
            }
            // The body text must split into exactly two parts, such as "x.Name", so a path like
            // x.Address.City with three parts is rejected.
            if(propertySelector.Body.ToString().Split(ExpressionPartsSeperator).Length != 2)
            {
                throw new NotSupportedException("Nested Property is not supported.");
            }
            var propertyName = GetPropertyName(propertySelector);
            var customAttribute =
                (ColumnAttribute)
                typeof (TEntity).GetProperty(propertyName).GetCustomAttributes(typeof (ColumnAttribute), false)
                                .FirstOrDefault();
            // A property with no ColumnAttribute yields a new ColumnNameLength with no Name or
            // Length assigned here.
            if (customAttribute == null)
                return new ColumnNameLength();
            var typeParts = customAttribute.DbType.ToUpper();
            if (!(typeParts.Contains("NVARCHAR") || typeParts.Contains("VARCHAR") || typeParts.Contains("DECIMAL") || typeParts == "TEXT"))
                throw new NotSupportedException("Only varchar data type is supported.");

            // The size is read between the first opening and first closing parenthesis of the
            // upper-cased type text.
            var firstParenthesisPosition = typeParts.IndexOf('(');
            var last = typeParts.IndexOf(')');

            if (typeParts.Contains("NVARCHAR") || typeParts.Contains("VARCHAR"))
            {
                // MAX is checked before any numeric parse, because the text between the
                // parentheses is not a number and is reported as int.MaxValue instead.
                if (typeParts.Contains("NVARCHAR(MAX)") || typeParts.Contains("VARCHAR(MAX)"))
                {
                    return new ColumnNameLength
                    {
                        Name = propertyName,
                        Length = int.MaxValue
                    };
                }
                return new ColumnNameLength
                {
                    Length = NumericHelper.GetInt(typeParts.Substring(firstParenthesisPosition + 1, last - firstParenthesisPosition - 1)),
                    Name = propertyName
                };
            }

            if (typeParts.Contains("DECIMAL"))
            {
                // A decimal without a scale, such as "DECIMAL(10)", gives a single part, so
                // ScaleLength falls back to 0.
                var values = typeParts.Substring(firstParenthesisPosition + 1, last - firstParenthesisPosition - 1).Split(',');
                return new ColumnNameLength
                {
                    Length = NumericHelper.GetInt(values[0]),
                    ScaleLength = values.Length > 1 ? NumericHelper.GetInt(values[1]) : 0,
                    Name = propertyName
                };
            }

            // Reached for a DbType of exactly "TEXT", which passes the type check above but
            // carries no size to parse.
            return new ColumnNameLength();

        }

        /// <summary>
        /// For MAX columns this returns int.MaxValue, as set above.
        /// </summary>
        public static int GetColumnLength<TEntity>(Expression<Func<TEntity, Object>> propertySelector) {
            var result = GetColumnNameLength(propertySelector);
            return result.Length;
        }
        #region Private Methods
        /// <summary>
        /// Drops the parameter name from the dotted expression text, so x =&gt; x.Order.Total gives
        /// "Order" and "Total"; a body that is neither a member read nor a Convert leaves the
        /// result null.
        /// </summary>
        private static string[] GetExpressionParts<T>(Expression<Func<T, object>> lambdaExpression)
        {
            String[] partsArray = null;
            var expressionType = lambdaExpression.Body.NodeType;

            if (expressionType == ExpressionType.MemberAccess)
            {
                partsArray =
                    lambdaExpression.Body.ToString()
                                    .Split(ExpressionPartsSeperator)
                                    .Skip(1)
                                    .ToArray();
            }
            else if (expressionType == ExpressionType.Convert)
            {
                partsArray =
                    (lambdaExpression.Body as UnaryExpression).Operand.ToString()
                                                              .Split(ExpressionPartsSeperator)
                                                              .Skip(1)
                                                              .ToArray();
            }
            return partsArray;
        } 
        #endregion

    }

    /// <summary>
    /// Reflection helpers that list enum values and pair each member with the text of its
    /// description attribute.
    /// </summary>
    public static class EnumHelper
    {
        public static List<T> GetAllItems<T>()
        {
            // Enum.GetValues returns the values sorted by their unsigned binary magnitude, so the
            // list follows that order rather than declaration order.
            return Enum.GetValues(typeof(T)).OfType<T>().ToList();
        }


        public static List<IDName> GetMembers(Type type)
        {
            if (!type.IsEnum)
                throw new ArgumentException("T must be an enumerated type");

            Array enumValues = Enum.GetValues(type);
            var idNameList = new List<IDName>();
            for (int i = 0; i <= enumValues.Length - 1; i++)
            {
                // Unboxing straight to int only succeeds for enums whose underlying type is int.
                var id = (int) enumValues.GetValue(i);
                // The name is the member's DescriptionAttribute text, or, when it has none, the
                // member name passed through BreakWordByCapitalLetter.
                string name = GetEnumAttribute<DescriptionAttribute>(enumValues.GetValue(i).ToString(), type);
                var idNameItem = new IDName(id, name);
                idNameList.Add(idNameItem);
            }
            return idNameList;
        }

        public static string GetDescription<TAttribute>(Enum enumItem) where TAttribute : DescriptionAttribute
        {
            return GetEnumAttribute<TAttribute>(enumItem.ToString(), enumItem.GetType());
        }


        public static string GetDescription(Enum enumItem)
        {
            return GetEnumAttribute<DescriptionAttribute>(enumItem.ToString(), enumItem.GetType());
        }


        /// <summary>
        /// Maps each enum value to the first TAttribute on its member; members without that
        /// attribute are left out of the dictionary.
        /// </summary>
        public static Dictionary<TEnum, TAttribute> GetAttributes<TEnum, TAttribute>() where TEnum : struct, IConvertible where TAttribute : Attribute
        {
            if(!typeof(TEnum).IsEnum) {
                throw new ArgumentException("T must be an enumerated type");
            }

            var dictionary = new Dictionary<TEnum, TAttribute>();
            foreach(string name in Enum.GetNames(typeof(TEnum))) {
                object[] attributes = typeof(TEnum).GetMember(name)[0].GetCustomAttributes(typeof(TAttribute), false);
                if(attributes.Length != 0) {
                    var attribute = (TAttribute)attributes[0];
                    // Two member names sharing one value parse to the same key, so Add throws
                    // ArgumentException for the second one.
                    dictionary.Add((TEnum)Enum.Parse(typeof(TEnum), name, false), attribute);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Looks up the enum field by member name; an undefined value or a flags combination, whose
        /// ToString gives text such as "5" or "Read, Write", matches no field and yields an empty
        /// string.
        /// </summary>
        public static string GetEnumAttribute<TAttribute>(string item, Type enumType)
            where TAttribute : DescriptionAttribute
        {
            var fieldInfo = enumType.GetField(item);
            if (fieldInfo == null)
                return string.Empty;
            object[] attributes = fieldInfo.GetCustomAttributes(typeof(TAttribute), false);
            if (attributes.Length != 0)
            {
                return (attributes[0] as DescriptionAttribute).Description;
            }
            // Without the attribute, the member name passed through BreakWordByCapitalLetter is
            // returned instead of its description.
            return item.BreakWordByCapitalLetter();
        }
    }
}
