using System;
using System.Data;
using System.Data.Common;

namespace AdoNetMetadataExplorer {
    /// <summary>
    /// This class provides a non-reference-counted mechanism for opening and closing
    /// connections. It keeps track of whether this class instance actually opened the
    /// connection in the first place and so needs to close it at the end, or whether
    /// someone else had already opened the connection, so this instance should leave
    /// the connection open when it disposes.
    /// </summary>
    internal sealed class DbConnectionOpener : IDisposable {
        DbConnection m_connection;

        public DbConnectionOpener(DbConnection connection) {
            // An already open connection is left alone and untouched on Dispose; only the instance
            // that opened it closes it.
            if (connection.State != ConnectionState.Open) {
                m_connection = connection;
                m_connection.Open();
            }
        }

        public void Dispose() {
            if (m_connection != null) {
                // Close keeps the connection object usable, so it can be opened again by a later
                // opener.
                m_connection.Close();
            }
        }
    }
}
