// Stand-in for SMO's Backup and its option enums over MariaDB: SqlBackup writes the database to the
// device file with mariadb-dump, behind a comment header that names the logical files for Restore.
using System;
using System.IO;
using System.Text;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum BackupActionType
    {
        Database
    }

    public enum BackupCompressionOptions
    {
        Default,
        On,
        Off
    }

    public enum BackupTruncateLogType
    {
        Truncate
    }

    public sealed class Backup : BackupRestoreBase
    {
        // Options SQL Server acts on; a mariadb-dump file has no use for them.
        public BackupActionType Action { get; set; }
        public string BackupSetDescription { get; set; }
        public string BackupSetName { get; set; }
        public bool Initialize { get; set; }
        public bool Checksum { get; set; }
        public bool ContinueAfterError { get; set; }
        public bool Incremental { get; set; }
        public BackupCompressionOptions CompressionOption { get; set; }
        public DateTime ExpirationDate { get; set; }
        public BackupTruncateLogType LogTruncation { get; set; }
        public bool FormatMedia { get; set; }
        public bool CopyOnly { get; set; }

        public void SqlBackup(Server srv)
        {
            string file = DeviceFile("Backup", srv);
            try
            {
                if (!srv.Databases.Contains(Database)) throw new InvalidOperationException("Database '" + Database + "' does not exist. Make sure that the name is entered correctly.");
                long expected = (long)(srv.Databases[Database].Size * 1048576);
                string collation = srv.ConnectionContext.Run("SELECT DEFAULT_COLLATION_NAME FROM information_schema.SCHEMATA WHERE BINARY SCHEMA_NAME = @n", c => (string)c.ExecuteScalar(), ("@n", Database));
                string args = srv.ConnectionContext.ClientArguments(out string password) + " --single-transaction --routines --triggers --hex-blob --default-character-set=utf8mb4 " + ServerConnection.Quote(Database);
                try
                {
                    // This creates the device file, or overwrites an existing one, whatever
                    // Initialize is set to; in SMO, Initialize false appends the new backup set to
                    // the media instead.
                    using (var output = new FileStream(file, FileMode.Create, FileAccess.Write))
                    {
                        byte[] header = new UTF8Encoding(false).GetBytes(
                            "-- Microsoft.SqlServer.Smo stand-in: mariadb-dump backup of database `" + Database + "`\n" +
                            "-- BackupSetName=" + BackupSetName + "\n-- BackupSetDescription=" + BackupSetDescription + "\n" +
                            LogicalNameLine + Database + " Type=D\n" + LogicalNameLine + Database + "_log Type=L\n" +
                            "-- DefaultCollation=" + collation + "\n");
                        output.Write(header, 0, header.Length);
                        RunClient("mariadb-dump", args, password, null, output, expected);
                    }
                }
                catch
                {
                    File.Delete(file);
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw Failed("Backup", srv, ex);
            }
            OnComplete();
        }
    }
}
