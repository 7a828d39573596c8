using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Kutuphanem
{
    public static class Datatable_islem
    {
        /// <summary>
        /// Fills the table with the rows of a query run on the program's database: the config's
        /// "Erp_EntitiyEntities" connection string (the provider string inside an EntityClient one).
        /// </summary>
        public static void data_tablo_doldur_sql_d_source_met(DataTable table, string sql)
        {
            string cs = ConfigurationManager.ConnectionStrings["Erp_EntitiyEntities"].ConnectionString;
            var builder = new DbConnectionStringBuilder { ConnectionString = cs };
            if (builder.TryGetValue("provider connection string", out object inner))
            {
                cs = inner.ToString();
            }
            using (var conn = new SqlConnection(cs))
            using (var adapter = new SqlDataAdapter(sql, conn))
            {
                conn.Open();
                adapter.Fill(table);
            }
        }
    }
}
