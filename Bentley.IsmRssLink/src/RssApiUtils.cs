/*
 * Converts between a RAM data access property collection and a name-to-object dictionary, and
 * finds elements that share an IsmId. ReadProperties yields boxed int, double or string values in
 * the form SetProperties accepts back, with booleans carried as ints in both directions.
 * GetNonUniqueElements takes duplicate groups out of its list and returns them;
 * RemoveNonUniqueElements uses those groups to strip the same IDs from another list.
 */
using Bentley.Geometry;
using PolyEdgeType = RAMDATAACCESSLib.PolyEdgeType;

namespace Bentley.IsmRssLink
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RAMDATAACCESSLib;

    internal static class RssApiUtils
    {
        /// <summary>
        /// props must not be null, since only the dictionary is checked. Each value must be boxed
        /// as exactly the type its field needs (int for boolean and integer fields, otherwise
        /// double or string), because unboxing a boxed long as int, for example, throws
        /// InvalidCastException; other field types are skipped.
        /// </summary>
        public static void SetProperties(IProperties props, Dictionary<string, object> propsDict)
        {
            if (propsDict == null)
                return;
            foreach (var keyValue in propsDict)
            {
                var prop = props.Get(keyValue.Key);
                switch (prop.eType)
                {
                    case EDBFieldType.edbBoolean:
                        int propIntBoolValue = (int)keyValue.Value;
                        prop.SetValueAsBool(propIntBoolValue);
                        break;
                    case EDBFieldType.edbDouble:
                        double propDoubleValue = (double)keyValue.Value;
                        prop.SetValueAsDouble(propDoubleValue);
                        break;
                    case EDBFieldType.edbInteger:
                        int propIntValue = (int)keyValue.Value;
                        prop.SetValueAsLong(propIntValue);
                        break;
                    case EDBFieldType.edbString:
                        string propStrValue = (string)keyValue.Value;
                        prop.SetValueAsString(propStrValue);
                        break;
                    default:
                        break;
                }
            }
        }

        public static Dictionary<string, object> ReadProperties(IProperties props)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            if (props == null)
                return result;
            for (int i = 0; i < props.GetCount(); ++i)
            {
                var prop = props.GetAt(i);
                object value = null;
                switch (prop.eType)
                {
                    case EDBFieldType.edbBoolean:
                        int intBoolVal = 0;
                        prop.GetValueAsBool(ref intBoolVal);
                        value = intBoolVal;
                        break;
                    case EDBFieldType.edbDouble:
                        double dblVal = 0.0d;
                        prop.GetValueAsDouble(ref dblVal);
                        value = dblVal;
                        break;
                    case EDBFieldType.edbInteger:
                        int intVal = 0;
                        prop.GetValueAsLong(ref intVal);
                        value = intVal;
                        break;
                    case EDBFieldType.edbString:
                        string strVal = "";
                        prop.GetValueAsString(ref strVal);
                        value = strVal;
                        break;
                    default:
                        break;
                }
                string name = prop.strPropName;
                // A repeated property name keeps the later value; a null collection gives an empty
                // dictionary, and other field types are recorded with a null value.
                if (!result.ContainsKey(name))
                    result.Add(name, value);
                result[name] = value;
            }
            return result;
        }

        /// <summary>
        /// Matching ignores case, while GetNonUniqueElements groups by exact ID, so a group of
        /// "ABC" also removes "abc". Only each group's first member is read, so every group must be
        /// non-empty.
        /// </summary>
        public static void RemoveNonUniqueElements<T>(List<List<T>> nonUniqueElementsList, List<T> elementsList) where T : IIsmId
        {
            elementsList.RemoveAll(obj => nonUniqueElementsList.Any(lst => lst[0].IsmId.Equals(obj.IsmId, StringComparison.InvariantCultureIgnoreCase)));
        }

        /// <summary>
        /// Skips null or empty IDs and returns groups of two or more, also removing their members
        /// from elementsList. Example: IDs [A, B, A, "", A] return [[A, A, A]] and leave the list
        /// as [B, ""].
        /// </summary>
        public static List<List<T>> GetNonUniqueElements<T>(List<T> elementsList) where T : IIsmId
        {
            Dictionary<string, List<T>> dict = new Dictionary<string, List<T>>();
            List<List<T>> nonUnique = new List<List<T>>();
            string id;
            List<T> lst;
            foreach (var el in elementsList)
            {
                id = el.IsmId;
                if (string.IsNullOrEmpty(id))
                    continue;
                if (!dict.ContainsKey(id))
                {
                    dict.Add(el.IsmId, new List<T>());
                }
                lst = dict[id];
                lst.Add(el);
                // A group is added when its second member arrives; the Contains check stops it
                // being added again at the third.
                if (lst.Count > 1 && !nonUnique.Contains(lst))
                    nonUnique.Add(lst);
            }
            // Removal waits until the scan has finished, because changing elementsList inside its
            // own foreach throws.
            foreach (var lst2 in nonUnique)
            {
                foreach (var el2 in lst2)
                {
                    elementsList.Remove(el2);
                }
            }
            return nonUnique;
        }
    }
}
