// Stand-in for System.Data.SqlClient.SqlException over MariaDB: MariaDB errors carry their message and
// number, except a missing table (MariaDB 1146), which reads as SQL Server's "Invalid object name" (208).
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    internal sealed class SqlException : DbException
    {
        internal SqlException(string message, int number, Exception inner) : base(message, inner)
        {
            Number = number;
        }

        public int Number { get; }

        internal static SqlException From(MySqlException ex)
        {
            if (ex.ErrorCode == MySqlErrorCode.NoSuchTable)
            {
                Match m = Regex.Match(ex.Message, @"Table '(?:[^'.]*\.)?([^']*)' doesn't exist");
                return new SqlException("Invalid object name '" + (m.Success ? m.Groups[1].Value : "?") + "'.", 208, ex);
            }
            return new SqlException(ex.Message, ex.Number, ex);
        }
    }
}
