/*
 * Stores export options as named values under one subkey of HKEY_CURRENT_USER, using two generic
 * helpers that swallow every registry error. Flags are kept as integers 1 or 0 and default to
 * enabled. Numbers are kept as invariant-culture strings and parsed back, with fixed fallbacks.
 * Reads never throw, and a failed write is silent.
 */
using Microsoft.Win32;
using System.Globalization;

namespace IsmRssLinkModelFilter
{
    static class UserOptions
    {
        const string s_beamReactionsExportEnabled       = "BeamReactionsExportEnabled";
        const string s_beamReactionsExportFactored      = "BeamReactionsExportFactored";
        const string s_beamReactionsExportScaleFactor   = "BeamReactionsExportScaleFactor";
        const string s_beamReactionsExportMinimum       = "BeamReactionsExportMinimum";
        const string s_ExportRebar                      = "ExportRebar";

        static string CURegKey
        {
            get { return @"Software\Bentley\IsmRssLink\Options"; }
        }

        /// <summary>
        /// Opens the subkey for writing, or creates it when absent. Any failure is ignored, the key
        /// is closed either way, and the argument is returned whether or not it was stored.
        /// </summary>
        static T SaveInRegistry<T>(string name, T value)
        {
            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey(CURegKey, true) ?? Registry.CurrentUser.CreateSubKey(CURegKey);
                key.SetValue(name, value);
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
            return value;
        }

        /// <summary>
        /// Returns defValue when the subkey or value is missing, or when the stored value cannot be
        /// cast to T. For example, a string stored where an int is read makes the cast throw, and
        /// the catch falls back.
        /// </summary>
        static T ReadFromRegistry<T>(string name, T defValue)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CURegKey))
                {
                    if (key != null)
                        return (T)key.GetValue(name, defValue);
                }
            }
            catch
            {
            }
            return defValue;
        }

        public static bool RebarExportEnabled
        {
            get
            {
                // Any stored value other than 1, such as 2, reads as false, while a missing value
                // reads as true.
                return ReadFromRegistry(s_ExportRebar, 1) == 1;
            }
            set
            {
                SaveInRegistry(s_ExportRebar, value ? 1 : 0);
            }
        }

        public static bool BeamReactionsExportEnabled
        {
            get { return ReadFromRegistry(s_beamReactionsExportEnabled, 1) == 1; }
            set { SaveInRegistry(s_beamReactionsExportEnabled, value ? 1 : 0); }
        }

        public static bool BeamReactionsExportFactored
        {
            get { return ReadFromRegistry(s_beamReactionsExportFactored, 1) == 1; }
            set { SaveInRegistry(s_beamReactionsExportFactored, value ? 1 : 0); }
        }

        public static double BeamReactionsExportScaleFactor
        {
            get
            {
                // Invariant culture on both the read and the write means text written as 0.75
                // parses back to 0.75 under any current culture.
                string value = ReadFromRegistry(s_beamReactionsExportScaleFactor, "1.0");
                try
                {
                    return double.Parse(value, CultureInfo.InvariantCulture);
                }
                catch
                { }
                // Reached only when the stored text does not parse as a number.
                return 1.0; 
            }
            set { SaveInRegistry(s_beamReactionsExportScaleFactor, value.ToString(CultureInfo.InvariantCulture)); }
        }

        public static double BeamReactionsExportMinimum
        {
            get
            {
                string value = ReadFromRegistry(s_beamReactionsExportMinimum, "0.0");
                try
                {
                    return double.Parse(value, CultureInfo.InvariantCulture);
                }
                catch
                {}
                return 0.0; 
            }
            set { SaveInRegistry(s_beamReactionsExportMinimum, value.ToString(CultureInfo.InvariantCulture)); } 
        }

    }
}
