/*
 * Wraps a COM model's generic table so a named string field can be read as a list, emptied, or
 * added to. Each method fetches the table by name and adds the string field with its default value
 * before touching records. The default value marks an unset entry, and GetTableValues leaves such
 * entries out.
 */
using System.Collections.Generic;
using RAMDATAACCESSLib;

namespace Bentley.IsmRssLink
{
    internal class RssGenericTable
    {
        private readonly IModel m_Model;
        private const string m_StringFieldDefaultValue = "n/a";
        /// <summary>
        /// Public copy of the default "n/a" value, for callers that pass or compare against the
        /// placeholder.
        /// </summary>
        public const string TableDefaultFieldValue = m_StringFieldDefaultValue;

        /// <summary>
        /// Clear table
        /// Sets string field value to empty field
        /// </summary>
        public void ClearTableValues(string tableName, string fieldName, string stringFieldDefaultValue = m_StringFieldDefaultValue)
        {
            ITable table = m_Model.GetGenericTable(tableName);
            table.pIFields.AddStringField(fieldName, stringFieldDefaultValue);
            IRecords records = table.pIRecords;
            int count = records.lCount;
            // Removes the first record count times, with count read before the loop, so every
            // record present at the start is deleted. Whole records go, not just this field's
            // values.
            for (var i = 0; i < count; i++)
            {
                records.DeleteAt(0);
            }
        }

        /// <summary>
        /// Adds string values to records
        /// Creates field via name (fieldName) if needed
        /// Table field existence is not checked 
        /// </summary>
        public void SetTableValues(string tableName, string fieldName, List<string> fieldValues, string stringFieldDefaultValue = m_StringFieldDefaultValue)
        {
            ITable table = m_Model.GetGenericTable(tableName);
            table.pIFields.AddStringField(fieldName, stringFieldDefaultValue);

            IRecords records = table.pIRecords;
            foreach (string fieldValue in fieldValues)
            {
                // Records are appended, so call ClearTableValues first to replace the contents
                // rather than extend them. If Add returns null, that value is skipped and the loop
                // moves on.
                IRecord record = records.Add();
                if (record != null)
                {
                    record.set_strValue(fieldName, fieldValue);
                }
            }
        }

        /// <summary>
        /// Get string values in records
        /// </summary>
        public void GetTableValues(string tableName, string fieldName, out List<string> fieldValues, string stringFieldDefaultValue = m_StringFieldDefaultValue)
        {
            ITable table = m_Model.GetGenericTable(tableName);
            table.pIFields.AddStringField(fieldName, stringFieldDefaultValue);
            IRecords records = table.pIRecords;
            fieldValues = new List<string>();
            int count = records.lCount;
            for (int i = 0; i < count; i++)
            {
                IRecord record = records.GetAt(i);
                // A record whose value cannot be read is skipped without error, so the result can
                // hold fewer entries than the table has records.
                try
                {
                    var s = record.get_strValue(fieldName);
                    // Values equal to the default are skipped; the comparison ignores case, so
                    // "N/A" is also treated as unset.
                    if (!s.Equals(stringFieldDefaultValue, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        fieldValues.Add(s);
                    }
                }
                catch
                {
                }
            }
        }

        public RssGenericTable(IModel rssModel)
        {
            m_Model = rssModel;
        }
    }
}
