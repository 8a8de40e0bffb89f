/*
 * Finds and caches, per requested type T, one instance of each concrete exported
 * CustomFieldPropBase subclass found in the assemblies that declare T and its base types. A static
 * dictionary keyed by T holds the results, and one lock guards both the lookup and the first
 * build, so every caller for the same T gets the same list object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class CustomFieldPropHelper
    {
        private static readonly Dictionary<Type, List<CustomFieldPropBase>> s_properties = new Dictionary<Type, List<CustomFieldPropBase>>();
        private static readonly object s_propertiesSynRoot = new object();

        public static List<CustomFieldPropBase> CreateSubFieldProps<T>() where T : CustomFieldPropBase
        {
            lock (s_propertiesSynRoot)
            {
                if (s_properties.ContainsKey(typeof(T)))
                {
                    return s_properties[typeof(T)];
                }

                var result = new List<CustomFieldPropBase>();
                var type = typeof(T);
                var assembliesChecked = new List<Assembly>();
                // Walks T's base chain up to object. For example, T in assembly A deriving from a
                // base in assembly B scans A and then B, and a further base type declared in A is
                // skipped through assembliesChecked.
                while (type != null && type != typeof(object))
                {
                    if (assembliesChecked.Contains(type.Assembly) == true)
                    {
                        type = type.BaseType;
                        continue;
                    }
                    assembliesChecked.Add(type.Assembly);

                    foreach (var item in type.Assembly.GetExportedTypes())
                    {
                        if (item.IsAbstract == false && item.IsSubclassOf(typeof(CustomFieldPropBase)) == true)
                        {
                            var instance = (CustomFieldPropBase)Activator.CreateInstance(item);
                            // Instances whose DataTypeID is Unknown are created but not kept.
                            if (instance.DataTypeID != DataAccess.Enums.CustomFieldDataTypeID.Unknown)
                            {
                                result.Add(instance);
                            }
                        }
                    }

                    type = type.BaseType;
                }
                s_properties.Add(typeof(T), result);
                return result;
            }
        }
    }
}
