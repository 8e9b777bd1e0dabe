namespace Bentley.IsmRssLink {
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// This class is a base for section shapes classes,
    /// It allows easy parsing of RamSteel section shape dimentions columns
    /// </summary>
    internal class SectionTableRawData {
        /// <summary>
        /// Parameters values list
        /// </summary>
        private List<string> m_ParameterValues = new List<string>();

        /// <summary>
        /// Initializing constructor
        /// This class onlt gets values, it does no conversion internally
        /// </summary>
        /// <param name="tabLine">String with a tabulator deliniated arameters</param>
        public SectionTableRawData(string tabLine) {
            // A null or empty line is rejected here, but a line of only spaces or tabs passes and
            // leaves the value list empty, so every later lookup returns null or throws.
            if (string.IsNullOrEmpty(tabLine)) {
                throw new Exception(StringTable.ids_CannotInitializeWithEmptyString);
            }
            ParseLine(tabLine);
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public SectionTableRawData() { }

        /// <summary>
        /// Splits the string into substrings that are based on the spaces and tabs
        /// and then copy to a list
        /// </summary>
        /// <param name="tabLine">The string to split</param>
        protected void ParseLine(string tabLine) {
            // Runs of spaces and tabs count as one separator, so a blank column cannot be kept and
            // every later value shifts one index to the left.
            string[] paramValues = tabLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (paramValues.Length == 0) {
                return;
            }
            for (int valueIndex = 0; valueIndex < paramValues.Length; valueIndex++) {
                m_ParameterValues.Add(paramValues[valueIndex]);
            }
        }

        /// <summary>
        /// Get value as string
        /// Returns null if index is out of range
        /// </summary>
        /// <param name="i">Index of the value in range of 0 to number of values</param>
        protected string GetAsString(int i) {
            // An index past the end or below zero gives null instead of throwing, so callers can
            // treat a missing trailing column as absent.
            if (i < 0 || i > m_ParameterValues.Count - 1) {
                return null;
            }
            return m_ParameterValues[i];
        }

        /// <summary>
        /// Get value as double
        /// Conevert a text value, returning in as double
        /// Throws an exception if index is out of range
        /// </summary>
        /// <param name="i">Index of the value in range of 0 to number of values</param>
        protected double GetAsDouble(int i) {
            string value = GetAsString(i);
            if (value == null) {
                throw new Exception(StringTable.ids_ParameterIndexIsOutOfRange);
            }            
            // The invariant culture is used so a decimal point parses the same on every machine;
            // for example "12.5" always gives 12.5, even where the system uses a decimal comma.
            return double.Parse(value, CultureInfo.InvariantCulture.NumberFormat);
        }
    }
}
