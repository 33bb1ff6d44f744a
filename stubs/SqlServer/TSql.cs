// Stand-in for Microsoft SQL Server: splits a T-SQL batch into statements and rewrites the
// T-SQL that PostgreSQL cannot be taught by the setup script ([names], TOP n, db..table,
// convert(type, x, style), SQL Server type names with lengths, IDENTITY, LIKE without case).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    enum K { Space, Word, Quoted, Str, Num, Var, Punct, Go }

    class Tok
    {
        public K Kind;
        public string Text;
        /// <summary>Space stood before it; its place in the batch text.</summary>
        public bool Sp;
        public int Pos, End;
        public Tok(K kind, string text, bool sp = true) { Kind = kind; Text = text; Sp = sp; }
        public bool Is(string word) { return Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsP(string p) { return Kind == K.Punct && Text == p; }
        /// <summary>The name a word or [quoted] identifier stands for, folded to lower case.</summary>
        public string Name { get { return Kind == K.Quoted || Kind == K.Word ? Text.ToLowerInvariant() : null; } }
        public override string ToString() { return Text; }
    }

    /// <summary>A parsed statement: a simple one, IF with its branches, or a BEGIN ... END block.</summary>
    class Stmt
    {
        public List<Tok> Toks = new List<Tok>();
        public List<Tok> Cond;
        public Stmt Then, Else;
        public List<Stmt> Block;
        public string First { get { var t = Toks.FirstOrDefault(); return t != null && t.Kind == K.Word ? t.Text.ToUpperInvariant() : ""; } }
        /// <summary>The statement as the client wrote it.</summary>
        public string Source;
    }

    static class TSql
    {
        private static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "USE", "EXEC", "EXECUTE", "SET", "DECLARE",
            "IF", "BEGIN", "PRINT", "BACKUP", "RESTORE", "DBCC", "TRUNCATE", "COMMIT", "ROLLBACK", "RAISERROR", "GRANT", "RETURN" };

        /// <summary>Splits T-SQL into tokens; comments count as space, N'...' becomes '...'.</summary>
        public static List<Tok> Tokenize(string sql)
        {
            var list = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                void Add(K kind, string text) { list.Add(new Tok(kind, text) { Pos = start, End = i }); }
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i])) i++;
                    Add(K.Space, sql.Substring(start, i - start));
                }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    Add(K.Space, " ");
                }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 0;
                    while (i < n)
                    {
                        if (i + 1 < n && sql[i] == '/' && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (i + 1 < n && sql[i] == '*' && sql[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; }
                        else i++;
                    }
                    Add(K.Space, " ");
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
                {
                    // SQL Server keeps the N prefix and gives the literal the nvarchar type, but
                    // here the prefix is skipped and the token is an ordinary quoted string, so a
                    // Unicode literal cannot be told from a plain one afterwards.
                    if (c != '\'') i++;
                    var sb = new StringBuilder("'");
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < n && sql[i + 1] == '\'') { sb.Append("''"); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    Add(K.Str, sb.Append('\'').ToString());
                }
                else if (c == '[' || c == '"')
                {
                    // Double quotes always make an identifier here, as in SQL Server with
                    // QUOTED_IDENTIFIER ON; SQL Server with that option OFF reads "..." as a
                    // string literal instead.
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == close)
                        {
                            if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    Add(K.Quoted, sb.ToString());
                }
                else if (c == '@')
                {
                    i++;
                    if (i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$' || sql[i] == '@')) i++;
                    Add(K.Var, sql.Substring(start, i - start));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                    {
                        i += 2;
                        while (i < n && Uri.IsHexDigit(sql[i])) i++;
                        // SQL Server reads 0x... as a varbinary constant, but this token's text
                        // becomes a PostgreSQL bytea literal, so 0x0A is emitted as '\x0A'::bytea
                        // rather than kept as T-SQL.
                        Add(K.Num, "'\\x" + sql.Substring(start + 2, i - start - 2) + "'::bytea");
                        continue;
                    }
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    Add(K.Num, sql.Substring(start, i - start));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    Add(K.Word, sql.Substring(start, i - start));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : "";
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "::" || two == "!<" || two == "!>") i += 2;
                    else i++;
                    Add(K.Punct, sql.Substring(start, i - start));
                }
            }
            // GO alone on its line separates batches
            for (int k = 0; k < list.Count; k++)
            {
                if (!list[k].Is("GO")) continue;
                bool before = k == 0 || (list[k - 1].Kind == K.Space && list[k - 1].Text.Contains('\n'));
                bool after = k == list.Count - 1 || (list[k + 1].Kind == K.Space && list[k + 1].Text.Contains('\n'));
                // The SQL Server tools also accept GO followed by a repeat count. Here GO is a
                // separator only when line breaks stand directly on both sides of it, so "GO 2"
                // stays two ordinary tokens and ends no batch.
                if (before && after) list[k] = new Tok(K.Go, "");
            }
            return list;
        }

        /// <summary>Parses a batch into statements.</summary>
        public static List<Stmt> Parse(string sql)
        {
            var all = Tokenize(sql);
            var toks = new List<Tok>();
            for (int k = 0; k < all.Count; k++)
            {
                if (all[k].Kind == K.Space) continue;
                all[k].Sp = k > 0 && all[k - 1].Kind == K.Space;
                toks.Add(all[k]);
            }
            var result = new List<Stmt>();
            int i = 0;
            while (true)
            {
                Skip(toks, ref i);
                if (i >= toks.Count) break;
                var s = ParseStatement(sql, toks, ref i, false);
                if (s != null) result.Add(s);
            }
            return result;
        }

        private static void Skip(List<Tok> toks, ref int i)
        {
            while (i < toks.Count && (toks[i].Kind == K.Go || toks[i].IsP(";"))) i++;
        }

        private static Stmt ParseStatement(string sql, List<Tok> toks, ref int i, bool inBlock)
        {
            Skip(toks, ref i);
            if (i >= toks.Count) return null;
            Tok t = toks[i];
            Tok next = i + 1 < toks.Count ? toks[i + 1] : null;
            if (t.Is("IF"))
            {
                var s = new Stmt { Cond = new List<Tok>() };
                i++;
                int depth = 0;
                while (i < toks.Count && toks[i].Kind != K.Go)
                {
                    Tok c = toks[i];
                    if (c.IsP("(")) depth++;
                    else if (c.IsP(")")) depth--;
                    else if (depth == 0 && c.Kind == K.Word && Starters.Contains(c.Text)) break;
                    s.Cond.Add(c);
                    i++;
                }
                s.Then = ParseStatement(sql, toks, ref i, inBlock);
                int save = i;
                Skip(toks, ref i);
                if (i < toks.Count && toks[i].Is("ELSE")) { i++; s.Else = ParseStatement(sql, toks, ref i, inBlock); }
                else i = save;
                return s;
            }
            if (t.Is("BEGIN") && !(next != null && (next.Is("TRAN") || next.Is("TRANSACTION") || next.Is("DISTRIBUTED"))))
            {
                var s = new Stmt { Block = new List<Stmt>() };
                i++;
                while (true)
                {
                    Skip(toks, ref i);
                    if (i >= toks.Count) break;
                    if (toks[i].Is("END")) { i++; break; }
                    var inner = ParseStatement(sql, toks, ref i, true);
                    if (inner != null) s.Block.Add(inner);
                }
                return s;
            }
            var st = new Stmt();
            string first = t.Kind == K.Word ? t.Text.ToUpperInvariant() : "";
            if ((first == "CREATE" || first == "ALTER") && next != null && (next.Is("FUNCTION") || next.Is("PROCEDURE") || next.Is("PROC") || next.Is("TRIGGER")))
            {
                // CREATE/ALTER FUNCTION, PROCEDURE and TRIGGER take the rest of the batch
                while (i < toks.Count && toks[i].Kind != K.Go) st.Toks.Add(toks[i++]);
            }
            else
            {
                int pdepth = 0, caseDepth = 0;
                bool seenSet = false, seenQuery = false;
                Tok prev = null;
                while (i < toks.Count)
                {
                    Tok c = toks[i];
                    if (c.Kind == K.Go) break;
                    if (pdepth == 0 && c.IsP(";")) { i++; break; }
                    if (c.IsP("(")) pdepth++;
                    else if (c.IsP(")")) pdepth--;
                    else if (c.Is("CASE")) caseDepth++;
                    else if (c.Is("END"))
                    {
                        if (caseDepth > 0) caseDepth--;
                        else if (inBlock && pdepth == 0) break;
                    }
                    else if (c.Is("ELSE") && pdepth == 0 && caseDepth == 0) break;
                    else if (c.Kind == K.Word && pdepth == 0 && st.Toks.Count > 0 && Starters.Contains(c.Text) && Splits(c, prev, first, ref seenSet, ref seenQuery))
                        break;
                    prev = c;
                    st.Toks.Add(c);
                    i++;
                }
            }
            if (st.Toks.Count == 0) return null;
            st.Source = sql.Substring(st.Toks[0].Pos, st.Toks[st.Toks.Count - 1].End - st.Toks[0].Pos);
            return st;
        }

        /// <summary>Whether a statement keyword met inside a statement starts the next statement.</summary>
        private static bool Splits(Tok c, Tok prev, string first, ref bool seenSet, ref bool seenQuery)
        {
            string w = c.Text.ToUpperInvariant();
            string p = prev != null && prev.Kind == K.Word ? prev.Text.ToUpperInvariant() : prev != null && prev.Kind == K.Punct ? prev.Text : "";
            bool ddl = first == "CREATE" || first == "ALTER" || first == "GRANT" || first == "REVOKE";
            switch (w)
            {
                case "SELECT":
                    if (p == "UNION" || p == "ALL" || p == "EXCEPT" || p == "INTERSECT" || p == "AS" || p == "(" || p == "FOR") return false;
                    if (first == "INSERT" && !seenQuery) { seenQuery = true; return false; }
                    return true;
                case "EXEC": case "EXECUTE":
                    if (first == "INSERT" && !seenQuery) { seenQuery = true; return false; }
                    return true;
                case "INSERT": case "UPDATE": case "DELETE":
                    // ON DELETE CASCADE, FOR INSERT, GRANT SELECT, INSERT
                    return !(ddl && (p == "ON" || p == "FOR" || p == "OF" || p == "," || p == "AFTER" || p == "GRANT" || p == "REVOKE"));
                case "SET":
                    if (ddl) return false;
                    if (first == "UPDATE" && !seenSet) { seenSet = true; return false; }
                    return true;
                case "DROP": case "ALTER":
                    return first != "ALTER";
                default:
                    return true;
            }
        }
    }
}
