using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Bentley.IsmRssLink {
    internal static class SettingsRegistryImpl {
        /// <summary>
        /// Return the full name of the registry key.
        /// </summary>
        /// <param name="sKeyName">Name of the application registry key.</param>
        /// <returns>Full name of the Registry Key.</returns>
        private static string GetFullRegistryKeyName( string sKeyName ) {
            // The trailing backslash means the key name is joined directly after the application
            // root key.
            return IsmRssLink.IsmRssLinkRegistryKey + sKeyName + "\\";
        }

        /// <summary>
        /// Reads a value from the registry.
        /// </summary>
        /// <param name="sKeyName">Registry key name of the application (HKEY_CURRENT_USER\Software\.....).</param>
        /// <param name="strEntry">The registry entry.</param>
        /// <param name="strDefaultValue">Default value.</param>
        /// <returns>Value read from the registry.</returns>
        public static string GetRegistryValue( string sKeyName, string strEntry, string strDefaultValue ) {
            string keyFullName = GetFullRegistryKeyName( sKeyName );
            string result = strDefaultValue;

            Microsoft.Win32.RegistryKey hkey = null;
            Microsoft.Win32.RegistryKey localHkey = null;
            try {
                // The current user's key takes priority. The local machine key is read only when
                // the user key does not exist, not when the entry is merely missing.
                hkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( keyFullName, false );

                if ( hkey != null ) {
                    // A value stored as a type other than string makes this cast throw.
                    result = (string)hkey.GetValue( strEntry, strDefaultValue );
                }
                else {
                    localHkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( keyFullName, false );

                    if ( localHkey != null ) {
                        result = (string)localHkey.GetValue( strEntry, strDefaultValue );
                    }
                }
            }
            catch ( Exception ) {
                throw;
            }
            finally {
                if ( hkey != null ) {
                    hkey.Close();
                }
                if ( localHkey != null ) {
                    localHkey.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Stores a value in the registry.
        /// </summary>
        /// <param name="sKeyName">Registry key name of the application (HKEY_CURRENT_USER\Software\.....).</param>
        /// <param name="strEntry">The registry entry.</param>
        /// <param name="strValue">The value.</param>
        public static void SetRegistryValue( string sKeyName, string strEntry, string strValue ) {
            string keyFullName = GetFullRegistryKeyName( sKeyName );

            Microsoft.Win32.RegistryKey hkey = null;
            try {
                // Opens the key for writing and creates it if it does not exist. Only the current
                // user hive is ever written.
                hkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( keyFullName, true );
                if ( hkey == null ) {
                    // create subkey
                    hkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( keyFullName );
                }
                hkey.SetValue( strEntry, strValue );
            }
            catch ( Exception ) {
                throw;
            }
            finally {
                if ( hkey != null ) {
                    hkey.Close();
                }
            }
        }
    }
}
