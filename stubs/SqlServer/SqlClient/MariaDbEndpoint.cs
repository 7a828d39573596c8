// Stand-in helper (no SQL Server counterpart): maps a SQL Server server name and login onto the
// MariaDB server that plays SQL Server's part here. Shared by the SqlClient stand-in and SMO.
using System;
using System.IO;
using MySqlConnector;

namespace System.Data.SqlClient
{
    internal static class MariaDbEndpoint
    {
        internal const string Socket = "/run/mysqld/mysqld.sock";

        // "localhost", "." and "(local)", with or without "\INSTANCE", are this machine; "host,port" names a port.
        internal static void Parse(string dataSource, out string host, out uint port)
        {
            string s = (dataSource ?? "").Trim();
            if (s.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) s = s.Substring(4);
            port = 3306;
            int comma = s.IndexOf(',');
            if (comma >= 0)
            {
                port = uint.Parse(s.Substring(comma + 1).Trim());
                s = s.Substring(0, comma);
            }
            int slash = s.IndexOf('\\');
            if (slash >= 0) s = s.Substring(0, slash);
            host = IsLocal(s) ? "127.0.0.1" : s;
        }

        internal static bool IsLocal(string host)
        {
            string h = (host ?? "").Trim().ToLowerInvariant();
            return h == "" || h == "." || h == "(local)" || h == "localhost" || h == "127.0.0.1";
        }

        // Windows authentication becomes the operating-system account over the local socket (unix_socket).
        internal static MySqlConnectionStringBuilder Build(string dataSource, string user, string password, bool integrated, string database, uint connectTimeout, uint commandTimeout)
        {
            Parse(dataSource, out string host, out uint port);
            var b = new MySqlConnectionStringBuilder { Server = host, Port = port, UserID = user ?? "", Password = password ?? "", ConnectionTimeout = connectTimeout, DefaultCommandTimeout = commandTimeout };
            if (integrated)
            {
                b.UserID = Environment.UserName;
                b.Password = "";
                if (host == "127.0.0.1" && File.Exists(Socket))
                {
                    b.Server = Socket;
                    b.ConnectionProtocol = MySqlConnectionProtocol.UnixSocket;
                }
            }
            if (!string.IsNullOrEmpty(database) && !database.Equals("master", StringComparison.OrdinalIgnoreCase)) b.Database = database;
            return b;
        }
    }
}
