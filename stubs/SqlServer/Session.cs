// Stand-in for Microsoft SQL Server: one client connection. Pre-login (no encryption), login,
// SQL batches and RPC calls (sp_executesql with parameters, stored procedures), each
// statement run on PostgreSQL with its rows, counts, errors and messages sent back as TDS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
    class Session
    {
        private const string ServerName = "SQLSTANDIN";
        private readonly TcpClient client;
        private TdsWriter w;
        private string loginDb, currentDb;
        private NpgsqlConnection conn;
        private bool noCount, inProc, failed;

        public Session(TcpClient c) { client = c; }

        public void Run()
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new TdsReader(stream);
                    w = new TdsWriter(stream);
                    while (reader.ReadMessage(out byte type, out byte status, out byte[] payload))
                    {
                        if ((status & Tds.StatusReset) != 0) Reset();
                        switch (type)
                        {
                            case Tds.PreLogin: PreLogin(); break;
                            case Tds.Login7: if (!Login(payload)) return; break;
                            case Tds.SqlBatch: Batch(payload); break;
                            case Tds.Rpc: Rpc(payload); break;
                            case Tds.Attention: w.Done(Tds.TokDone, Tds.DoneAttn, 0); w.EndMessage(); break;
                            default:
                                w.Message(true, 40000, 1, 16, "The request type " + type + " is not supported by this server.", ServerName);
                                w.Done(Tds.TokDone, Tds.DoneError, 0);
                                w.EndMessage();
                                break;
                        }
                    }
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine("SQL Server stand-in: " + ex); }
            finally { conn?.Dispose(); }
        }

        private void Reset()
        {
            noCount = false;
            if (currentDb != loginDb) UseDb(loginDb, false);
        }

        private void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
            byte[][] data = { new byte[] { 9, 0, 0x13, 0x88, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = data.Length * 5 + 1;
            for (int k = 0; k < data.Length; k++)
            {
                w.Byte((byte)k);
                w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
                w.Byte(0); w.Byte((byte)data[k].Length);
                offset += data[k].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] d in data) w.Bytes(d);
            w.EndMessage();
        }

        private static string LoginField(byte[] p, int at)
        {
            int off = BitConverter.ToUInt16(p, at), len = BitConverter.ToUInt16(p, at + 2);
            return Encoding.Unicode.GetString(p, off, len * 2);
        }

        /// <summary>
        /// No password is read or checked, so any user name logs in, unlike SQL Server, which
        /// authenticates the login.
        /// </summary>
        private bool Login(byte[] p)
        {
            uint tdsVersion = BitConverter.ToUInt32(p, 4);
            int packetSize = BitConverter.ToInt32(p, 8);
            string user = LoginField(p, 40);
            string database = LoginField(p, 68);
            // SQL Server falls back to the login's default database; here an empty name always
            // means master.
            if (string.IsNullOrEmpty(database)) database = "master";
            string db = Catalog.Resolve(database);
            if (db == null)
            {
                w.Message(true, 4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.", ServerName);
                w.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'.", ServerName);
                w.Done(Tds.TokDone, Tds.DoneError, 0);
                w.EndMessage();
                return false;
            }
            loginDb = db;
            UseDb(db, false);
            w.EnvChange(1, db, "master");
            w.Message(false, 5701, 2, 0, "Changed database context to '" + db + "'.", ServerName);
            w.EnvChangeCollation();
            w.EnvChange(2, "us_english", "");
            w.Message(false, 5703, 1, 0, "Changed language setting to us_english.", ServerName);
            // These are fixed version bytes, the same as in PreLogin, whatever PostgreSQL version
            // runs underneath.
            w.LoginAck(Math.Min(tdsVersion, 0x74000004u), "Microsoft SQL Server", new byte[] { 9, 0, 0x13, 0x88 });
            if (packetSize >= 512 && packetSize <= 32767)
            {
                w.EnvChange(4, packetSize.ToString(), w.PacketSize.ToString());
                w.Done(Tds.TokDone, 0, 0);
                w.EndMessage();
                w.PacketSize = packetSize;
            }
            else
            {
                w.Done(Tds.TokDone, 0, 0);
                w.EndMessage();
            }
            return true;
        }

        private void UseDb(string db, bool announce)
        {
            var c = Catalog.Open(db);
            conn?.Dispose();
            conn = c;
            string old = currentDb;
            currentDb = db;
            if (announce)
            {
                w.EnvChange(1, db, old);
                w.Message(false, 5701, 2, 0, "Changed database context to '" + db + "'.", ServerName);
            }
        }

        private void Batch(byte[] payload)
        {
            var r = new PayloadReader(payload);
            r.SkipAllHeaders();
            string sql = Encoding.Unicode.GetString(payload, r.Pos, payload.Length - r.Pos);
            inProc = false;
            failed = false;
            Run(sql, new Dictionary<string, string>());
            w.Done(Tds.TokDone, failed ? Tds.DoneError : (ushort)0, 0);
            w.EndMessage();
        }

        private void Rpc(byte[] payload)
        {
            var r = new PayloadReader(payload);
            r.SkipAllHeaders();
            while (!r.AtEnd)
            {
                int nameLen = r.UShort();
                string proc = nameLen == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "") : r.Unicode(nameLen);
                r.UShort();
                var args = new List<RpcParameter>();
                failed = false;
                inProc = true;
                try
                {
                    while (!r.AtEnd && r.Data[r.Pos] != 0x80 && r.Data[r.Pos] != 0xFF) args.Add(RpcParameter.Read(r));
                    var values = new Dictionary<string, string>();
                    if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        // The declared parameter types in the second argument are ignored. Every
                        // value is sent as untyped text, so PostgreSQL infers the type from its
                        // use rather than from the declaration as SQL Server would.
                        foreach (var a in args.Skip(2)) values[a.Name.ToLowerInvariant()] = a.Text;
                        Run(args.Count > 0 ? args[0].Text : "", values);
                    }
                    else
                    {
                        // EXEC proc @a = @a, ... with the parameters as values
                        var sb = new StringBuilder("EXEC " + proc);
                        int k = 0;
                        foreach (var a in args)
                        {
                            string key = string.IsNullOrEmpty(a.Name) ? "@p" + k : a.Name;
                            values[key.ToLowerInvariant()] = a.Text;
                            sb.Append(k++ == 0 ? " " : ", ").Append(string.IsNullOrEmpty(a.Name) ? key : a.Name + " = " + a.Name);
                        }
                        Run(sb.ToString(), values);
                    }
                }
                catch (Exception ex) { Error(ex); }
                w.Byte(Tds.TokReturnStatus); w.Int(failed ? -6 : 0);
                w.Done(Tds.TokDoneProc, failed ? Tds.DoneError : (ushort)0, 0);
                if (!r.AtEnd) r.Byte();
            }
            w.EndMessage();
        }

        /// <summary>Runs a T-SQL batch; the first error ends it.</summary>
        private void Run(string sql, Dictionary<string, string> values)
        {
            try
            {
                foreach (Stmt s in TSql.Parse(sql)) Exec(s, values);
            }
            catch (Exception ex) { Error(ex); }
        }

        private void Error(Exception ex)
        {
            failed = true;
            int number = 50000;
            string text = ex.Message;
            if (ex is SqlError se) number = se.Number;
            else if (ex is PostgresException pe)
            {
                text = pe.MessageText;
                switch (pe.SqlState)
                {
                    case "42P01": number = 208; break;
                    case "42703": number = 207; break;
                    case "42601": number = 102; break;
                    case "42P07": case "42710": number = 2714; break;
                    case "23505": number = 2627; break;
                    case "23503": number = 547; break;
                    case "23502": number = 515; break;
                    case "3D000": number = 911; break;
                    case "42883": number = 195; break;
                    case "22P02": case "22007": case "22008": number = 245; break;
                    case "22001": number = 8152; break;
                    case "22012": number = 8134; break;
                }
            }
            else if (!(ex is NotSupportedException)) Console.Error.WriteLine("SQL Server stand-in: " + ex);
            // Severity 16 and state 1 are sent for every error, whereas SQL Server sends each
            // error's own severity and state.
            w.Message(true, number, 1, 16, text, ServerName);
        }

        private Rewriter NewRewriter(Dictionary<string, string> values)
        {
            return new Rewriter { ResolveDb = name => name.ToLowerInvariant() == currentDb ? currentDb : Catalog.Resolve(name), Params = values };
        }

        private void Done(long count, bool hasCount, bool select = false)
        {
            w.Done(inProc ? Tds.TokDoneInProc : Tds.TokDone, (ushort)(Tds.DoneMore | (hasCount && !noCount ? Tds.DoneCount : 0)), hasCount ? count : 0, select ? (ushort)0xC1 : (ushort)0);
            w.FlushFull();
        }

        private void Info(string text) { w.Message(false, 0, 1, 0, text, ServerName); }

        private static string NameOf(Tok t)
        {
            if (t == null) throw new SqlError(102, "Incorrect syntax: a name is missing.");
            return t.Kind == K.Str ? t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'") : t.Text;
        }

        private void Exec(Stmt s, Dictionary<string, string> values)
        {
            if (s.Block != null)
            {
                foreach (Stmt b in s.Block) Exec(b, values);
                return;
            }
            if (s.Cond != null)
            {
                var rw = NewRewriter(values);
                string sql = "SELECT CASE WHEN " + rw.Translate(s.Cond) + " THEN 1 ELSE 0 END";
                bool yes = Convert.ToInt32(Query(sql, rw, null)) == 1;
                if (yes && s.Then != null) Exec(s.Then, values);
                else if (!yes && s.Else != null) Exec(s.Else, values);
                return;
            }
            List<Tok> t = s.Toks;
            Tok At(int k) { return k < t.Count ? t[k] : null; }
            string second = At(1)?.Text.ToUpperInvariant() ?? "";
            switch (s.First)
            {
                case "USE":
                    string db = Catalog.Resolve(NameOf(At(1)));
                    if (db == null) throw new SqlError(911, "Database '" + NameOf(At(1)) + "' does not exist. Make sure that the name is entered correctly.");
                    UseDb(db, true);
                    Done(0, false);
                    return;
                case "SET":
                    // Unlike SQL Server, T-SQL variables cannot be declared or assigned here; only
                    // parameters passed by RPC can be used.
                    if (At(1)?.Kind == K.Var) throw new SqlError(137, "Variables are not supported by this server.");
                    // Only NOCOUNT takes effect; every other SET option is accepted and ignored.
                    if (second == "NOCOUNT") noCount = At(2).Is("ON");
                    Done(0, false);
                    return;
                case "DECLARE":
                    throw new SqlError(137, "Variables are not supported by this server.");
                case "PRINT":
                    {
                        var rw = NewRewriter(values);
                        Info(Convert.ToString(Query("SELECT " + rw.Translate(t.Skip(1).ToList()), rw, null)));
                        Done(0, false);
                        return;
                    }
                case "RAISERROR":
                    {
                        var rw = NewRewriter(values);
                        var args = Rewriter.Args(t, 1, Rewriter.Close(t, 1));
                        // Only the first argument becomes the message. Severity, state and %
                        // substitution arguments are ignored, so even a low-severity RAISERROR
                        // ends the batch as error 50000.
                        throw new SqlError(50000, Convert.ToString(Query("SELECT " + rw.Translate(args[0]), rw, null)));
                    }
                case "BEGIN": RunSql("BEGIN", null, null); return;
                case "COMMIT": RunSql("COMMIT", null, null); return;
                case "ROLLBACK": RunSql("ROLLBACK", null, null); return;
                case "BACKUP":
                case "RESTORE":
                    {
                        // BACKUP DATABASE name TO DISK = 'file' / RESTORE DATABASE name FROM DISK = 'file'
                        string name = NameOf(At(2)), file = FileArg(t, values);
                        Info(s.First == "BACKUP" ? Catalog.Backup(name, file) : Catalog.Restore(name, file));
                        Done(0, false);
                        return;
                    }
                case "DBCC":
                    if (second == "SHRINKDATABASE" || second == "SHRINKFILE")
                    {
                        string name = At(3) != null && !At(3).IsP(")") && At(3).Kind != K.Num ? NameOf(At(3)) : currentDb;
                        Info(Catalog.Shrink(name));
                    }
                    else Info("DBCC execution completed. If DBCC printed error messages, contact your system administrator.");
                    Done(0, false);
                    return;
                case "EXEC":
                case "EXECUTE":
                    Call(t, values);
                    return;
                case "CREATE":
                case "DROP":
                case "ALTER":
                    if (second == "DATABASE")
                    {
                        string name = NameOf(At(2));
                        if (s.First == "CREATE" && t.Any(x => x.Is("ATTACH"))) Info(Catalog.Attach(name, FileArg(t, values)));
                        else if (s.First == "CREATE") Catalog.Create(name);
                        else if (s.First == "DROP")
                        {
                            foreach (Tok n in t.Skip(2).Where(x => !x.IsP(","))) Catalog.Drop(NameOf(n));
                        }
                        else Info("ALTER DATABASE: the options of '" + name + "' are left as they are.");
                        Done(0, false);
                        return;
                    }
                    if (s.First != "DROP" && (second == "FUNCTION" || second == "PROCEDURE" || second == "PROC" || second == "TRIGGER"))
                    {
                        CreateRoutine(s, values);
                        return;
                    }
                    if (s.First != "DROP" && second == "VIEW")
                    {
                        var view = new List<Tok>(t);
                        if (s.First == "ALTER") view.InsertRange(0, new[] { new Tok(K.Word, "CREATE"), new Tok(K.Word, "OR"), new Tok(K.Word, "REPLACE") });
                        if (s.First == "ALTER") view.RemoveAt(3);
                        int asAt = view.FindIndex(x => x.Is("AS"));
                        int withAt = view.FindIndex(x => x.Is("WITH"));
                        if (withAt > 0 && withAt < asAt) view.RemoveRange(withAt, asAt - withAt);
                        var rw = NewRewriter(values);
                        RunSql(rw.Translate(view), rw, rw.TargetDb, false);
                        KeepSource("V", Last(view, view.FindIndex(x => x.Is("AS"))), s.Source, rw.TargetDb);
                        Done(0, false);
                        return;
                    }
                    break;
            }
            var rewriter = NewRewriter(values);
            string pg = rewriter.Translate(t);
            RunSql(pg, rewriter, rewriter.TargetDb);
        }

        /// <summary>The name before position end (the last part of a dotted name).</summary>
        private static string Last(List<Tok> t, int end)
        {
            for (int k = end - 1; k >= 0; k--) if (t[k].Kind == K.Word || t[k].Kind == K.Quoted) return t[k].Name;
            return "";
        }

        /// <summary>The file of DISK = 'file' or FILENAME = 'file', or the second argument of sp_attach_db.</summary>
        private string FileArg(List<Tok> t, Dictionary<string, string> values)
        {
            for (int k = 0; k + 2 < t.Count; k++)
            {
                if ((t[k].Is("DISK") || t[k].Is("FILENAME")) && t[k + 1].IsP("="))
                {
                    Tok v = t[k + 2];
                    if (v.Kind == K.Var && values.TryGetValue(v.Text.ToLowerInvariant(), out string s)) return s;
                    return NameOf(v);
                }
            }
            throw new SqlError(102, "Incorrect syntax: DISK = 'file' is missing.");
        }

        private void KeepSource(string kind, string name, string source, string db)
        {
            var c = db == null ? conn : Catalog.Open(db);
            try
            {
                using var cmd = new NpgsqlCommand("SELECT sys.keep_source($1, $2, $3)", c);
                cmd.Parameters.Add(new NpgsqlParameter { Value = kind });
                cmd.Parameters.Add(new NpgsqlParameter { Value = name });
                cmd.Parameters.Add(new NpgsqlParameter { Value = source });
                cmd.ExecuteNonQuery();
            }
            finally { if (db != null) c.Dispose(); }
        }

        /// <summary>EXEC proc args: the database tasks are done here, the rest call a function of that name.</summary>
        private void Call(List<Tok> t, Dictionary<string, string> values)
        {
            int k = 1;
            if (k + 1 < t.Count && t[k].Kind == K.Var && t[k + 1].IsP("=")) k += 2;
            int nameEnd = k;
            while (nameEnd + 1 < t.Count && t[nameEnd + 1].IsP(".")) nameEnd += 2;
            if (nameEnd >= t.Count) throw new SqlError(102, "Incorrect syntax near 'EXEC'.");
            string proc = t[nameEnd].Name;
            var args = new List<List<Tok>> { new List<Tok>() };
            for (int j = nameEnd + 1; j < t.Count; j++)
            {
                if (t[j].IsP(",")) { args.Add(new List<Tok>()); continue; }
                if (t[j].Is("OUTPUT") || t[j].Is("OUT")) continue;
                args[args.Count - 1].Add(t[j]);
            }
            if (args[args.Count - 1].Count == 0) args.RemoveAt(args.Count - 1);
            // values of the arguments, by position (a named argument @a = x counts too)
            List<Tok> Value(List<Tok> a) { return a.Count > 2 && a[0].Kind == K.Var && a[1].IsP("=") ? a.Skip(2).ToList() : a; }
            string Text(int i)
            {
                var rw = NewRewriter(values);
                return i < args.Count ? Convert.ToString(Query("SELECT " + rw.Translate(Value(args[i])), rw, null)) : null;
            }
            switch (proc)
            {
                case "sp_detach_db":
                    Catalog.Detach(Text(0));
                    Done(0, false);
                    return;
                case "sp_attach_db":
                case "sp_attach_single_file_db":
                    Info(Catalog.Attach(Text(0), Text(1)));
                    Done(0, false);
                    return;
                case "sp_executesql":
                    Run(Text(0), values);
                    return;
            }
            var call = new List<Tok> { new Tok(K.Word, "SELECT * FROM") };
            call.AddRange(t.GetRange(k, nameEnd - k + 1));
            call.Add(new Tok(K.Punct, "(", false));
            for (int i = 0; i < args.Count; i++)
            {
                if (i > 0) call.Add(new Tok(K.Punct, ",", false));
                var a = args[i];
                if (a.Count > 2 && a[0].Kind == K.Var && a[1].IsP("="))
                {
                    call.Add(new Tok(K.Word, a[0].Text.Substring(1).ToLowerInvariant(), i > 0));
                    call.Add(new Tok(K.Punct, "=>"));
                    call.AddRange(a.Skip(2));
                }
                else call.AddRange(a);
            }
            call.Add(new Tok(K.Punct, ")", false));
            var rw2 = NewRewriter(values);
            RunSql(rw2.Translate(call), rw2, rw2.TargetDb);
        }

        /// <summary>CREATE FUNCTION name (@p type, ...) RETURNS type AS BEGIN RETURN expr END, as an SQL function.</summary>
        private void CreateRoutine(Stmt s, Dictionary<string, string> values)
        {
            List<Tok> t = s.Toks;
            // Procedures and triggers are refused; only scalar functions can be created, unlike in
            // SQL Server.
            if (!t[1].Is("FUNCTION")) throw new SqlError(2812, "CREATE " + t[1].Text.ToUpperInvariant() + " is not supported by this server; scalar functions are.");
            int open = t.FindIndex(x => x.IsP("("));
            int close = Rewriter.Close(t, open);
            var nameToks = t.GetRange(2, open - 2);
            var rw = NewRewriter(values);
            var sig = new StringBuilder();
            var names = new Dictionary<string, string>();
            int n = 0;
            if (close > open + 1)
            {
                foreach (var p in Rewriter.Args(t, open, close))
                {
                    if (p.Count < 2 || p[0].Kind != K.Var) throw new SqlError(102, "Incorrect syntax in the parameters of the function.");
                    string pname = p[0].Text.Substring(1).ToLowerInvariant();
                    names["@" + pname] = "$" + (++n);
                    var type = p.Skip(1).TakeWhile(x => !x.IsP("=") && !x.Is("READONLY")).Where(x => !x.Is("AS")).ToList();
                    int eq = p.FindIndex(x => x.IsP("="));
                    sig.Append(n > 1 ? ", " : "").Append(pname).Append(' ').Append(rw.Translate(type));
                    if (eq > 0) sig.Append(" DEFAULT ").Append(rw.Translate(p.Skip(eq + 1).ToList()));
                }
            }
            int ret = close + 1;
            if (ret >= t.Count || !t[ret].Is("RETURNS")) throw new SqlError(102, "Incorrect syntax: RETURNS is missing.");
            int asAt = t.FindIndex(ret, x => x.Is("AS"));
            var retType = t.GetRange(ret + 1, asAt - ret - 1).TakeWhile(x => !x.Is("WITH")).ToList();
            if (retType.Count == 0 || retType[0].Is("TABLE") || retType[0].Kind == K.Var)
                throw new SqlError(2812, "Table-valued functions are not supported by this server; scalar functions are.");
            var body = t.Skip(asAt + 1).ToList();
            if (body.Count > 0 && body[0].Is("BEGIN") && body[body.Count - 1].Is("END")) body = body.GetRange(1, body.Count - 2);
            while (body.Count > 0 && body[body.Count - 1].IsP(";")) body.RemoveAt(body.Count - 1);
            if (body.Count < 2 || !body[0].Is("RETURN") || body.Skip(1).Any(x => x.Is("RETURN") || x.Is("DECLARE") || x.Is("SET")))
                throw new SqlError(2812, "This server runs functions whose body is a single RETURN expression.");
            var brw = NewRewriter(values);
            brw.Names = names;
            string expr = brw.Translate(body.Skip(1).ToList());
            string sql = (t[0].Is("ALTER") ? "CREATE OR REPLACE" : "CREATE") + " FUNCTION " + rw.Translate(nameToks) + "(" + sig + ") RETURNS "
                + rw.Translate(retType) + " LANGUAGE sql AS $tsql$ SELECT CAST((" + expr + ") AS " + rw.Translate(retType) + ") $tsql$";
            RunSql(sql, rw, rw.TargetDb, false);
            KeepSource("F", nameToks[nameToks.Count - 1].Name, s.Source, rw.TargetDb);
            Done(0, false);
        }

        private object Query(string sql, Rewriter rw, string db)
        {
            var c = db == null ? conn : Catalog.Open(db);
            try
            {
                using var cmd = Command(sql, rw, c);
                return cmd.ExecuteScalar();
            }
            finally { if (db != null) c.Dispose(); }
        }

        private static NpgsqlCommand Command(string sql, Rewriter rw, NpgsqlConnection c)
        {
            var cmd = new NpgsqlCommand(sql, c);
            if (rw != null)
            {
                foreach (string key in rw.Used)
                {
                    string v = rw.Params[key];
                    // Values go to PostgreSQL as untyped text (Unknown), whatever type the client
                    // gave them.
                    cmd.Parameters.Add(new NpgsqlParameter { Value = (object)v ?? DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown });
                }
            }
            return cmd;
        }

        /// <summary>Runs one PostgreSQL statement and sends its result sets and row counts.</summary>
        private void RunSql(string sql, Rewriter rw, string db, bool done = true)
        {
            // A task on another connection (restore, drop) may have ended this one's backend.
            if (db == null && conn.FullState != System.Data.ConnectionState.Open) UseDb(currentDb, false);
            try { RunSqlOnce(sql, rw, db, done); }
            catch (NpgsqlException ex) when (db == null && !(ex is PostgresException) && conn.FullState != System.Data.ConnectionState.Open)
            {
                UseDb(currentDb, false);
                RunSqlOnce(sql, rw, db, done);
            }
        }

        private void RunSqlOnce(string sql, Rewriter rw, string db, bool done)
        {
            var c = db == null ? conn : Catalog.Open(db);
            if (Program.Trace) Console.Error.WriteLine("[" + (db ?? currentDb) + "] " + sql);
            try
            {
                using var cmd = Command(sql, rw, c);
                using var r = cmd.ExecuteReader();
                do
                {
                    if (r.FieldCount == 0) continue;
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                        rows.Add(row);
                    }
                    var schema = r.GetColumnSchema();
                    var cols = new TdsColumn[r.FieldCount];
                    for (int i = 0; i < cols.Length; i++)
                        cols[i] = TdsColumn.For(r.GetName(i) == "?column?" ? "" : r.GetName(i), schema[i].TypeOID, schema[i].ColumnSize, schema[i].NumericPrecision, schema[i].NumericScale, rows, i);
                    w.Byte(Tds.TokColMetadata);
                    w.UShort(cols.Length);
                    foreach (var col in cols) col.WriteMetadata(w);
                    foreach (var row in rows)
                    {
                        w.Byte(Tds.TokRow);
                        for (int i = 0; i < cols.Length; i++) cols[i].WriteValue(w, cols[i].Convert(row[i]));
                        w.FlushFull();
                    }
                    if (done) Done(rows.Count, true, true);
                    done = false;
                } while (r.NextResult());
                if (done) Done(r.RecordsAffected, r.RecordsAffected >= 0);
            }
            finally { if (db != null) c.Dispose(); }
        }
    }
}
