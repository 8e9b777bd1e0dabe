/*
 * Keeps id correspondence maps as string dictionaries and stores them in the RSS generic table as
 * one text line per pair. StoreIdPairs turns each pair into "key{separator}value" and replaces the
 * field's contents. ReadIdMapping splits those lines on the same separator and merges them into a
 * dictionary the caller supplies. The other helpers look up, insert, invert or list entries of
 * such dictionaries.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Bentley.IsmRssLink
{
    internal static class GenericTableUtils
    {
        public static string GetValueByKey(string key, Dictionary<string, string> idPairs)
        {
            if (idPairs.ContainsKey(key))
            {
                return idPairs[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inverts the map. When several keys share a value, only the first key met during
        /// enumeration is kept, so the result can have fewer entries than the input.
        /// </summary>
        public static Dictionary<T1, T0> SwapKeyValues<T0, T1>(this Dictionary<T0, T1> d)
        {
            Dictionary<T1, T0> res = new Dictionary<T1, T0>();
            foreach (var kvp in d)
            {
                if (!res.ContainsKey(kvp.Value))
                {
                    res.Add(kvp.Value, kvp.Key);
                }
            }
            return res;
        }

        public static void ReadIdMapping(RssData rssData, string tableName, string fieldName, Dictionary<string, string> idPairs)
        {
            // Uses a space as separator, matching the StoreIdPairs overload that takes no
            // separator.
            ReadIdMapping(rssData, tableName, fieldName, idPairs, ' ');
        }

        public static void ReadIdMapping(RssData rssData, string tableName, string fieldName, Dictionary<string, string> idPairs, char separator)
        {
            List<string> lines;
            rssData.GenericTable.GetTableValues(tableName, fieldName, out lines);
            foreach (var line in lines)
            {
                // A line is used only if it splits into exactly two parts, so a line without the
                // separator or an id containing it is ignored. For example, "12 A7" gives key "12"
                // and value "A7".
                var ss = line.Split(new[] { separator });
                if (ss.Length == 2)
                {	// restore the stored id pairs
                    var rssId = ss[0];
                    var ismId = ss[1];
                    // Keys already in the dictionary keep their current value, so entries the
                    // caller set before reading win over stored ones.
                    if (!idPairs.ContainsKey(rssId))
                    {
                        idPairs[rssId] = ismId;
                    }
                }
            }
        }

        public static void StoreIdPairs(RssData rssData, string tableName, string fieldName, Dictionary<string, string> idPairs)
        {
            StoreIdPairs(rssData, tableName, fieldName, idPairs, ' ');
        }

        public static void StoreIdPairs(RssData rssData, string tableName, string fieldName, Dictionary<string, string> idPairs, char separator)
        {
            // store the pairs of ids to table
            var idLines = idPairs.Keys.Select(rssId => rssId + separator + idPairs[rssId]).ToList();
            // Clearing first leaves the table holding exactly the current dictionary instead of
            // adding to lines stored earlier.
            rssData.GenericTable.ClearTableValues(tableName, fieldName);
            rssData.GenericTable.SetTableValues(tableName, fieldName, idLines);
        }

        public static string FindCorrespondingId(string id, Dictionary<string, string> idPairs)
        {
            if (!idPairs.ContainsKey(id))
            {
                return null;
            }
            return idPairs[id];
        }

        public static void SetIdPair(string id1, string id2, System.Collections.Generic.Dictionary<string, string> idPairs)
        {
            if (!idPairs.ContainsKey(id1))
            {
                idPairs.Add(id1,id2);
            }
            // The key ends up mapped to id2 whether or not it was present before.
            idPairs[id1] = id2;
        }

        public static List<string> GetKeysList(System.Collections.Generic.Dictionary<string, string> idPairs)
        {
            return new List<string>(idPairs.Keys);
        }

        public static List<int> GetKeysAsIntList(System.Collections.Generic.Dictionary<string, string> idPairs)
        {
            // Every key must be an integer string, or int.Parse throws FormatException.
            return GetKeysList(idPairs).Select(int.Parse).ToList();
        }
    }
}
