// Stand-in for SQL Server's T-SQL engine: runs the T-SQL forms of the plug-in and db/orion.sql on SQLite.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

/// <summary>
/// Runs T-SQL by lexing it into tokens, parsing it into a statement tree and rewriting each
/// statement as SQLite SQL. Variables live in a Ctx, and procedures are kept as source text in
/// __procs and re-parsed on each call. Only the statement forms in Starts are understood, and
/// result types come from declared column types, CAST targets or variable types.
/// </summary>
enum K { Word, Var, Str, Num, Op }

record Tok(K Kind, string Text, int Pos)
{
    public bool Is(string w) => Kind is K.Word or K.Op && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
}

class ResultSet { public string[] Names, Kinds; public List<object[]> Rows = new(); }

class St { public string Kind, Src; public List<Tok> T; public St Then, Else; public List<St> Body; }

class Ctx
{
    public Dictionary<string, object> V = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, string> Types = new(StringComparer.OrdinalIgnoreCase);
    public List<object> Out;
}

class Tsql : IDisposable
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "BEGIN", "END", "DECLARE", "SET", "CREATE" };
    static readonly HashSet<string> Seps = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "END", "CASE", "AS", "ON", "IS", "IN", "LIKE", "BETWEEN", "SET", "VALUES", "ORDER", "GROUP", "BY", "HAVING", "IF", "INTO", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "TOP", "EXISTS" };
    readonly SqliteConnection conn; readonly sqlite3 db;
    HashSet<string> textCols;

    public Tsql(string file)
    {
        conn = new SqliteConnection("Data Source=" + file + ";Pooling=False"); conn.Open(); db = conn.Handle;
        // LIKE ignores case as SQL Server's default collation does (SQLite's own ignores it for ASCII only)
        conn.CreateFunction("like", (string p, string v) => p == null || v == null ? (bool?)null : System.Text.RegularExpressions.Regex.IsMatch(v,
            "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace("%", ".*").Replace("_", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline));
        // Lock waits give up after 10 seconds with an error, where SQL Server waits indefinitely
        // by default.
        raw.sqlite3_busy_timeout(db, 10000);
        Query("PRAGMA journal_mode=WAL", new Ctx());
        Query("CREATE TABLE IF NOT EXISTS __procs (name TEXT PRIMARY KEY COLLATE NOCASE, src TEXT)", new Ctx());
    }

    public void Dispose() => conn.Dispose();

    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>(); int i = 0;
        while (i < s.Length)
        {
            char c = s[i]; int st = i; char n = i + 1 < s.Length ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { i++; continue; }
            // Only line comments are recognized, whereas T-SQL also accepts block comments.
            if (c == '-' && n == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '\'' || (c is 'N' or 'n' && n == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder(); i++;
                while (i < s.Length)
                {
                    if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
                    sb.Append(s[i++]);
                }
                r.Add(new Tok(K.Str, sb.ToString(), st)); continue;
            }
            if (char.IsLetter(c) || c is '_' or '@' or '#')
            {
                i++; while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '@' or '#' or '$')) i++;
                r.Add(new Tok(c == '@' ? K.Var : K.Word, s[st..i], st)); continue;
            }
            if (char.IsDigit(c)) { while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++; r.Add(new Tok(K.Num, s[st..i], st)); continue; }
            if (c == '<' && n == '>') { r.Add(new Tok(K.Op, "<>", st)); i += 2; continue; }
            r.Add(new Tok(K.Op, c.ToString(), st)); i++;
        }
        return r;
    }

    static int Close(List<Tok> t, int i)
    {
        for (int d = 0; i < t.Count; i++) { if (t[i].Is("(")) d++; else if (t[i].Is(")") && --d == 0) return i; }
        throw new Exception("Incorrect syntax: missing ')'.");
    }

    static int Find(List<Tok> t, int a, int b, string w, bool last = false)
    {
        int r = -1;
        for (int i = a, d = 0; i < b; i++)
        {
            if (t[i].Is("(")) d++; else if (t[i].Is(")")) d--;
            else if (d == 0 && t[i].Is(w)) { r = i; if (!last) break; }
        }
        return r;
    }

    static string Join(List<Tok> t, int a, int b) => string.Concat(t.Skip(a).Take(b - a).Select(x => x.Text));

    // ---- parsing of statement sequences ----
    static int End(List<Tok> t, int i)
    {
        int d = 0, cs = 0; bool set = t[i - 1].Is("UPDATE");
        for (; i < t.Count; i++)
        {
            var x = t[i];
            if (x.Is("(")) d++;
            else if (x.Is(")")) d--;
            else if (d == 0 && x.Kind == K.Word)
            {
                if (x.Is("CASE")) cs++;
                else if (cs > 0 && (x.Is("END") || x.Is("ELSE"))) { if (x.Is("END")) cs--; }
                else if (set && x.Is("SET")) set = false;
                else if (Starts.Contains(x.Text)) return i;
            }
        }
        return i;
    }

    static St Parse(List<Tok> t, ref int i, string src)
    {
        var k = t[i];
        if (k.Is("IF"))
        {
            int e = End(t, i + 1); var s = new St { Kind = "IF", T = t.GetRange(i + 1, e - i - 1) }; i = e;
            s.Then = Parse(t, ref i, src);
            if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = Parse(t, ref i, src); }
            return s;
        }
        if (k.Is("BEGIN"))
        {
            i++;
            var b = new St { Kind = "BLOCK", Body = new() };
            while (true)
            {
                if (i >= t.Count) throw new Exception("Incorrect syntax: missing END.");
                if (t[i].Is("END")) { i++; return b; }
                b.Body.Add(Parse(t, ref i, src));
            }
        }
        if (k.Is("CREATE") && t[i + 1].Is("PROCEDURE"))
        { i = t.Count; return new St { Kind = "PROC", Src = src.Substring(k.Pos) }; }
        if (k.Is("CREATE") && t[i + 1].Is("VIEW")) { var v = new St { Kind = "CREATE", T = t.GetRange(i, t.Count - i) }; i = t.Count; return v; }
        if (k.Kind != K.Word || k.Is("END") || k.Is("ELSE")) throw new Exception($"Incorrect syntax near '{k.Text}'.");
        int e2 = End(t, i + 1);
        var st = new St { Kind = Starts.Contains(k.Text) ? k.Text.ToUpperInvariant() : "EXEC", T = t.GetRange(i, e2 - i) };
        i = e2; return st;
    }

    static List<St> ParseAll(List<Tok> t, int i, string src)
    {
        var r = new List<St>();
        while (i < t.Count) r.Add(Parse(t, ref i, src));
        return r;
    }

    // ---- execution ----
    public void RunBatch(string text, Ctx c)
    {
        foreach (var s in ParseAll(Lex(text), 0, text)) Exec(s, c);
    }

    void Exec(St s, Ctx c)
    {
        var t = s.T;
        switch (s.Kind)
        {
            case "BLOCK": foreach (var x in s.Body) Exec(x, c); break;
            case "IF":
                if (Convert.ToInt64(Scalar("SELECT CASE WHEN " + Tr(t, 0, t.Count, c) + " THEN 1 ELSE 0 END", c)) != 0) Exec(s.Then, c);
                else if (s.Else != null) Exec(s.Else, c);
                break;
            // One variable per DECLARE, with no initializer: anything after the name is kept as
            // the type text, and the value always starts as NULL, whereas T-SQL allows several
            // variables and an initial value.
            case "DECLARE": c.Types[t[1].Text] = Join(t, 2, t.Count); c.V[t[1].Text] = null; break;
            case "SET": Assign(c, t[1].Text, Eval(t, 3, t.Count, c)); break;
            case "EXEC": CallProc(Join(t, 0, t.Count), new(), c.Out); break; // a lone procedure name
            case "PROC":
                {
                    var pt = Lex(s.Src); int i = 2;
                    var p = new Ctx(); p.V["@n"] = Name(pt, ref i); p.V["@s"] = s.Src;
                    // An existing procedure of the same name is silently replaced, whereas CREATE
                    // PROCEDURE in SQL Server fails when the name already exists.
                    Query("INSERT OR REPLACE INTO __procs VALUES (@n, @s)", p);
                    break;
                }
            case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "CREATE": Plain(t, c); break;
        }
    }

    static string Name(List<Tok> t, ref int i)
    {
        string n = t[i++].Text;
        while (i + 1 < t.Count && t[i].Is(".")) { n = t[i + 1].Text; i += 2; }
        return n;
    }

    public void CallProc(string name, List<(string, object)> args, List<object> outp)
    {
        var q = new Ctx(); q.V["@n"] = name.Split('.').Last();
        var src = Query("SELECT src FROM __procs WHERE name = @n", q)?.Rows.FirstOrDefault()?[0] as string
            ?? throw new Exception($"Could not find stored procedure '{name}'.");
        var t = Lex(src); int i = 2;
        Name(t, ref i);
        var c = new Ctx { Out = outp }; var ps = new List<string>();
        while (!t[i].Is("AS"))
        {
            if (t[i].Kind != K.Var) { i++; continue; }
            string pn = t[i++].Text; int ts = i++;
            if (t[i].Is("(")) i = Close(t, i) + 1;
            c.Types[pn] = Join(t, ts, i); ps.Add(pn);
            if (t[i].Is("="))
            {
                int ds = ++i; while (!t[i].Is(",") && !t[i].Is("AS")) i++;
                Assign(c, pn, Eval(t, ds, i, c));
            }
        }
        // Arguments are matched by name only, so a positional argument, whose name is null, fails
        // here, whereas SQL Server accepts it.
        foreach (var (n, v) in args)
            Assign(c, ps.FirstOrDefault(p => string.Equals(p, n, StringComparison.OrdinalIgnoreCase)) ?? throw new Exception($"{n} is not a parameter for procedure {name}."), v);
        foreach (var s in ParseAll(t, i + 1, src)) Exec(s, c);
    }

    void Assign(Ctx c, string name, object v)
    {
        if (!c.Types.ContainsKey(name)) throw new Exception($"Must declare the scalar variable \"{name}\".");
        // The value is stored without converting it to the declared type, whereas SQL Server
        // converts on assignment.
        c.V[name] = Native(v);
    }

    // a value as SQLite stores it
    public static object Native(object v) => v switch
    {
        bool b => b ? 1L : 0L,
        int n => (long)n,
        decimal m => (double)m,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        _ => v
    };

    object Eval(List<Tok> t, int a, int b, Ctx c) => Scalar("SELECT " + Tr(t, a, b, c), c);

    object Scalar(string sql, Ctx c) { var r = Query(sql, c); return r != null && r.Rows.Count > 0 ? r.Rows[0][0] : null; }

    void Plain(List<Tok> t, Ctx c)
    {
        var hints = new List<string>(); var assign = new List<string>(); bool star = false;
        if (t[0].Is("SELECT"))
        {
            int i = 1; if (t[i].Is("TOP")) i += 2;
            t = new List<Tok>(t);
            int end = t.Count; foreach (var w in new[] { "FROM", "WHERE", "ORDER", "GROUP" }) { int f = Find(t, i, t.Count, w); if (f >= 0 && f < end) end = f; }
            while (i < end)
            {
                if (t[i].Kind == K.Var && i + 1 < t.Count && t[i + 1].Is("=")) { assign.Add(t[i].Text); t.RemoveRange(i, 2); end -= 2; }
                int e = Find(t, i, end, ","); if (e < 0) e = end;
                string h = null;
                if (t[i].Is("*") || (e - i >= 3 && t[i + 2].Is("*"))) star = true;
                else if (t[i].Is("CAST") && t[i + 1].Is("("))
                {
                    int cl = Close(t, i + 1);
                    if (cl == e - 1 || t[cl + 1].Is("AS") || cl == e - 2) h = Join(t, Find(t, i + 2, cl, "AS", true) + 1, cl);
                }
                else if (t[i].Kind == K.Var && (e - i == 1 || e - i == 2 || t[i + 1].Is("AS"))) h = c.Types.GetValueOrDefault(t[i].Text);
                hints.Add(h); i = e + 1;
            }
        }
        var r = Query(Tr(t, 0, t.Count, c), c, star ? null : hints);
        if (t[0].Is("CREATE")) textCols = null;
        if (assign.Count > 0)
        {
            if (r.Rows.Count > 0) for (int k = 0; k < assign.Count; k++) Assign(c, assign[k], r.Rows[^1][k]);
        }
        else if (r != null) c.Out?.Add(Typed(r));
        else if (t[0].Is("INSERT") || t[0].Is("UPDATE") || t[0].Is("DELETE")) c.Out?.Add((long)raw.sqlite3_changes(db));
    }

    // ---- T-SQL expression/statement text -> SQLite text ----
    string Tr(List<Tok> t, int a, int b, Ctx c)
    {
        var o = new StringBuilder(); string lim = null;
        for (int i = a; i < b; i++)
        {
            var x = t[i]; string w = x.Kind == K.Word ? x.Text.ToUpperInvariant() : null;
            bool call = i + 1 < b && t[i + 1].Is("(");
            if (w == "DBO" && i + 1 < b && t[i + 1].Is(".")) { i++; continue; }
            if (x.Kind == K.Str) { o.Append('\'').Append(x.Text.Replace("'", "''")).Append("' "); continue; }
            // SCOPE_IDENTITY becomes last_insert_rowid, which gives 0 rather than NULL when
            // nothing has been inserted and is not limited to the current scope.
            if (call && w is "GETDATE" or "SCOPE_IDENTITY")
            {
                o.Append(w == "GETDATE" ? "strftime('%Y-%m-%d %H:%M:%f','now','localtime') " : "last_insert_rowid() ");
                i = Close(t, i + 1); continue;
            }
            if (call && w == "CAST")
            {
                int e = Close(t, i + 1), s = Find(t, i + 2, e, "AS", true);
                o.Append("CAST(").Append(Tr(t, i + 2, s, c)).Append(" AS ").Append(SqliteType(Join(t, s + 1, e))).Append(") "); i = e; continue;
            }
            if (call && w == "ISNULL") { o.Append("ifnull"); continue; }
            if (w == "TOP") { lim = t[++i].Text; continue; } // only the outer SELECT TOP n
            if (call && i + 3 < b && t[i + 2].Is("MAX") && t[i + 3].Is(")")) { o.Append(x.Text).Append(' '); i += 3; continue; }
            if (w == "INT" && i + 1 < b && t[i + 1].Is("IDENTITY")) { o.Append("INTEGER "); continue; }
            // IDENTITY seed and increment are dropped; SQLite assigns the keys.
            if (w == "IDENTITY" && call) { i = Close(t, i + 1); continue; }
            if (w == "DEFAULT" && i + 2 < b && t[i + 1].Kind == K.Word && t[i + 2].Is("("))
            {
                int e = Close(t, i + 2); o.Append("DEFAULT (").Append(Tr(t, i + 1, e + 1, c)).Append(") "); i = e; continue;
            }
            // Plus becomes concatenation only when an operand is a string literal or a text
            // column. A char-typed variable alone leaves it as numeric addition, unlike SQL
            // Server.
            if (x.Is("+") && IsConcat(t, i, a, b)) { o.Append("|| "); continue; }
            o.Append(x.Text).Append(' ');
        }
        if (lim != null) o.Append("LIMIT ").Append(lim);
        return o.ToString();
    }

    static string SqliteType(string type)
    {
        var l = type.ToLowerInvariant();
        return l.Contains("char") ? "TEXT" : l.StartsWith("bit") ? "INTEGER" : "NUMERIC";
    }

    bool Sep(List<Tok> t, int j) =>
        t[j].Kind == K.Op ? t[j].Text is "," or "=" or "<" or ">" or "<>"
        : t[j].Kind == K.Word && Seps.Contains(t[j].Text) && !(j + 1 < t.Count && t[j + 1].Is("("));

    bool IsConcat(List<Tok> t, int i, int a, int b)
    {
        int l = i, r = i, d = 0;
        for (int j = i - 1; j >= a; j--) { if (t[j].Is(")")) d++; else if (t[j].Is("(")) { if (d == 0) break; d--; } else if (d == 0 && Sep(t, j)) break; l = j; }
        d = 0;
        for (int j = i + 1; j < b; j++) { if (t[j].Is("(")) d++; else if (t[j].Is(")")) { if (d == 0) break; d--; } else if (d == 0 && Sep(t, j)) break; r = j; }
        for (int j = l; j <= r; j++)
        {
            var x = t[j];
            if (x.Is("(")) { j = Close(t, j); continue; }
            if (x.Kind == K.Str) return true;
            if (x.Kind == K.Word && !(j + 1 <= r && (t[j + 1].Is(".") || t[j + 1].Is("("))) && TextCols().Contains(x.Text)) return true;
        }
        return false;
    }

    static bool CharType(string type) => type.Contains("char", StringComparison.OrdinalIgnoreCase);

    HashSet<string> TextCols()
    {
        if (textCols != null) return textCols;
        var all = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        var tables = Query("SELECT name FROM sqlite_master WHERE type = 'table'", new Ctx());
        foreach (var row in tables.Rows)
        {
            var cols = Query("SELECT name, type FROM pragma_table_info('" + ((string)row[0]).Replace("'", "''") + "')", new Ctx());
            foreach (var cr in cols.Rows) { string n = (string)cr[0]; bool txt = CharType((string)cr[1] ?? ""); all[n] = all.GetValueOrDefault(n, true) && txt; }
        }
        return textCols = new HashSet<string>(all.Where(p => p.Value).Select(p => p.Key), StringComparer.OrdinalIgnoreCase);
    }

    // ---- SQLite execution ----
    ResultSet Query(string sql, Ctx c, List<string> hints = null)
    {
        // Equality and ORDER BY on text compare case-sensitively here, as SQLite does by default,
        // even though the login reports a case-insensitive collation; only LIKE is made
        // case-insensitive.
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) throw new Exception(raw.sqlite3_errmsg(db).utf8_to_string());
        try
        {
            for (int p = 1, pc = raw.sqlite3_bind_parameter_count(st); p <= pc; p++)
            {
                string nm = raw.sqlite3_bind_parameter_name(st, p).utf8_to_string();
                if (!c.V.TryGetValue(nm, out var v)) throw new Exception($"Must declare the scalar variable \"{nm}\".");
                switch (v)
                {
                    case null: raw.sqlite3_bind_null(st, p); break;
                    case long l: raw.sqlite3_bind_int64(st, p, l); break;
                    case double d: raw.sqlite3_bind_double(st, p, d); break;
                    case byte[] bl: raw.sqlite3_bind_blob(st, p, bl); break;
                    default: raw.sqlite3_bind_text(st, p, v.ToString()); break;
                }
            }
            int n = raw.sqlite3_column_count(st), rc;
            var rs = n > 0 ? new ResultSet { Names = new string[n], Kinds = new string[n] } : null;
            for (int k = 0; k < n; k++)
            {
                rs.Names[k] = raw.sqlite3_column_name(st, k).utf8_to_string();
                rs.Kinds[k] = raw.sqlite3_column_decltype(st, k).utf8_to_string() ?? (hints != null && k < hints.Count ? hints[k] : null);
            }
            while ((rc = raw.sqlite3_step(st)) == raw.SQLITE_ROW)
            {
                if (rs == null) continue;
                var row = new object[n];
                for (int k = 0; k < n; k++)
                    row[k] = raw.sqlite3_column_type(st, k) switch
                    {
                        raw.SQLITE_INTEGER => raw.sqlite3_column_int64(st, k),
                        raw.SQLITE_FLOAT => raw.sqlite3_column_double(st, k),
                        raw.SQLITE_TEXT => raw.sqlite3_column_text(st, k).utf8_to_string(),
                        raw.SQLITE_BLOB => raw.sqlite3_column_blob(st, k).ToArray(),
                        _ => null
                    };
                rs.Rows.Add(row);
            }
            if (rc != raw.SQLITE_DONE) throw new Exception(raw.sqlite3_errmsg(db).utf8_to_string());
            return rs;
        }
        finally { st?.Dispose(); }
    }

    // result columns: TDS kind from the declared type (or CAST target), else from the values; values to .NET types
    static ResultSet Typed(ResultSet r)
    {
        for (int k = 0; k < r.Names.Length; k++)
        {
            string d = (r.Kinds[k] ?? "").ToLowerInvariant(), kind;
            if (d.Contains("int")) kind = "int";
            else if (d.StartsWith("bit")) kind = "bit";
            else if (d.Contains("dec")) kind = "decimal:" + d.Split(',')[1].Trim(' ', ')');
            else if (d.Contains("date")) kind = "datetime";
            else if (d.Contains("char")) kind = "nvarchar";
            else if (d.Contains("binary")) kind = "varbinary";
            else kind = r.Rows.Select(x => x[k]).FirstOrDefault(v => v != null) is long ? "int" : "nvarchar";
            r.Kinds[k] = kind;
            foreach (var row in r.Rows) if (row[k] != null) row[k] = ToNet(kind, row[k]);
        }
        return r;
    }

    static object ToNet(string kind, object v) => kind switch
    {
        "int" => Convert.ToInt32(v, Inv),
        "bit" => Convert.ToDouble(v) != 0,
        "datetime" => Convert.ToDateTime(v, Inv),
        "nvarchar" => Convert.ToString(v, Inv),
        "varbinary" => v,
        _ => Math.Round(Convert.ToDecimal(v, Inv), int.Parse(kind[8..]))
    };
}
