// Stand-in for Microsoft SQL Server: listens on 127.0.0.1:1433 for the TDS protocol that
// System.Data.SqlClient speaks and runs what it receives on PostgreSQL (one PostgreSQL
// database per SQL Server database), through Npgsql.
//
//   dotnet run --project stubs/SqlServer [-- --port 1433] [--pgdata DIR | --pg CONNECTIONSTRING]
//
// With --pgdata (the default is a folder in the temp folder) it makes and starts its own
// PostgreSQL cluster there (as user postgres when it runs as root) and stops it on exit.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    static class Program
    {
        /// <summary>Connection settings of the PostgreSQL server; Database is set per use.</summary>
        public static NpgsqlConnectionStringBuilder PgBase;
        public static string PgBin = "";
        public static string SetupSql;
        /// <summary>SQLSTANDIN_TRACE=1 prints each PostgreSQL statement to stderr.</summary>
        public static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";
        private static string pgData;
        private static bool startedCluster;
        private static readonly ManualResetEvent stop = new ManualResetEvent(false);

        static int Main(string[] args)
        {
            int port = 1433;
            string pg = null;
            pgData = Path.Combine(Path.GetTempPath(), "inotepad-sqlserver-pg");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--pgdata") pgData = Path.GetFullPath(args[i + 1]);
                else if (args[i] == "--pg") pg = args[i + 1];
            }
            SetupSql = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "setup.sql"));
            FindPgBin();
            try
            {
                if (pg != null) PgBase = new NpgsqlConnectionStringBuilder(pg);
                else StartCluster();
                PgBase.SearchPath = "dbo,sys";
                PgBase.Database = "postgres";
                Catalog.Init();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SQL Server stand-in: " + ex.Message);
                StopCluster();
                return 1;
            }

            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
            using var sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); });
            // Connections are accepted only on the loopback address, so other machines cannot
            // connect, unlike a SQL Server instance with TCP enabled, which also accepts remote
            // connections.
            var listener = new TcpListener(IPAddress.Loopback, port);
            try { listener.Start(); }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SQL Server stand-in: " + ex.Message);
                StopCluster();
                return 1;
            }
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch { return; }
                    new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            stop.WaitOne();
            listener.Stop();
            NpgsqlConnection.ClearAllPools();
            StopCluster();
            return 0;
        }

        /// <summary>The folder of initdb, pg_ctl and pg_dump: the newest Debian PostgreSQL, else PATH.</summary>
        private static void FindPgBin()
        {
            if (Directory.Exists("/usr/lib/postgresql"))
            {
                var dirs = Directory.GetDirectories("/usr/lib/postgresql")
                    .Where(d => File.Exists(Path.Combine(d, "bin", "pg_ctl")))
                    .OrderByDescending(d => int.TryParse(Path.GetFileName(d), out int v) ? v : 0);
                string dir = dirs.FirstOrDefault();
                if (dir != null) PgBin = Path.Combine(dir, "bin") + "/";
            }
        }

        private static bool IsRoot { get { return Environment.UserName == "root"; } }

        /// <summary>Runs a PostgreSQL program, as user postgres when this runs as root.</summary>
        public static int RunPg(string program, bool asServerUser, out string output, params string[] args)
        {
            var psi = new ProcessStartInfo { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            if (asServerUser && IsRoot)
            {
                psi.FileName = "runuser";
                foreach (string a in new[] { "-u", "postgres", "--", PgBin + program }) psi.ArgumentList.Add(a);
            }
            else psi.FileName = PgBin + program;
            foreach (string a in args) psi.ArgumentList.Add(a);
            using var p = Process.Start(psi);
            var err = p.StandardError.ReadToEndAsync();
            output = p.StandardOutput.ReadToEnd() + err.Result;
            p.WaitForExit();
            return p.ExitCode;
        }

        private static void StartCluster()
        {
            string output;
            if (!File.Exists(Path.Combine(pgData, "PG_VERSION")))
            {
                Directory.CreateDirectory(pgData);
                if (IsRoot) Process.Start("chown", new[] { "postgres:postgres", pgData }).WaitForExit();
                if (RunPg("initdb", true, out output, "-D", pgData, "-U", "postgres", "-A", "trust", "-E", "UTF8", "--no-locale") != 0)
                    throw new Exception("initdb failed: " + output);
            }
            PgBase = new NpgsqlConnectionStringBuilder { Host = pgData, Port = 5432, Username = "postgres", Pooling = true };
            if (RunPg("pg_ctl", true, out output, "-D", pgData, "status") == 0) return;
            if (RunPg("pg_ctl", true, out output, "-D", pgData, "-l", Path.Combine(pgData, "server.log"), "-w",
                "-o", "-c listen_addresses= -p 5432 -k " + pgData, "start") != 0)
                throw new Exception("pg_ctl start failed: " + output);
            startedCluster = true;
        }

        private static void StopCluster()
        {
            if (!startedCluster) return;
            startedCluster = false;
            RunPg("pg_ctl", true, out _, "-D", pgData, "-m", "fast", "-w", "stop");
        }
    }
}
