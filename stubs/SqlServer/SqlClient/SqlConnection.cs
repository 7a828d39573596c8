// Stand-in for System.Data.SqlClient.SqlConnection over MariaDB: reads a SQL Server connection string
// with the real SqlConnectionStringBuilder and opens a MySqlConnector connection to the same place.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    internal sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        public SqlConnection(string connectionString)
        {
            var s = new SqlConnectionStringBuilder(connectionString);
            Inner = new MySqlConnection(MariaDbEndpoint.Build(s.DataSource, s.UserID, s.Password, s.IntegratedSecurity, s.InitialCatalog, (uint)s.ConnectTimeout, 30).ConnectionString);
        }

        public void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (MySqlException ex)
            {
                throw SqlException.From(ex);
            }
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        public static void ClearPool(SqlConnection connection)
        {
            MySqlConnection.ClearPool(connection.Inner);
        }
    }
}
