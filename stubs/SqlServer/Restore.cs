// Stand-in for SMO's Restore, RelocateFile and RestoreActionType over MariaDB: ReadFileList reads the
// logical names from a stand-in backup file's header; SqlRestore creates (or, with ReplaceDatabase,
// replaces) the target database and loads the file with the mariadb client.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum RestoreActionType
    {
        Database
    }

    public sealed class RelocateFile
    {
        public string LogicalFileName { get; set; }
        // MariaDB places a database's files itself, so this path is checked for nothing.
        public string PhysicalFileName { get; set; }
    }

    public sealed class Restore : BackupRestoreBase
    {
        public RestoreActionType Action { get; set; }
        public bool ReplaceDatabase { get; set; }
        // A MariaDB database is usable once loaded; there is no restoring state to leave it in.
        public bool NoRecovery { get; set; }
        public List<RelocateFile> RelocateFiles { get; } = new List<RelocateFile>();

        public DataTable ReadFileList(Server srv)
        {
            try
            {
                var table = new DataTable();
                table.Columns.Add("LogicalName", typeof(string));
                table.Columns.Add("Type", typeof(string));
                // Only LogicalName and Type columns are filled here; SMO's file list also has
                // columns such as PhysicalName and Size.
                foreach (var f in ReadHeader(DeviceFile("Restore", srv), out _)) table.Rows.Add(f.Key, f.Value);
                return table;
            }
            catch (Exception ex)
            {
                throw Failed("Restore", srv, ex);
            }
        }

        public void SqlRestore(Server srv)
        {
            try
            {
                string file = DeviceFile("Restore", srv);
                List<KeyValuePair<string, string>> files = ReadHeader(file, out string collation);
                foreach (RelocateFile r in RelocateFiles.Where(r => !files.Any(f => f.Key == r.LogicalFileName)))
                {
                    throw new InvalidOperationException("Logical file '" + r.LogicalFileName + "' is not part of database '" + Database + "'. Use RESTORE FILELISTONLY to list the logical file names.");
                }
                string source = files.First(f => f.Value == "D").Key;
                if (srv.Databases.Contains(Database) && !ReplaceDatabase)
                {
                    throw new InvalidOperationException(source == Database
                        ? "The tail of the log for the database \"" + Database + "\" has not been backed up. Use the WITH REPLACE clause of the RESTORE statement to just overwrite the contents of the log."
                        : "The backup set holds a backup of a database other than the existing '" + Database + "' database.");
                }
                string quoted = "`" + Database.Replace("`", "``") + "`";
                srv.ConnectionContext.Run("DROP DATABASE IF EXISTS " + quoted, c => c.ExecuteNonQuery());
                srv.ConnectionContext.Run("CREATE DATABASE " + quoted + (!Regex.IsMatch(collation ?? "", @"^\w+$") ? "" : " COLLATE " + collation), c => c.ExecuteNonQuery());
                string args = srv.ConnectionContext.ClientArguments(out string password) + " --default-character-set=utf8mb4 " + ServerConnection.Quote(Database);
                using (var input = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    RunClient("mariadb", args, password, input, null, input.Length);
                }
            }
            catch (Exception ex)
            {
                throw Failed("Restore", srv, ex);
            }
            OnComplete();
        }
    }
}
