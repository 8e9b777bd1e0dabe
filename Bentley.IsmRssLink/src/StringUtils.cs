using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Bentley.IsmRssLink
{
    internal static class StringUtils
    {
        /// <summary>
        /// <para>Computes a name based on sName which won't clash with the elements
        /// of arrNames (compared case-insensitively). If sName is not in arrNames,
        /// it is returned trimmed; otherwise the suffix _ISM_n is appended, where n is
        /// one more than the highest such suffix found in arrNames.</para>
        /// <para>Examples:
        /// prefix = "", arrNames = ["ISM_1", "ISM_34"] => prefix = "ISM_35"</para>
        /// <para>prefix = "abc", arrNames = ["abc", "abc_ISM_211"] => prefix = "abc_ISM_212"</para>
        /// <para>etc.</para>
        /// </summary>
        public static string GetUniqueName(this string sName, List<string> arrNames)
        {
            // A null list returns sName unchanged, without trimming.
            if (arrNames == null)
                return sName;

            string getPrefixFromNames;
            string sPrefix = sName == null ? string.Empty : sName.Trim();
            if (!string.IsNullOrEmpty(sName))
            {
                sName = sName.Trim().ToLowerInvariant();
                int ii;
                for (ii = 0; ii < arrNames.Count; ++ii)
                {
                    // This rewrites the caller's list in lower case, and it stays changed after
                    // return.
                    arrNames[ii] = arrNames[ii].Trim().ToLowerInvariant();
                }
                if (!arrNames.Contains(sName))
                {
                    return sPrefix;
                }
                // Escape keeps characters such as '.' or '(' in sPrefix literal. Example: "Abc"
                // with ["abc", "abc_ISM_211"] gives "Abc_ISM_212", keeping the caller's casing.
                getPrefixFromNames = Regex.Escape(sPrefix) + @"_ISM_(\d+)$";
            }
            else
            {
                // The pattern is not anchored at the start, so any name ending in ISM_n counts.
                // For example, "abc_ISM_5" makes the result at least ISM_6.
                getPrefixFromNames = @"ISM_(\d+)$";
            }

            int final = 0, num; Match m;
            foreach (string s in arrNames)
            {
                m = Regex.Match(s, getPrefixFromNames, RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    num = int.Parse(m.Groups[1].Value);
                    if (num > final)
                        final = num;
                }
            }
            final++;
            if (string.IsNullOrEmpty(sPrefix))
                return "ISM_" + final;

            return string.Format("{0}_ISM_{1}", sPrefix, final);
        }

        /// <summary>
        /// <para>Returns a new string in which uppercase characters have been 
        /// replaced with the " "+char.ToUpper(char)</para>
        /// <para>Example:</para>
        /// <para>"Test" -> "Test"</para>
        /// <para>"TestValue" -> "Test Value"</para>
        /// <para>"TestValueX" -> "Test Value X"</para>
        /// </summary>
        public static string SeperateCamelCase(this string value)
        {
            // Inserts a space before an upper-case letter that follows a lower-case one, or that
            // is followed by a lower-case one. Trim drops the leading space, so "XMLFile" becomes
            // "XML File".
            return Regex.Replace(value, @"((?<=[a-z])[A-Z]|[A-Z](?=[a-z]))", " $1").Trim();
        }

        /// <summary>
        /// Convert a null-terminated sbyte array to an ASCII string
        /// </summary>
        /// <param name="str">The sbyte containing the characters to convert</param>
        /// <returns>The resulting string, or an empty string if no terminating zero is found</returns>
        public static string ConvertSByteToAsciiString(sbyte[] str)
        {
            string Result = "";

            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == 0)
                    return Result;
                else
                    Result += (char)(byte)str[i];
            }
            return string.Empty;
        }
    }
}
