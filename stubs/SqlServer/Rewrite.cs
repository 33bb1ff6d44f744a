// Stand-in for Microsoft SQL Server: rewrites one T-SQL statement into PostgreSQL, only
// where the setup script's views, functions and operators cannot stand in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>An error the stand-in reports as SQL Server would (number and message).</summary>
    class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    class Rewriter
    {
        /// <summary>The PostgreSQL database of a SQL Server database name, or null.</summary>
        public Func<string, string> ResolveDb;
        /// <summary>Set when the statement names another database (db..table).</summary>
        public string TargetDb;
        /// <summary>Values of @parameters by lower-case name; those the statement uses become $1, $2, ...</summary>
        public Dictionary<string, string> Params = new Dictionary<string, string>();
        public List<string> Used = new List<string>();
        /// <summary>@names that stand for something else (a function's parameters in its body).</summary>
        public Dictionary<string, string> Names = new Dictionary<string, string>();

        private static readonly Dictionary<string, string> Styles = new Dictionary<string, string> {
            { "120", "YYYY-MM-DD HH24:MI:SS" }, { "20", "YYYY-MM-DD HH24:MI:SS" }, { "121", "YYYY-MM-DD HH24:MI:SS.MS" },
            { "21", "YYYY-MM-DD HH24:MI:SS.MS" }, { "126", "YYYY-MM-DD\"T\"HH24:MI:SS.MS" }, { "23", "YYYY-MM-DD" },
            { "112", "YYYYMMDD" }, { "111", "YYYY/MM/DD" }, { "102", "YYYY.MM.DD" }, { "101", "MM/DD/YYYY" },
            { "103", "DD/MM/YYYY" }, { "108", "HH24:MI:SS" }, { "8", "HH24:MI:SS" } };
        private static readonly HashSet<string> TypeNames = new HashSet<string> {
            "int", "bigint", "smallint", "tinyint", "bit", "decimal", "numeric", "money", "smallmoney", "float", "real",
            "datetime", "smalldatetime", "date", "time", "datetime2", "datetimeoffset", "char", "varchar", "text", "nchar",
            "nvarchar", "ntext", "binary", "varbinary", "image", "uniqueidentifier", "sysname", "xml", "sql_variant" };
        private static readonly HashSet<string> Hints = new HashSet<string> {
            "nolock", "readuncommitted", "readcommitted", "rowlock", "updlock", "holdlock", "tablock", "tablockx", "readpast", "paglock", "serializable" };

        public string Translate(List<Tok> input)
        {
            var t = new List<Tok>(input);
            bool ddl = t.Count > 0 && (t[0].Is("CREATE") || t[0].Is("ALTER") || t[0].Is("DECLARE"));
            if (t.Count > 1 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new Tok(K.Word, "INTO"));
            if (t.Count > 1 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new Tok(K.Word, "FROM"));
            for (int i = 0; i < t.Count; i++)
            {
                Tok x = t[i];
                Tok next = i + 1 < t.Count ? t[i + 1] : null;
                Tok prev = i > 0 ? t[i - 1] : null;
                if (x.Is("convert") && next != null && next.IsP("("))
                {
                    Convert(t, i);
                    continue;
                }
                // TOP n PERCENT becomes a LIMIT of n rows rather than n percent of them, and WITH
                // TIES is dropped, so tied rows past the limit are not returned as SQL Server
                // would return them.
                if (x.Is("top") && prev != null && (prev.Is("SELECT") || prev.Is("DISTINCT") || prev.Is("ALL")))
                {
                    Top(t, i);
                    i--;
                    continue;
                }
                if ((x.Kind == K.Word || x.Kind == K.Quoted) && (prev == null || !prev.IsP(".")) && i + 3 < t.Count && next.IsP(".")
                    && (t[i + 2].IsP(".") || (i + 4 < t.Count && t[i + 3].IsP(".") && (t[i + 2].Kind == K.Word || t[i + 2].Kind == K.Quoted))))
                {
                    // db..object and db.schema.object
                    string db = ResolveDb(x.Text);
                    if (db != null)
                    {
                        TargetDb = db;
                        // The database part is removed, and TargetDb makes the whole statement run
                        // in that database.
                        int cut = t[i + 2].IsP(".") ? 3 : 2;
                        t[i + cut].Sp = x.Sp;
                        t.RemoveRange(i, cut);
                        i--;
                        continue;
                    }
                }
                switch (x.Kind)
                {
                    case K.Quoted:
                        if (ddl && TypeNames.Contains(x.Name) && prev != null && (prev.Kind == K.Quoted || prev.Kind == K.Word && !prev.Is("TABLE") && !prev.Is("VIEW") && !prev.Is("FUNCTION") && !prev.Is("ON")))
                        {
                            t[i] = new Tok(K.Word, x.Name, x.Sp);
                            i--;
                        }
                        break;
                    case K.Var:
                        t[i] = new Tok(K.Word, Variable(x.Text), x.Sp);
                        break;
                    case K.Punct:
                        if (x.Text == "!<") x.Text = ">=";
                        else if (x.Text == "!>") x.Text = "<=";
                        break;
                    case K.Word:
                        i = Word(t, i, ddl);
                        break;
                }
            }
            return Join(t);
        }

        /// <summary>Rewrites the word at i; returns the index to go on from.</summary>
        private int Word(List<Tok> t, int i, bool ddl)
        {
            Tok x = t[i];
            Tok next = i + 1 < t.Count ? t[i + 1] : null;
            string w = x.Text.ToLowerInvariant();
            bool lenMax = next != null && next.IsP("(") && i + 3 < t.Count && t[i + 2].Is("max") && t[i + 3].IsP(")");
            switch (w)
            {
                case "nvarchar": case "varchar":
                    if (lenMax) { x.Text = "text"; t.RemoveRange(i + 1, 3); }
                    else x.Text = "varchar";
                    break;
                case "nchar": x.Text = "char"; break;
                case "varbinary": case "binary": case "rowversion":
                    x.Text = "bytea";
                    if (next != null && next.IsP("(")) t.RemoveRange(i + 1, Close(t, i + 1) - i);
                    break;
                case "bit": x.Text = "boolean"; break;
                case "datetime2": x.Text = "timestamp"; break;
                case "datetimeoffset": x.Text = "timestamptz"; break;
                case "sql_variant": x.Text = "text"; break;
                // Index storage kinds are dropped, so no index is clustered as it would be in SQL
                // Server.
                case "clustered": case "nonclustered": t.RemoveAt(i); return i - 1;
                case "like":
                    // T-SQL LIKE ([set] wildcards, no case) is the setup script's ~~~ operator
                    if (i > 0 && t[i - 1].Is("NOT")) { t.RemoveAt(--i); t[i] = new Tok(K.Punct, "!~~~", x.Sp); }
                    else t[i] = new Tok(K.Punct, "~~~", x.Sp);
                    break;
                // COLLATE and its collation name are removed, so comparisons use the database's
                // default collation rather than the one named.
                case "collate":
                    if (next != null && next.Kind == K.Word) { t.RemoveRange(i, 2); return i - 1; }
                    break;
                case "textimage_on":
                    if (next != null) { t.RemoveRange(i, 2); return i - 1; }
                    break;
                // Filegroup placement (ON [PRIMARY]) is dropped, except for ON PRIMARY KEY.
                case "on":
                    if (ddl && next != null && (next.Kind == K.Quoted && next.Name == "primary" || next.Is("PRIMARY") && !(i + 2 < t.Count && t[i + 2].Is("KEY"))))
                    { t.RemoveRange(i, 2); return i - 1; }
                    break;
                // Table hints such as NOLOCK are removed without any locking effect.
                case "with":
                    if (next != null && next.IsP("(") && i + 2 < t.Count && t[i + 2].Kind == K.Word && Hints.Contains(t[i + 2].Text.ToLowerInvariant()))
                    { t.RemoveRange(i, Close(t, i + 1) - i + 1); return i - 1; }
                    break;
                case "identity":
                    if (ddl)
                    {
                        var repl = new List<Tok> { new Tok(K.Word, "GENERATED BY DEFAULT AS IDENTITY", x.Sp) };
                        int end = i;
                        if (next != null && next.IsP("("))
                        {
                            end = Close(t, i + 1);
                            var args = Args(t, i + 1, end);
                            if (args.Count == 2)
                            {
                                repl.Add(new Tok(K.Punct, "("));
                                repl.Add(new Tok(K.Word, "START WITH", false));
                                args[0][0].Sp = args[1][0].Sp = true;
                                repl.AddRange(args[0]);
                                repl.Add(new Tok(K.Word, "INCREMENT BY"));
                                repl.AddRange(args[1]);
                                repl.Add(new Tok(K.Punct, ")", false));
                            }
                        }
                        t.RemoveRange(i, end - i + 1);
                        t.InsertRange(i, repl);
                        return i + repl.Count - 1;
                    }
                    break;
            }
            return i;
        }

        private string Variable(string name)
        {
            string key = name.ToLowerInvariant();
            switch (key)
            {
                case "@@version": return "version()";
                case "@@spid": return "pg_backend_pid()";
                case "@@identity": return "lastval()";
                // This gives the server's network address, not a server name as SQL Server does.
                case "@@servername": return "inet_server_addr()";
                // This is always 0, even inside a transaction begun with BEGIN, unlike SQL Server,
                // which counts open transactions.
                case "@@trancount": return "0";
            }
            if (Names.TryGetValue(key, out string v)) return v;
            if (Params.ContainsKey(key))
            {
                if (!Used.Contains(key)) Used.Add(key);
                return "$" + (Used.IndexOf(key) + 1);
            }
            throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
        }

        /// <summary>convert(type, expr [, style]) becomes CAST, or to_char for a date style.</summary>
        private void Convert(List<Tok> t, int i)
        {
            int close = Close(t, i + 1);
            var args = Args(t, i + 1, close);
            if (args.Count < 2) return;
            List<Tok> type = args[0], expr = args[1];
            var repl = new List<Tok>();
            string fmt = null;
            string style = args.Count > 2 && args[2].Count == 1 ? args[2][0].Text : null;
            string tname = type[0].Name;
            // Only the date styles in Styles, and only for character target types, go through
            // to_char; any other style argument is dropped and the value is simply CAST.
            if (style != null && (tname == "varchar" || tname == "nvarchar" || tname == "char" || tname == "nchar"))
                Styles.TryGetValue(style, out fmt);
            if (fmt != null)
            {
                string len = type.Count == 4 && type[2].Kind == K.Num ? type[2].Text : null;
                if (len != null) { repl.Add(new Tok(K.Word, "left", t[i].Sp)); repl.Add(new Tok(K.Punct, "(", false)); }
                repl.Add(new Tok(K.Word, "to_char", len == null && t[i].Sp));
                foreach (string p in new[] { "(", "(" }) repl.Add(new Tok(K.Punct, p, false));
                repl.AddRange(expr);
                foreach (string p in new[] { ")", "::", "timestamp", "," }) repl.Add(new Tok(p == "timestamp" ? K.Word : K.Punct, p, false));
                repl.Add(new Tok(K.Str, "'" + fmt + "'"));
                repl.Add(new Tok(K.Punct, ")", false));
                if (len != null) { repl.Add(new Tok(K.Punct, ",", false)); repl.Add(new Tok(K.Num, len)); repl.Add(new Tok(K.Punct, ")", false)); }
            }
            else
            {
                repl.Add(new Tok(K.Word, "CAST", t[i].Sp));
                repl.Add(new Tok(K.Punct, "(", false));
                repl.AddRange(expr);
                repl.Add(new Tok(K.Word, "AS"));
                type[0].Sp = true;
                repl.AddRange(type);
                repl.Add(new Tok(K.Punct, ")", false));
            }
            t.RemoveRange(i, close - i + 1);
            t.InsertRange(i, repl);
        }

        /// <summary>TOP n moves to a LIMIT at the end of its query.</summary>
        private void Top(List<Tok> t, int i)
        {
            int end = i + 1;
            List<Tok> count;
            if (t[end].IsP("(")) { int c = Close(t, end); count = t.GetRange(end + 1, c - end - 1); end = c; }
            else count = new List<Tok> { t[end] };
            int remove = end - i + 1;
            if (end + 1 < t.Count && t[end + 1].Is("PERCENT")) remove++;
            if (i + remove + 1 < t.Count && t[i + remove].Is("WITH") && t[i + remove + 1].Is("TIES")) remove += 2;
            t.RemoveRange(i, remove);
            int depth = 0, k = i;
            for (; k < t.Count; k++)
            {
                if (t[k].IsP("(")) depth++;
                else if (t[k].IsP(")") && --depth < 0) break;
            }
            var limit = new List<Tok> { new Tok(K.Word, "LIMIT") };
            foreach (Tok c in count) limit.Add(new Tok(c.Kind, c.Text, c.Sp || limit.Count == 1));
            t.InsertRange(k, limit);
        }

        /// <summary>Index of the parenthesis that closes the one at open.</summary>
        public static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int k = open; k < t.Count; k++)
            {
                if (t[k].IsP("(")) depth++;
                else if (t[k].IsP(")") && --depth == 0) return k;
            }
            throw new SqlError(102, "Incorrect syntax: a parenthesis is not closed.");
        }

        /// <summary>The comma-separated arguments between open and close.</summary>
        public static List<List<Tok>> Args(List<Tok> t, int open, int close)
        {
            var args = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int k = open + 1; k < close; k++)
            {
                if (t[k].IsP("(")) depth++;
                else if (t[k].IsP(")")) depth--;
                if (depth == 0 && t[k].IsP(",")) { args.Add(new List<Tok>()); continue; }
                args[args.Count - 1].Add(t[k]);
            }
            return args;
        }

        /// <summary>The tokens as PostgreSQL text; [names] are folded as PostgreSQL folds plain names.</summary>
        public static string Join(List<Tok> t)
        {
            var sb = new StringBuilder();
            foreach (Tok x in t)
            {
                if (x.Sp && sb.Length > 0) sb.Append(' ');
                sb.Append(x.Kind == K.Quoted ? "\"" + x.Name.Replace("\"", "\"\"") + "\"" : x.Text);
            }
            return sb.ToString();
        }
    }
}
