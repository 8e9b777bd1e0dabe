/*
 * Copies named property values to and from an object by reflection, so GetProperties can snapshot
 * properties by name and SetProperties can restore them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bentley.IsmRssLink
{
    internal static class ReflectionUtils
    {
        /// <summary>
        /// Null values are skipped, so a property read as null is never reset; any failed set is
        /// swallowed and the remaining entries still apply.
        /// </summary>
        public static void SetProperties(object obj, Dictionary<string, object> propValues)
        {
            if (propValues == null || obj == null)
                return;
            Type type = obj.GetType();
            foreach (var keyValue in propValues)
            {
                if (keyValue.Value == null)
                    continue;
                try
                {
                    type.InvokeMember(keyValue.Key, BindingFlags.SetProperty, null, obj, new object[] { keyValue.Value });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// obj must not be null; a failed read stores null, and an existing key is overwritten with
        /// the new value.
        /// </summary>
        public static void GetProperties(object obj, List<string> propNames, Dictionary<string, object> propValues)
        {
            Type type = obj.GetType();
            object propValue;
            foreach (var propName in propNames)
            {
                propValue = null;
                try
                {
                    propValue = type.InvokeMember(propName, BindingFlags.GetProperty, null, obj, null);
                }
                catch
                {
                }
                if (!propValues.ContainsKey(propName))
                    propValues.Add(propName, propValue);
                propValues[propName] = propValue;
            }
        }
    }
}
