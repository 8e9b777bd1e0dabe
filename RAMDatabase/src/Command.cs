/*
 * Wraps a provider DbCommand behind ICommand, passing the command text and each execute call
 * straight through to it.
 */
using System.Data.Common;

namespace RAMDatabase
{
    public class Command : ICommand
    {
        private Database m_database;
        private DbCommand m_dbCommand;

        public Command(Database database, DbCommand dbCommand)
        {
            m_database = database;
            m_dbCommand = dbCommand;
        }

        public string commandText
        {
            get
            {
                return m_dbCommand.CommandText;
            }
            set
            {
                m_dbCommand.CommandText = value;
            }
        }

        public IResultSet Execute()
        {
            // The open reader goes, with the owning Database, into a new ResultSet, and callers
            // close it themselves, as GetSdfTableNames does.
            return new ResultSet(m_database, m_dbCommand.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            return m_dbCommand.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return m_dbCommand.ExecuteNonQuery();
        }
    }
}
