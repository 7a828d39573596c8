// Stand-in for System.Data.SqlClient.SqlCommand and SqlParameterCollection over MariaDB: the T-SQL text
// is translated (TSql.cs) and run through MySqlConnector.
using System;
using MySqlConnector;

namespace System.Data.SqlClient
{
    internal sealed class SqlCommand : IDisposable
    {
        internal readonly MySqlCommand Inner = new MySqlCommand();

        public SqlCommand()
        {
            Parameters = new SqlParameterCollection(Inner.Parameters);
        }

        public SqlCommand(string cmdText, SqlConnection connection) : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public SqlConnection Connection { get; set; }
        public string CommandText { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public SqlParameterCollection Parameters { get; }

        // Readies the inner command: connection, timeout and the translated text.
        internal MySqlCommand Prepare()
        {
            Inner.Connection = Connection?.Inner;
            Inner.CommandTimeout = CommandTimeout;
            // The text is rewritten into MariaDB SQL before each run, unlike SqlClient, which
            // sends CommandText to the server unchanged.
            Inner.CommandText = TSql.Translate(CommandText, Inner.Connection);
            return Inner;
        }

        public object ExecuteScalar()
        {
            try
            {
                return Prepare().ExecuteScalar();
            }
            catch (MySqlException ex)
            {
                throw SqlException.From(ex);
            }
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return Prepare().ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                throw SqlException.From(ex);
            }
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    internal sealed class SqlParameterCollection
    {
        private readonly MySqlParameterCollection inner;

        internal SqlParameterCollection(MySqlParameterCollection inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Returns a MySqlParameter, unlike SqlClient, whose AddWithValue returns a SqlParameter.
        /// </summary>
        public MySqlParameter AddWithValue(string parameterName, object value)
        {
            return inner.AddWithValue(parameterName, value);
        }
    }
}
