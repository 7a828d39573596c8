// Stand-in for System.Data.SqlClient.SqlDataAdapter over MariaDB: fills a DataTable through
// MySqlConnector, opening and closing a closed connection as SqlDataAdapter does.
using System;
using System.Data;
using MySqlConnector;

namespace System.Data.SqlClient
{
    internal sealed class SqlDataAdapter : IDisposable
    {
        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            SelectCommand = new SqlCommand(selectCommandText, selectConnection);
        }

        public SqlCommand SelectCommand { get; }

        public int Fill(DataTable dataTable)
        {
            try
            {
                using (var adapter = new MySqlDataAdapter(SelectCommand.Prepare()))
                {
                    return adapter.Fill(dataTable);
                }
            }
            catch (MySqlException ex)
            {
                throw SqlException.From(ex);
            }
        }

        public void Dispose()
        {
            SelectCommand.Dispose();
        }
    }
}
