using Microsoft.Win32;
using System.Globalization;

namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Provides load/save function for the user options. The options are stored in the registry
    /// </summary>
    static class UserOptions
    {
        #region Options variables //
        /// <summary>
        /// Registry value names; renaming one drops the user's stored setting back to its default.
        /// </summary>
        private const string s_beamReactionsExportEnabled = "BeamReactionsExportEnabled";
        private const string s_beamReactionsExportFactored = "BeamReactionsExportFactored";
        private const string s_beamReactionsExportScaleFactor = "BeamReactionsExportScaleFactor";
        private const string s_beamReactionsExportMinimum = "BeamReactionsExportMinimum";
        private const string s_ExportRebar = "ExportRebar";
        #endregion

        #region Registry helper methods for persisting properties in the Registry //
        /// <summary>
        /// Returns the Microsoft.Win32 Registry Key path used by the tool to register user preferences
        /// </summary>
        private static string CURegKey { get { return @"Software\Bentley\IsmRssLink\Options"; } }

        /// <summary>
        /// Saves a value in the Registry
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private static T SaveInRegistry<T>(string name, T value)
        {
            RegistryKey key = null;
            try
            {
                // Creates the key on first save; any failure is swallowed, so a setting may
                // silently fail to persist.
                key = Registry.CurrentUser.OpenSubKey(CURegKey, true) ?? Registry.CurrentUser.CreateSubKey(CURegKey);
                key.SetValue(name, value);
            }
            catch { }
            finally { if (key != null) key.Close(); }
            // Returns the value whether or not the write succeeded.
            return value;
        }

        /// <summary>
        /// Read from registry
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        private static T ReadFromRegistry<T>(string name, T defValue)
        {
            try
            {
                // A missing key or value, or a stored value of a different type than T, gives
                // defValue.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(CURegKey, false))
                {
                    if (key != null)
                        return (T)key.GetValue(name, defValue);
                }
            }
            catch { }
            return defValue;
        }
        #endregion

        #region Rebar //

        /// <summary>
        /// Determines if rebar will be exported (default: yes, true)
        /// </summary>
        public static bool RebarExportEnabled
        {
            // Stored as a DWORD 0 or 1; any other number reads as false.
            get { return ReadFromRegistry<int>(s_ExportRebar, 1) == 1; }
            set { SaveInRegistry<int>(s_ExportRebar, value ? 1 : 0); }
        }

        #endregion
        #region Beam reactions //

        /// <summary>
        /// Gets or sets the flag that controls whether the beam reactions will be exported or not (default: true)
        /// </summary>
        public static bool BeamReactionsExportEnabled
        {
            get { return ReadFromRegistry<int>(s_beamReactionsExportEnabled, 1) == 1; }
            set { SaveInRegistry<int>(s_beamReactionsExportEnabled, value ? 1 : 0); }
        }

        /// <summary>
        /// Gets or sets the flag that controls whether the beam reactions will use factored loads (default: true)
        /// </summary>
        public static bool BeamReactionsExportFactored
        {
            get { return ReadFromRegistry<int>(s_beamReactionsExportFactored, 1) == 1; }
            set { SaveInRegistry<int>(s_beamReactionsExportFactored, value ? 1 : 0); }
        }

        /// <summary>
        /// Gets or sets the beam reaction scale factor (default: 1.0 or unscaled)
        /// </summary>
        public static double BeamReactionsExportScaleFactor
        {
            get
            {
                // Stored as an invariant-culture string so a reader in another locale parses it
                // the same, e.g. "1.5" rather than "1,5".
                string storedValue = ReadFromRegistry<string>(s_beamReactionsExportScaleFactor, "1.0");
                // Unparseable text falls back to the 1.0 default.
                try { return double.Parse(storedValue, System.Globalization.CultureInfo.InvariantCulture); }
                catch { return 1.0; }
            }
            set { SaveInRegistry<string>(s_beamReactionsExportScaleFactor, value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Gets or sets the minimum value considered to be a valid beam end reaction for pushing in the analytical model (default: 0.0)
        /// </summary>
        public static double BeamReactionsExportMinimum
        {
            get
            {
                string storedValue = ReadFromRegistry<string>(s_beamReactionsExportMinimum, "0.0");
                // Unparseable text falls back to the 0.0 default.
                try { return double.Parse(storedValue, System.Globalization.CultureInfo.InvariantCulture); }
                catch { return 0.0; }
            }
            set { SaveInRegistry<string>(s_beamReactionsExportMinimum, value.ToString(CultureInfo.InvariantCulture)); }
        }
        #endregion
    }
}
