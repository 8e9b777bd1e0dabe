/*
 * Locates the RSS installation through ramis.ini under the common application data folder. It
 * reads the "program" and "tables" entries as name=value lines, and it turns the file version of
 * RamManager.exe in the install folder into a number. The parameterless overloads find the ini
 * file themselves. Lookups give null, or 0.0 for the version, when the file, entry or version
 * cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Utilities for parsing the RamIs.ini file
    /// </summary>
    static class RssIniFileUtils
    {
        private static string FindEntryValueInIni(IEnumerable<string> lines, string entryName)
        {
            if (lines == null)
                return null;

            foreach (string line in lines)
            {
                // Empty pieces are dropped, so only lines with exactly one name and one value
                // match, and a value that itself contains '=' gives three pieces and is skipped.
                // The name is trimmed and compared ignoring case, but the value comes back
                // untrimmed: "program = C:\x" returns " C:\x".
                string[] value = line.Split(new char [] {'='}, StringSplitOptions.RemoveEmptyEntries);
                if (value.Length == 2 && value[0].Trim().Equals(entryName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return value[1];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the version of RamSs installed at the path found in RamIs.ini
        /// </summary>
        /// <returns></returns>
        public static double GetRamSsVersion()
        {
            return GetRamSsVersion(GetRssInstallPath());
        }

        /// <summary>
        /// Gets the version of RamSs using the install path
        /// </summary>
        /// <param name="ramSsInstallPath"></param>
        /// <returns></returns>
        public static double GetRamSsVersion(string ramSsInstallPath)
        {
            if (string.IsNullOrEmpty(ramSsInstallPath))
                return 0.0;

            // The ini value is joined as it stands, so a trailing backslash in it gives a doubled
            // separator.
            string exePath = ramSsInstallPath + @"\RamManager.exe";     // this is already set throughout RSS
            if (!File.Exists(exePath))
                return 0.0;

            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(exePath);
                // The version pieces are split on commas, not dots.
                string[] parts = info.FileVersion.Split(new char[] { ',' });            // asked RSS to install this way

                if (parts.Length > 0)
                {
                    double version = 0.0;
                    double div = 1.0;
                    // Each piece is weighted by a further tenth: "17,0,1,3" gives 17 + 0/10 +
                    // 1/100 + 3/1000 = 17.013. A piece that does not parse as a number throws, and
                    // the catch returns 0.0.
                    for (int i = 0; i < parts.Length; i++)
                    {
                        version += (double.Parse(parts[i]) / div);
                        div *= 10.0;
                    }

                    return version;
                }
            }
            catch (Exception) {}
            return 0.0;
        }

        /// <summary>
        /// Returns the file path name of the RamIs.ini file
        /// </summary>
        /// <returns></returns>
        public static string FindRamIsIniPath()
        {
            string commonAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string ramIsIniPath = commonAppDataFolder + @"\Bentley\Engineering\Ram Structural System\ramis.ini";
            // A missing file gives null, which GetVariableValueFromIni turns straight into a null
            // result.
            if (!File.Exists(ramIsIniPath))
                return null;
            return ramIsIniPath;
        }

        private static string GetVariableValueFromIni(string ramIsIniPath, string variableName)
        {
            if (String.IsNullOrEmpty(ramIsIniPath))
                return null;

            // The lines come from splitting on CRLF, and the result is null if the read fails.
            List<string> lines = FileUtils.ReadTextFile(ramIsIniPath);
            if (lines != null)
            {
                string value = FindEntryValueInIni(lines, variableName);
                if (value != null)
                    return value;
            }

            return null;
        }

        /// <summary>
        /// Get the directory where RSS is installed
        /// </summary>
        public static string GetRssInstallPath()
        {
            return GetRssInstallPath(FindRamIsIniPath());
        }

        public static string GetRssInstallPath(string ramIsIniPath)
        {
            return GetVariableValueFromIni(ramIsIniPath, "program");
        }

        public static string GetRssTablesDirPath()
        {
            return GetRssTablesDirPath(FindRamIsIniPath());
        }

        public static string GetRssTablesDirPath(string ramIsIniPath)
        {
            return GetVariableValueFromIni(ramIsIniPath, "tables");
        }
    }
}
