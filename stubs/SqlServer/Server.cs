// Stand-in for SMO's Server, Information, Settings, DatabaseCollection, Database, FileGroup and DataFile
// over MariaDB: answers come from version(), @@datadir and information_schema.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public sealed class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
            Information = new Information(this);
            Databases = new DatabaseCollection(this);
            Settings = new Settings();
        }

        public ServerConnection ConnectionContext { get; }
        public Information Information { get; }
        public DatabaseCollection Databases { get; }
        public Settings Settings { get; }

        internal string Name => ConnectionContext.ServerInstance;
    }

    public sealed class Information
    {
        private readonly Server server;

        internal Information(Server server)
        {
            this.server = server;
        }

        // "10.11.19-MariaDB-0+deb12u1" -> 10.11.19
        public Version Version => new Version(Regex.Match(server.ConnectionContext.Run("select version()", c => (string)c.ExecuteScalar()), @"^\d+(\.\d+){1,3}").Value);
    }

    public sealed class Settings
    {
        // MariaDB has no backup folder; the stand-in's backups are written by this process, so it names one of this machine's.
        public string BackupDirectory
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SqlServerBackup")).FullName; }
        }
    }

    public sealed class DatabaseCollection
    {
        private readonly Server server;

        internal DatabaseCollection(Server server)
        {
            this.server = server;
        }

        // Database names are case-sensitive here, as MariaDB's are.
        public bool Contains(string name)
        {
            return server.ConnectionContext.Run("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE BINARY SCHEMA_NAME = @n", c => Convert.ToInt64(c.ExecuteScalar()), ("@n", name)) > 0;
        }

        public Database this[string name] => Contains(name) ? new Database(server, name) : null;
    }

    public sealed class Database
    {
        private readonly Server server;

        internal Database(Server server, string name)
        {
            this.server = server;
            Name = name;
            string file = server.ConnectionContext.Run("select @@datadir", c => (string)c.ExecuteScalar()) + name + ".mdf";
            FileGroups = new List<FileGroup> { new FileGroup { Files = new List<DataFile> { new DataFile { FileName = file } } } };
        }

        internal string Name { get; }

        // Megabytes of data and indexes.
        public double Size => server.ConnectionContext.Run("SELECT COALESCE(SUM(data_length + index_length), 0) / 1048576 FROM information_schema.TABLES WHERE TABLE_SCHEMA = @n", c => Convert.ToDouble(c.ExecuteScalar()), ("@n", Name));

        public IList<FileGroup> FileGroups { get; }
    }

    public sealed class FileGroup
    {
        public IList<DataFile> Files { get; internal set; }
    }

    public sealed class DataFile
    {
        // A path under @@datadir; MariaDB itself places a database's files.
        public string FileName { get; internal set; }
    }
}
