/*
 * Builds an EntityClient connection string in two steps: first a SQL Server provider string from
 * the server, database, login and optional timeout, then an outer string that embeds it with the
 * model's metadata paths and provider name.
 */
using System.Data.Common;

namespace Kutuphanem
{
    public static class EntityGerecleri
    {
        /// <summary>
        /// Builds an EntityClient connection string for the model: metadata=res://*/model.csdl|...;
        /// provider=System.Data.SqlClient;provider connection string="data source=..;initial catalog=..;...".
        /// The timeout is added as connect timeout only when given.
        /// </summary>
        public static string EntityconnectionStringAyarla(string model, string database, string server, bool windowsAuth, string user, string pass, string timeout)
        {
            var sql = new DbConnectionStringBuilder();
            sql["data source"] = server;
            sql["initial catalog"] = database;
            // With Windows authentication, user and pass are ignored and no credentials are
            // written.
            if (windowsAuth)
            {
                sql["integrated security"] = "True";
            }
            else
            {
                sql["user id"] = user;
                sql["password"] = pass;
            }
            if (!string.IsNullOrWhiteSpace(timeout))
            {
                sql["connect timeout"] = timeout.Trim();
            }
            var entity = new DbConnectionStringBuilder();
            entity["metadata"] = "res://*/" + model + ".csdl|res://*/" + model + ".ssdl|res://*/" + model + ".msl";
            entity["provider"] = "System.Data.SqlClient";
            // The inner string contains semicolons, so the builder quotes it, keeping it as one
            // value.
            entity["provider connection string"] = sql.ConnectionString;
            return entity.ConnectionString;
        }
    }
}
