using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public static class Program
    {
        /// <summary>
        /// Fills FormMenu from the config and the operating-system account, then opens FormDevir.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            FormMenuDoldur();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormDevir());
        }

        /// <summary>
        /// Server, database and SQL login from the "Erp_EntitiyEntities" connection string, the
        /// login company from appSettings, the user from the operating-system account.
        /// </summary>
        public static void FormMenuDoldur()
        {
            string cs = ConfigurationManager.ConnectionStrings["Erp_EntitiyEntities"].ConnectionString;
            var entity = new DbConnectionStringBuilder { ConnectionString = cs };
            if (entity.TryGetValue("provider connection string", out object inner))
            {
                cs = inner.ToString();
            }
            var sql = new SqlConnectionStringBuilder(cs);
            FormMenu.SqlName = sql.DataSource;
            FormMenu.SqlDatabaseName = sql.InitialCatalog;
            FormMenu.SqlUserName = sql.UserID;
            FormMenu.SqlUserPass = sql.Password;
            FormMenu.SqlWindowsUserUse = false;
            FormMenu.SirketNo = ConfigurationManager.AppSettings["SirketNo"];
            FormMenu.BolumNo = ConfigurationManager.AppSettings["BolumNo"];
            FormMenu.AktifKullanici.ID = KullaniciNo();
            FormMenu.AktifKullanici.AdiSoyadi = Environment.UserName;
        }

        /// <summary>The account's numeric user id (Linux: the Uid line of /proc/self/status); 0 where there is none.</summary>
        private static int KullaniciNo()
        {
            try
            {
                foreach (string line in File.ReadAllLines("/proc/self/status"))
                {
                    if (line.StartsWith("Uid:"))
                    {
                        return int.Parse(line.Substring(4).Trim().Split('\t', ' ')[0]);
                    }
                }
            }
            catch { }
            return 0;
        }
    }
}
