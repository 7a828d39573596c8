// Stand-in for SMO's Microsoft.SqlServer.Management.Common (ServerConnection, ServerMessageEventHandler)
// over MariaDB: the connection is a MySqlConnector connection to the server SQL Server's name maps to.
using System;
using System.Data.SqlClient;
using MySqlConnector;

namespace Microsoft.SqlServer.Management.Common
{
    public delegate void ServerMessageEventHandler(object sender, ServerMessageEventArgs e);

    public class ServerMessageEventArgs : EventArgs
    {
    }

    public sealed class ServerConnection
    {
        private MySqlConnection connection;

        public ServerConnection(string serverInstance)
        {
            ServerInstance = serverInstance;
        }

        public ServerConnection(string serverInstance, string userName, string password) : this(serverInstance)
        {
            Login = userName;
            Password = password;
        }

        public string ServerInstance { get; }
        public string Login { get; }
        public string Password { get; }
        public bool LoginSecure { get; set; }
        public int ConnectTimeout { get; set; } = 15;
        public int StatementTimeout { get; set; } = 600;
        public string BatchSeparator { get; set; } = "GO";
        public bool IsOpen => connection != null && connection.State == System.Data.ConnectionState.Open;

        public void Connect()
        {
            if (IsOpen) return;
            connection = new MySqlConnection(MariaDbEndpoint.Build(ServerInstance, Login, Password, LoginSecure, null, (uint)Math.Max(0, ConnectTimeout), (uint)Math.Max(0, StatementTimeout)).ConnectionString);
            connection.Open();
        }

        public void Disconnect()
        {
            connection?.Dispose();
            connection = null;
        }

        // Runs a query on the connection, connecting for the call when not already open.
        internal T Run<T>(string sql, Func<MySqlCommand, T> read, params (string, object)[] parameters)
        {
            bool wasOpen = IsOpen;
            Connect();
            try
            {
                using (var cmd = new MySqlCommand(sql, connection))
                {
                    foreach (var p in parameters) cmd.Parameters.AddWithValue(p.Item1, p.Item2);
                    return read(cmd);
                }
            }
            finally
            {
                if (!wasOpen) Disconnect();
            }
        }

        // Arguments and environment for the mariadb / mariadb-dump clients: same server and login,
        // password in MYSQL_PWD, Windows authentication as the operating-system account over the socket.
        internal string ClientArguments(out string password)
        {
            MySqlConnectionStringBuilder b = MariaDbEndpoint.Build(ServerInstance, Login, Password, LoginSecure, null, 0, 0);
            password = b.Password;
            if (b.ConnectionProtocol == MySqlConnectionProtocol.UnixSocket) return "--protocol=socket " + Quote("--socket=" + b.Server) + " " + Quote("--user=" + b.UserID);
            return Quote("--host=" + b.Server) + " --port=" + b.Port + " " + Quote("--user=" + b.UserID);
        }

        internal static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
