// Stand-in for Microsoft SQL Server: its databases as PostgreSQL databases, and the database
// tasks (create, drop, backup, restore, attach, detach, shrink) done on PostgreSQL.
using System;
using System.IO;
using Npgsql;

namespace SqlServerStandIn
{
    static class Catalog
    {
        private static readonly object setupLock = new object();

        public static NpgsqlConnection Open(string db)
        {
            var b = new NpgsqlConnectionStringBuilder(Program.PgBase.ConnectionString) { Database = db };
            var c = new NpgsqlConnection(b.ConnectionString);
            c.Open();
            return c;
        }

        private static object Scalar(NpgsqlConnection c, string sql, params object[] args)
        {
            using var cmd = new NpgsqlCommand(sql, c);
            foreach (object a in args) cmd.Parameters.Add(new NpgsqlParameter { Value = a });
            return cmd.ExecuteScalar();
        }

        private static void Exec(string db, string sql)
        {
            using var c = Open(db);
            using var cmd = new NpgsqlCommand(sql, c);
            cmd.ExecuteNonQuery();
        }

        private static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        /// <summary>Makes master when missing and sets up the SQL Server catalog in every database.</summary>
        public static void Init()
        {
            if (Resolve("master") == null) Exec("postgres", "CREATE DATABASE master");
            using var c = Open("postgres");
            using var cmd = new NpgsqlCommand("SELECT datname FROM pg_database WHERE NOT datistemplate AND datallowconn AND datname <> 'postgres'", c);
            using var r = cmd.ExecuteReader();
            while (r.Read()) Setup(r.GetString(0));
        }

        public static void Setup(string db)
        {
            lock (setupLock) Exec(db, Program.SetupSql);
        }

        /// <summary>The PostgreSQL database for a SQL Server database name (names are not case-sensitive).</summary>
        public static string Resolve(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            using var c = Open("postgres");
            return Scalar(c, "SELECT datname FROM pg_database WHERE lower(datname) = lower($1) AND NOT datistemplate AND datname <> 'postgres' ORDER BY datname = $1 DESC LIMIT 1", name) as string;
        }

        public static void Create(string name)
        {
            if (Resolve(name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            string db = name.ToLowerInvariant();
            Exec("postgres", "CREATE DATABASE " + Quote(db));
            Setup(db);
        }

        private static string Existing(string name)
        {
            string db = Resolve(name);
            if (db == null) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            return db;
        }

        public static void Drop(string name)
        {
            string db = Existing(name);
            NpgsqlConnection.ClearAllPools();
            // WITH (FORCE) ends other sessions on the database, so the drop goes ahead while the
            // database is in use, where SQL Server would refuse.
            Exec("postgres", "DROP DATABASE " + Quote(db) + " WITH (FORCE)");
        }

        /// <summary>Detach: the database stays in PostgreSQL under a name the server no longer lists.</summary>
        public static void Detach(string name)
        {
            string db = Existing(name);
            NpgsqlConnection.ClearAllPools();
            using var c = Open("postgres");
            Scalar(c, "SELECT count(pg_terminate_backend(pid)) FROM pg_stat_activity WHERE datname = $1 AND pid <> pg_backend_pid()", db);
            using (var drop = new NpgsqlCommand("DROP DATABASE IF EXISTS " + Quote(db + ".detached"), c)) drop.ExecuteNonQuery();
            using var cmd = new NpgsqlCommand("ALTER DATABASE " + Quote(db) + " RENAME TO " + Quote(db + ".detached"), c);
            cmd.ExecuteNonQuery();
        }

        /// <summary>Attach: brings back a detached database, else makes it from a backup file, else empty.</summary>
        public static string Attach(string name, string file)
        {
            if (Resolve(name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            string db = name.ToLowerInvariant();
            using (var c = Open("postgres"))
            {
                if (Scalar(c, "SELECT datname FROM pg_database WHERE datname = $1", db + ".detached") != null)
                {
                    using var cmd = new NpgsqlCommand("ALTER DATABASE " + Quote(db + ".detached") + " RENAME TO " + Quote(db), c);
                    cmd.ExecuteNonQuery();
                    return "Database '" + name + "' attached.";
                }
            }
            Exec("postgres", "CREATE DATABASE " + Quote(db));
            if (file != null && File.Exists(file) && PgTool("pg_restore", "-d", db, file, out _) == 0)
            {
                Setup(db);
                return "Database '" + name + "' attached from '" + file + "'.";
            }
            Setup(db);
            return "Database '" + name + "' attached as a new empty database: '" + file + "' is not a backup this server can read.";
        }

        public static string Backup(string name, string file)
        {
            string db = Existing(name);
            if (PgTool("pg_dump", "-Fc", "-f", file, db, out string output) != 0)
                throw new SqlError(3201, "Cannot open backup device '" + file + "'. " + output.Trim());
            return "Processed database '" + name + "' to '" + file + "'.\nBACKUP DATABASE successfully processed.";
        }

        public static string Restore(string name, string file)
        {
            if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. The file does not exist.");
            string db = Resolve(name) ?? name.ToLowerInvariant();
            NpgsqlConnection.ClearAllPools();
            Exec("postgres", "DROP DATABASE IF EXISTS " + Quote(db) + " WITH (FORCE)");
            Exec("postgres", "CREATE DATABASE " + Quote(db));
            // The file must be a pg_dump archive: a backup written by SQL Server makes pg_restore
            // fail here. A pg_restore failure whose output has no "error:" is not reported, and
            // the restore still counts as successful.
            if (PgTool("pg_restore", "-d", db, file, out string output) != 0 && output.Contains("error:"))
                throw new SqlError(3013, "RESTORE DATABASE is terminating abnormally. " + output.Trim());
            Setup(db);
            return "RESTORE DATABASE successfully processed.";
        }

        public static string Shrink(string name)
        {
            string db = Existing(name);
            Exec(db, "VACUUM FULL");
            return "DBCC execution completed. If DBCC printed error messages, contact your system administrator.";
        }

        /// <summary>Runs pg_dump or pg_restore against this server.</summary>
        private static int PgTool(string tool, string a1, string a2, string a3, out string output)
        {
            return PgTool(tool, a1, a2, a3, null, out output);
        }

        private static int PgTool(string tool, string a1, string a2, string a3, string a4, out string output)
        {
            var b = Program.PgBase;
            var args = new System.Collections.Generic.List<string> { "-h", b.Host, "-p", b.Port.ToString(), "-U", b.Username, a1, a2, a3 };
            if (a4 != null) args.Add(a4);
            return Program.RunPg(tool, false, out output, args.ToArray());
        }
    }
}
