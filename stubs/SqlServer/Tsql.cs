// Stand-in for SQL Server's T-SQL engine: runs the T-SQL forms of the plug-in and db/orion.sql on SQLite.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;
using SQLitePCL;

enum K { Word, Var, Str, Num, Quoted, Op }

record Tok(K Kind, string Text, int Pos)
{
    public bool Is(string w) => Kind is K.Word or K.Op or K.Var && string.Equals(Text, w, StringComparison.OrdinalIgnoreCase);
}

class ResultSet { public string[] Names, Kinds; public List<object[]> Rows = new(); }

class St { public string Kind, Src; public List<Tok> T; public St Then, Else; public List<St> Body; }

class Ctx
{
    public Dictionary<string, object> V = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, string> Types = new(StringComparer.OrdinalIgnoreCase);
    public List<object> Out; public bool Returned; public int Status;
}

class Tsql : IDisposable
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly HashSet<string> Starts = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "BEGIN", "END", "DECLARE", "SET", "EXEC", "EXECUTE", "RETURN", "CREATE", "DROP", "ALTER", "PRINT", "TRUNCATE", "COMMIT", "ROLLBACK", "WHILE" };
    static readonly HashSet<string> Seps = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "THEN", "ELSE", "WHEN", "END", "CASE", "AS", "ON", "IS", "IN", "LIKE", "BETWEEN", "SET", "VALUES", "ORDER", "GROUP", "BY", "HAVING", "RETURN", "IF", "INTO", "UNION", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "DISTINCT", "TOP", "EXISTS" };
    static readonly HashSet<string> StrFuncs = new(StringComparer.OrdinalIgnoreCase) { "LTRIM", "RTRIM", "UPPER", "LOWER", "LEFT", "RIGHT", "SUBSTRING", "REPLACE", "STR", "CHAR", "NCHAR" };
    readonly SqliteConnection conn; readonly sqlite3 db;
    HashSet<string> textCols;

    public Tsql(string file)
    {
        conn = new SqliteConnection("Data Source=" + file + ";Pooling=False"); conn.Open(); db = conn.Handle;
        // LIKE ignores case as SQL Server's default collation does (SQLite's own ignores it for ASCII only)
        conn.CreateFunction("like", (string p, string v) => p == null || v == null ? (bool?)null : System.Text.RegularExpressions.Regex.IsMatch(v,
            "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace("%", ".*").Replace("_", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline));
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
            if (c == '-' && n == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && n == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 2; continue; }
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
            if (c is '[' or '"') { int e = s.IndexOf(c == '[' ? ']' : '"', i + 1); r.Add(new Tok(K.Quoted, s.Substring(i + 1, e - i - 1), st)); i = e + 1; continue; }
            if (c == '0' && n is 'x' or 'X') { i += 2; while (i < s.Length && Uri.IsHexDigit(s[i])) i++; r.Add(new Tok(K.Num, "x'" + s.Substring(st + 2, i - st - 2) + "'", st)); continue; }
            if (char.IsLetter(c) || c is '_' or '@' or '#')
            {
                i++; while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] is '_' or '@' or '#' or '$')) i++;
                r.Add(new Tok(c == '@' ? K.Var : K.Word, s[st..i], st)); continue;
            }
            if (char.IsDigit(c) || (c == '.' && char.IsDigit(n))) { while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++; r.Add(new Tok(K.Num, s[st..i], st)); continue; }
            string two = s.Substring(i, Math.Min(2, s.Length - i));
            if (two is "<=" or ">=" or "<>" or "!=") { r.Add(new Tok(K.Op, two, st)); i += 2; continue; }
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
        int d = 0, cs = 0; bool sel = t[i - 1].Is("INSERT"), set = t[i - 1].Is("UPDATE");
        for (; i < t.Count; i++)
        {
            var x = t[i];
            if (x.Is("(")) d++;
            else if (x.Is(")")) d--;
            else if (d == 0 && x.Is(";")) return i;
            else if (d == 0 && x.Kind == K.Word)
            {
                if (x.Is("CASE")) cs++;
                else if (cs > 0 && (x.Is("END") || x.Is("ELSE"))) { if (x.Is("END")) cs--; }
                else if (x.Is("UNION") || x.Is("EXCEPT") || x.Is("INTERSECT")) sel = true;
                else if (x.Is("VALUES")) sel = false;
                else if (sel && x.Is("SELECT")) sel = false;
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
            while (i < t.Count && t[i].Is(";")) i++;
            if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = Parse(t, ref i, src); }
            return s;
        }
        if (k.Is("BEGIN"))
        {
            i++;
            if (i < t.Count && (t[i].Is("TRAN") || t[i].Is("TRANSACTION"))) { i++; return new St { Kind = "NOOP" }; }
            var b = new St { Kind = "BLOCK", Body = new() };
            while (true)
            {
                while (i < t.Count && t[i].Is(";")) i++;
                if (i >= t.Count) throw new Exception("Incorrect syntax: missing END.");
                if (t[i].Is("END")) { i++; return b; }
                b.Body.Add(Parse(t, ref i, src));
            }
        }
        if ((k.Is("CREATE") || k.Is("ALTER")) && t.Skip(i + 1).Take(3).Any(x => x.Is("PROC") || x.Is("PROCEDURE")))
        { i = t.Count; return new St { Kind = "PROC", Src = src.Substring(k.Pos) }; }
        if (k.Is("CREATE") && t[i + 1].Is("VIEW")) { var v = new St { Kind = "CREATE", T = t.GetRange(i, t.Count - i) }; i = t.Count; return v; }
        if (k.Kind != K.Word || k.Is("END") || k.Is("ELSE")) throw new Exception($"Incorrect syntax near '{k.Text}'.");
        int e2 = End(t, i + 1);
        var st = new St { Kind = Starts.Contains(k.Text) ? k.Text.ToUpperInvariant() : "EXEC", T = t.GetRange(i, e2 - i) };
        if (k.Is("EXECUTE") || k.Is("EXEC")) st.T.RemoveAt(0);
        i = e2; return st;
    }

    static List<St> ParseAll(List<Tok> t, int i, string src)
    {
        var r = new List<St>();
        while (true) { while (i < t.Count && t[i].Is(";")) i++; if (i >= t.Count) return r; r.Add(Parse(t, ref i, src)); }
    }

    // ---- execution ----
    public void RunBatch(string text, Ctx c)
    {
        foreach (var s in ParseAll(Lex(text), 0, text)) { if (c.Returned) break; Exec(s, c); }
    }

    void Exec(St s, Ctx c)
    {
        var t = s.T;
        switch (s.Kind)
        {
            case "BLOCK": foreach (var x in s.Body) { if (c.Returned) break; Exec(x, c); } break;
            case "IF":
                if (Convert.ToInt64(Scalar("SELECT CASE WHEN " + Tr(t, 0, t.Count, c) + " THEN 1 ELSE 0 END", c)) != 0) Exec(s.Then, c);
                else if (s.Else != null) Exec(s.Else, c);
                break;
            case "DECLARE":
                for (int i = 1; i < t.Count;)
                {
                    string name = t[i++].Text; if (t[i].Is("AS")) i++;
                    int ts = i++; if (i < t.Count && t[i].Is("(")) i = Close(t, i) + 1;
                    c.Types[name] = Join(t, ts, i); c.V[name] = null;
                    if (i < t.Count && t[i].Is("=")) { int e = Find(t, i + 1, t.Count, ","); if (e < 0) e = t.Count; Assign(c, name, Eval(t, i + 1, e, c)); i = e; }
                    if (i < t.Count && t[i].Is(",")) i++;
                }
                break;
            case "SET":
                if (t.Count > 2 && t[1].Kind == K.Var && t[2].Is("=")) Assign(c, t[1].Text, Eval(t, 3, t.Count, c));
                break;
            case "RETURN":
                if (t.Count > 1) c.Status = Convert.ToInt32(Eval(t, 1, t.Count, c), Inv);
                c.Returned = true; break;
            case "EXEC":
                {
                    int i = 0; string name = Name(t, ref i); var args = new List<(string, object)>();
                    while (i < t.Count)
                    {
                        if (t[i].Is(",")) { i++; continue; }
                        string pn = null; if (t[i].Kind == K.Var && i + 1 < t.Count && t[i + 1].Is("=")) { pn = t[i].Text; i += 2; }
                        int e = Find(t, i, t.Count, ","); if (e < 0) e = t.Count;
                        int ve = e; if (t[ve - 1].Is("OUTPUT") || t[ve - 1].Is("OUT")) ve--;
                        args.Add((pn, Eval(t, i, ve, c))); i = e;
                    }
                    CallProc(name, args, c.Out);
                    break;
                }
            case "PROC":
                {
                    var pt = Lex(s.Src); int i = 1; while (!pt[i].Is("PROC") && !pt[i].Is("PROCEDURE")) i++; i++;
                    var p = new Ctx(); p.V["@n"] = Name(pt, ref i); p.V["@s"] = s.Src;
                    Query("INSERT OR REPLACE INTO __procs VALUES (@n, @s)", p);
                    break;
                }
            case "DROP":
                if (t[1].Is("PROC") || t[1].Is("PROCEDURE")) { int i = 2; var p = new Ctx(); p.V["@n"] = Name(t, ref i); Query("DELETE FROM __procs WHERE name = @n", p); }
                else Plain(t, c);
                break;
            case "TRUNCATE": Query("DELETE FROM " + Tr(t, 2, t.Count, c), c); break;
            case "SELECT": case "INSERT": case "UPDATE": case "DELETE": case "CREATE": case "ALTER": Plain(t, c); break;
            case "WHILE": throw new Exception("WHILE is not supported by this stand-in.");
        }
    }

    static string Name(List<Tok> t, ref int i)
    {
        string n = t[i++].Text;
        while (i + 1 < t.Count && t[i].Is(".")) { n = t[i + 1].Text; i += 2; }
        return n;
    }

    public int CallProc(string name, List<(string, object)> args, List<object> outp)
    {
        var q = new Ctx(); q.V["@n"] = name.Split('.').Last().Trim('[', ']');
        var src = Query("SELECT src FROM __procs WHERE name = @n", q)?.Rows.FirstOrDefault()?[0] as string
            ?? throw new Exception($"Could not find stored procedure '{name}'.");
        var t = Lex(src); int i = 1; while (!t[i].Is("PROC") && !t[i].Is("PROCEDURE")) i++; i++;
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
                int ds = ++i; while (!t[i].Is(",") && !t[i].Is("AS") && !t[i].Is("OUTPUT") && !t[i].Is("OUT") && !t[i].Is(")")) i++;
                Assign(c, pn, Eval(t, ds, i, c));
            }
        }
        int pos = 0;
        foreach (var (n, v) in args)
        {
            string pn = n == null ? (pos < ps.Count ? ps[pos] : throw new Exception($"Procedure or function {name} has too many arguments specified."))
                : ps.FirstOrDefault(p => string.Equals(p, n.StartsWith('@') ? n : "@" + n, StringComparison.OrdinalIgnoreCase))
                  ?? throw new Exception($"{(n.StartsWith('@') ? n : "@" + n)} is not a parameter for procedure {name}.");
            Assign(c, pn, v); pos++;
        }
        foreach (var p in ps)
            if (!c.V.ContainsKey(p)) throw new Exception($"Procedure or function '{name}' expects parameter '{p}', which was not supplied.");
        foreach (var s in ParseAll(t, i + 1, src)) { if (c.Returned) break; Exec(s, c); }
        return c.Status;
    }

    public static void Param(Ctx c, string name, object v)
    {
        name = name.StartsWith('@') ? name : "@" + name;
        c.Types[name] = v switch
        {
            string => "nvarchar", bool => "bit", byte or short or int => "int", long => "bigint", float or double => "float", DateTime => "datetime", byte[] => "varbinary",
            decimal m => $"decimal(38,{(decimal.GetBits(m)[3] >> 16) & 0xFF})", _ => "sql_variant"
        };
        c.V[name] = Native(v);
    }

    void Assign(Ctx c, string name, object v)
    {
        if (!c.Types.TryGetValue(name, out var type)) throw new Exception($"Must declare the scalar variable \"{name}\".");
        c.V[name] = Coerce(type, v);
    }

    public static object Native(object v) => v switch
    {
        null or DBNull => null,
        bool b => b ? 1L : 0L,
        byte or short or int or long => Convert.ToInt64(v),
        decimal or float or double => Convert.ToDouble(v),
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
        string or byte[] => v,
        _ => v.ToString()
    };

    static object Coerce(string type, object v)
    {
        v = Native(v); type = type.ToLowerInvariant();
        if (v == null) return null;
        if (type.Contains("int") || type.StartsWith("bit"))
            return v is string s ? (s.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : s.Equals("false", StringComparison.OrdinalIgnoreCase) ? 0L : (long)decimal.Parse(s, Inv))
                : v is double d ? (long)d : v;
        if (type.Contains("dec") || type.Contains("numeric") || type.Contains("money") || type.Contains("float") || type.Contains("real"))
            return v is string s2 ? double.Parse(s2, Inv) : Convert.ToDouble(v);
        if (type.Contains("char") || type.Contains("text")) return v is double d2 ? d2.ToString("R", Inv) : v is byte[] b ? Encoding.UTF8.GetString(b) : Convert.ToString(v, Inv);
        if (type.Contains("date")) return v is string s3 ? DateTime.Parse(s3, Inv).ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) : v;
        return v;
    }

    object Eval(List<Tok> t, int a, int b, Ctx c) => Scalar("SELECT " + Tr(t, a, b, c), c);

    object Scalar(string sql, Ctx c) { var r = Query(sql, c); return r != null && r.Rows.Count > 0 ? r.Rows[0][0] : null; }

    void Plain(List<Tok> t, Ctx c)
    {
        var hints = new List<string>(); var assign = new List<string>(); bool star = false;
        if (t[0].Is("SELECT"))
        {
            int i = 1; if (t[i].Is("DISTINCT")) i++;
            if (t[i].Is("TOP")) i = t[i + 1].Is("(") ? Close(t, i + 1) + 1 : i + 2;
            t = new List<Tok>(t);
            int end = t.Count; foreach (var w in new[] { "FROM", "WHERE", "ORDER", "GROUP", "UNION", "INTO" }) { int f = Find(t, i, t.Count, w); if (f >= 0 && f < end) end = f; }
            while (i < end)
            {
                if (t[i].Kind == K.Var && i + 1 < t.Count && t[i + 1].Is("=")) { assign.Add(t[i].Text); t.RemoveRange(i, 2); end -= 2; }
                int e = Find(t, i, end, ","); if (e < 0) e = end;
                string h = null;
                if (t[i].Is("*") || (e - i >= 3 && t[i + 2].Is("*"))) star = true;
                else if ((t[i].Is("CAST") || t[i].Is("CONVERT")) && t[i + 1].Is("("))
                {
                    int cl = Close(t, i + 1);
                    if (cl == e - 1 || t[cl + 1].Is("AS") || cl == e - 2)
                        h = t[i].Is("CAST") ? Join(t, Find(t, i + 2, cl, "AS", true) + 1, cl) : Join(t, i + 2, Find(t, i + 2, cl, ","));
                }
                else if (t[i].Is("GETDATE")) h = "datetime";
                else if (t[i].Kind == K.Var && (e - i == 1 || e - i == 2 || t[i + 1].Is("AS"))) h = c.Types.GetValueOrDefault(t[i].Text);
                hints.Add(h); i = e + 1;
            }
        }
        var r = Query(Tr(t, 0, t.Count, c), c, star ? null : hints);
        if (t[0].Is("CREATE") || t[0].Is("ALTER") || t[0].Is("DROP")) textCols = null;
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
        var o = new StringBuilder(); var stack = new Stack<string>(); string lim0 = null;
        for (int i = a; i < b; i++)
        {
            var x = t[i]; string w = x.Kind == K.Word ? x.Text.ToUpperInvariant() : null;
            bool call = i + 1 < b && t[i + 1].Is("(");
            if (w == "DBO" && i + 1 < b && t[i + 1].Is(".")) { i++; continue; }
            if (x.Kind == K.Str) { o.Append('\'').Append(x.Text.Replace("'", "''")).Append("' "); continue; }
            if (x.Kind == K.Quoted) { o.Append('"').Append(x.Text).Append("\" "); continue; }
            if (x.Is("@@IDENTITY")) { o.Append("last_insert_rowid() "); continue; }
            if (x.Is("@@ROWCOUNT")) { o.Append("changes() "); continue; }
            if (call && w is "GETDATE" or "SCOPE_IDENTITY")
            {
                o.Append(w == "GETDATE" ? "strftime('%Y-%m-%d %H:%M:%f','now','localtime') " : "last_insert_rowid() ");
                i = Close(t, i + 1); continue;
            }
            if (call && w is "CAST" or "CONVERT")
            {
                int e = Close(t, i + 1), ea, eb; string type;
                if (w == "CAST") { int s = Find(t, i + 2, e, "AS", true); ea = i + 2; eb = s; type = Join(t, s + 1, e); }
                else { int s = Find(t, i + 2, e, ","); type = Join(t, i + 2, s); ea = s + 1; eb = Find(t, ea, e, ","); if (eb < 0) eb = e; }
                o.Append("CAST(").Append(Tr(t, ea, eb, c)).Append(" AS ").Append(SqliteType(type)).Append(") "); i = e; continue;
            }
            if (call && w == "ISNULL") { o.Append("ifnull"); continue; }
            if (call && w == "LEN") { o.Append("length"); continue; }
            if (w == "TOP" && i > a && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT")))
            {
                string n; if (t[i + 1].Is("(")) { int e = Close(t, i + 1); n = Tr(t, i + 2, e, c); i = e; } else n = t[++i].Text;
                if (stack.Count == 0) lim0 = n; else { stack.Pop(); stack.Push(n); }
                continue;
            }
            if (w == "WITH" && call && t[i + 2].Is("NOLOCK")) { i = Close(t, i + 1); continue; }
            if (call && i + 3 < b && t[i + 2].Is("MAX") && t[i + 3].Is(")")) { o.Append(x.Text).Append(' '); i += 3; continue; }
            if (w is "INT" or "BIGINT" && i + 1 < b && t[i + 1].Is("IDENTITY")) { o.Append("INTEGER "); continue; }
            if (w == "IDENTITY" && call) { i = Close(t, i + 1); continue; }
            if (w is "CLUSTERED" or "NONCLUSTERED") continue;
            if (w == "DEFAULT" && i + 2 < b && t[i + 1].Kind == K.Word && t[i + 2].Is("("))
            {
                int e = Close(t, i + 2); o.Append("DEFAULT (").Append(Tr(t, i + 1, e + 1, c)).Append(") "); i = e; continue;
            }
            if (x.Is("(")) { stack.Push(null); o.Append("( "); continue; }
            if (x.Is(")")) { var n = stack.Count > 0 ? stack.Pop() : null; if (n != null) o.Append("LIMIT ").Append(n).Append(' '); o.Append(") "); continue; }
            if (x.Is("+") && IsConcat(t, i, a, b, c)) { o.Append("|| "); continue; }
            o.Append(x.Text).Append(' ');
        }
        if (lim0 != null) o.Append("LIMIT ").Append(lim0);
        return o.ToString();
    }

    static string SqliteType(string type)
    {
        var l = type.ToLowerInvariant();
        return l.Contains("char") || l.Contains("text") || l.Contains("date") || l.Contains("time") ? "TEXT"
            : l.Contains("int") || l.StartsWith("bit") ? "INTEGER"
            : l.Contains("float") || l.Contains("real") ? "REAL"
            : l.Contains("binary") ? "BLOB" : "NUMERIC";
    }

    bool Sep(List<Tok> t, int j) =>
        t[j].Kind == K.Op ? t[j].Text is "," or "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or ";"
        : t[j].Kind == K.Word && Seps.Contains(t[j].Text) && !(j + 1 < t.Count && t[j + 1].Is("("));

    bool IsConcat(List<Tok> t, int i, int a, int b, Ctx c)
    {
        int l = i, r = i, d = 0;
        for (int j = i - 1; j >= a; j--) { if (t[j].Is(")")) d++; else if (t[j].Is("(")) { if (d == 0) break; d--; } else if (d == 0 && Sep(t, j)) break; l = j; }
        d = 0;
        for (int j = i + 1; j < b; j++) { if (t[j].Is("(")) d++; else if (t[j].Is(")")) { if (d == 0) break; d--; } else if (d == 0 && Sep(t, j)) break; r = j; }
        for (int j = l; j <= r; j++)
        {
            var x = t[j];
            if (x.Is("("))
            {
                int e = Close(t, j); string f = j > l && t[j - 1].Kind == K.Word ? t[j - 1].Text.ToUpperInvariant() : "";
                if (StrFuncs.Contains(f) || (f == "CAST" && CharType(t[Find(t, j + 1, e, "AS", true) + 1].Text)) || (f == "CONVERT" && CharType(t[j + 1].Text))
                    || (f is "ISNULL" or "COALESCE" && t.Skip(j).Take(e - j).Any(y => y.Kind == K.Str))) return true;
                j = e; continue;
            }
            if (x.Kind == K.Str) return true;
            if (x.Kind == K.Var && (c.Types.TryGetValue(x.Text, out var ty) ? CharType(ty) : c.V.GetValueOrDefault(x.Text) is string)) return true;
            if (x.Kind is K.Word or K.Quoted && !(j + 1 <= r && (t[j + 1].Is(".") || t[j + 1].Is("("))) && TextCols().Contains(x.Text)) return true;
        }
        return false;
    }

    static bool CharType(string type) => type.Contains("char", StringComparison.OrdinalIgnoreCase) || type.Contains("text", StringComparison.OrdinalIgnoreCase);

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
        if (raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt st) != 0) throw new Exception(raw.sqlite3_errmsg(db).utf8_to_string());
        try
        {
            if (st == null || st.IsInvalid) return null;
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
            var vals = r.Rows.Select(x => x[k]).Where(v => v != null).ToList();
            bool fits = vals.All(v => v is not long l || (l >= int.MinValue && l <= int.MaxValue));
            if (d.Contains("bigint")) kind = "bigint";
            else if (d.Contains("int")) kind = fits ? "int" : "bigint";
            else if (d.StartsWith("bit")) kind = "bit";
            else if (d.Contains("dec") || d.Contains("numeric") || d.Contains("money"))
                kind = "decimal:" + (d.Contains("money") ? "4" : d.Contains(',') ? d.Split(',')[1].Trim(' ', ')') : "0");
            else if (d.Contains("float") || d.Contains("real") || d.Contains("double")) kind = "float";
            else if (d.Contains("date") || d.Contains("time")) kind = "datetime";
            else if (d.Contains("char") || d.Contains("text")) kind = "nvarchar";
            else if (d.Contains("binary") || d.Contains("blob") || d.Contains("image")) kind = "varbinary";
            else kind = vals.FirstOrDefault() switch { long => fits ? "int" : "bigint", double => "float", byte[] => "varbinary", _ => "nvarchar" };
            r.Kinds[k] = kind;
            foreach (var row in r.Rows) if (row[k] != null) row[k] = ToNet(kind, row[k]);
        }
        return r;
    }

    static object ToNet(string kind, object v) => kind switch
    {
        "int" => Convert.ToInt32(v, Inv),
        "bigint" => Convert.ToInt64(v, Inv),
        "bit" => v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToDouble(v) != 0,
        "float" => Convert.ToDouble(v, Inv),
        "datetime" => Convert.ToDateTime(v, Inv),
        "nvarchar" => v is double d ? d.ToString("R", Inv) : v is byte[] b ? Encoding.UTF8.GetString(b) : Convert.ToString(v, Inv),
        "varbinary" => v as byte[] ?? Encoding.UTF8.GetBytes(v.ToString()),
        _ => Math.Round(Convert.ToDecimal(v, Inv), int.Parse(kind[8..]))
    };
}
