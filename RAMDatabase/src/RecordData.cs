/*
 * Holds one row's values by column name, with DBNull read as null, and keeps the first earlier
 * value of each field changed through the indexer.
 */
using System;
using System.Collections.Generic;

namespace RAMDatabase
{
    internal class RecordData
    {
        SortedDictionary<string, object> m_values = new SortedDictionary<string, object>();
        internal Dictionary<string, object> m_originalValues;

        public RecordData(TableColumn[] columns)
        {
            foreach (TableColumn column in columns)
                m_values.Add(column.name, null);
        }

        public RecordData(IResultSet resultSet, TableColumn[] columns)
        {
            foreach (TableColumn column in columns)
            {
                Object value = resultSet.GetValue(column.ordinal);
                if (value.GetType().Equals(typeof(DBNull)))
                    m_values.Add(column.name, null);
                else
                    m_values.Add(column.name, value);
            }
        }

        public object this[string name]
        {
            get { return m_values[name]; }
            set
            {
                // A write counts as a change when the old value is null or not Equals the new one,
                // so null over null still counts; only the first change per field is kept, e.g. 1,
                // then 2, then 3 keeps 1. An unknown name throws.
                if (m_values[name] == null || !m_values[name].Equals(value))
                {
                    if (m_originalValues == null)
                        m_originalValues = new Dictionary<string, object>();
                    if (!m_originalValues.ContainsKey(name))
                        m_originalValues.Add(name, m_values[name]);
                    m_values[name] = value;
                }
            }
        }

        internal void AddColumn(TableColumn column, object defaultValue)
        {
            m_values.Add(column.name, defaultValue);
        }
    }
}
