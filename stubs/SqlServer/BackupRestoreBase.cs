// Stand-in for SMO's BackupRestoreBase, BackupDeviceList, BackupDeviceItem, DeviceType and the
// PercentComplete event over MariaDB: the work runs the mariadb / mariadb-dump clients, piping the
// device file through this process and reporting progress every 10 percent.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public enum DeviceType
    {
        File
    }

    public sealed class BackupDeviceItem
    {
        public BackupDeviceItem(string name, DeviceType deviceType)
        {
            Name = name;
            DeviceType = deviceType;
        }

        internal string Name { get; }
        internal DeviceType DeviceType { get; }
    }

    public sealed class BackupDeviceList : List<BackupDeviceItem>
    {
        public void AddDevice(string name, DeviceType deviceType)
        {
            Add(new BackupDeviceItem(name, deviceType));
        }
    }

    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public sealed class PercentCompleteEventArgs : ServerMessageEventArgs
    {
        internal PercentCompleteEventArgs(int percent)
        {
            Percent = percent;
        }

        public int Percent { get; }
    }

    public abstract class BackupRestoreBase
    {
        internal const string LogicalNameLine = "-- LogicalName=";
        private int nextPercent;

        public string Database { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public event PercentCompleteEventHandler PercentComplete;
        public event ServerMessageEventHandler Complete;

        // The single file device this stand-in reads or writes.
        internal string DeviceFile(string operation, Server server)
        {
            // Any device list other than one file device fails here; SMO accepts several devices
            // striped together, and devices of other types.
            if (Devices.Count != 1 || Devices[0].DeviceType != DeviceType.File) throw Failed(operation, server, new NotSupportedException("The stand-in handles exactly one file device."));
            return Devices[0].Name;
        }

        internal static FailedOperationException Failed(string operation, Server server, Exception inner)
        {
            return inner as FailedOperationException ?? new FailedOperationException(operation + " failed for Server '" + server.Name + "'. ", inner);
        }

        // The logical file names (Type "D"/"L") and default collation written at the top of a backup file.
        internal static List<KeyValuePair<string, string>> ReadHeader(string file, out string collation)
        {
            var names = new List<KeyValuePair<string, string>>();
            collation = null;
            using (var reader = new StreamReader(file, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null && line.StartsWith("-- "))
                {
                    Match m = Regex.Match(line, "^" + LogicalNameLine + "(.*) Type=([DL])$");
                    if (m.Success) names.Add(new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value));
                    if (line.StartsWith("-- DefaultCollation=")) collation = line.Substring(20).Trim();
                }
            }
            if (names.Count == 0) throw new IOException("The media family on device '" + file + "' is incorrectly formed. SQL Server cannot process this media family.");
            return names;
        }

        // Runs a mariadb client, copying input (or the client's output) through this process and
        // reporting progress against the expected byte count.
        internal void RunClient(string exe, string arguments, string password, Stream input, Stream output, long expected)
        {
            nextPercent = 10;
            var psi = new ProcessStartInfo(exe, arguments) { UseShellExecute = false, RedirectStandardInput = input != null, RedirectStandardOutput = output != null, RedirectStandardError = true };
            psi.EnvironmentVariables["MYSQL_PWD"] = password ?? "";
            using (Process p = Process.Start(psi))
            {
                var error = p.StandardError.ReadToEndAsync();
                Stream from = input ?? p.StandardOutput.BaseStream;
                Stream to = output ?? p.StandardInput.BaseStream;
                var buffer = new byte[81920];
                long done = 0;
                int n;
                try
                {
                    while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        to.Write(buffer, 0, n);
                        done += n;
                        Progress(expected > 0 ? (int)Math.Min(99, done * 100 / expected) : 0);
                    }
                    if (input != null) p.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The client stopped reading; its exit code and message say why.
                }
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(exe + ": " + error.Result.Trim());
            }
            Progress(100);
        }

        private void Progress(int percent)
        {
            // Progress events always come in steps of 10 percent here, 10 through 100; SMO's step
            // follows its PercentCompleteNotification property.
            for (; nextPercent <= percent; nextPercent += 10) PercentComplete?.Invoke(this, new PercentCompleteEventArgs(nextPercent));
        }

        internal void OnComplete()
        {
            // The event arguments carry no server message here; in SMO they hold the server's
            // completion message.
            Complete?.Invoke(this, new ServerMessageEventArgs());
        }
    }
}
