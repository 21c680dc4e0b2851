// Stand-in for Microsoft SQL Server (not available here): a TDS 7.4 listener on 127.0.0.1 that runs T-SQL on a SQLite file.
// Usage: SqlServer <port> <sqlite-db-file> [scripts.sql ...]   (the scripts, split on GO lines, run when the file is new)
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Speaks just enough TDS to run T-SQL against a single SQLite file. Each accepted connection gets
/// its own thread and its own Tsql connection, reads whole messages, dispatches on the packet type
/// and writes one reply. Unlike SQL Server, it listens on loopback only and runs requests strictly
/// one after another on a connection.
/// </summary>
static class Program
{
    const int PacketSize = 4096;

    static int Main(string[] args)
    {
        int port = int.Parse(args[0]); string file = args[1];
        if (!File.Exists(file))
        {
            using var db = new Tsql(file);
            foreach (var script in args.Skip(2))
                foreach (var batch in Regex.Split(File.ReadAllText(script), @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    try { if (batch.Trim().Length > 0) db.RunBatch(batch, new Ctx()); }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine($"{script}: {e.Message}\n{batch.Trim()}");
                        db.Dispose(); File.Delete(file); return 1;
                    }
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, database {file}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client, file)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client, string file)
    {
        using var cl = client; var s = client.GetStream();
        using var db = new Tsql(file);
        try
        {
            while (true)
            {
                var (type, p) = Read(s);
                if (p == null) return;
                var w = new Tds();
                switch (type)
                {
                    case 0x12: // PRELOGIN: version, encryption not supported, instance ok, no MARS
                        w.U8(0); w.BE16(21); w.BE16(6); w.U8(1); w.BE16(27); w.BE16(1); w.U8(2); w.BE16(28); w.BE16(1); w.U8(4); w.BE16(29); w.BE16(1); w.U8(0xFF);
                        w.Raw(16, 0, 0x07, 0xD0, 0, 0); w.Raw(2, 0, 0);
                        break;
                    case 0x10: Login(w, p); break;
                    case 0x01: Run(w, db, false, c => db.RunBatch(Encoding.Unicode.GetString(p, Hdr(p), p.Length - Hdr(p)), c)); break;
                    case 0x03: Rpc(w, db, p); break;
                    // An attention packet is acknowledged but cancels nothing, because each
                    // request has already run to completion before the next packet is read.
                    case 0x06: w.Done(0xFD, 0x20, 0); break;
                    default: w.Done(0xFD, 0, 0); break;
                }
                w.Send(s);
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
    }

    static (int, byte[]) Read(Stream s)
    {
        var ms = new MemoryStream(); var h = new byte[8];
        while (true)
        {
            if (!Fill(s, h)) return (0, null);
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!Fill(s, b)) return (0, null);
            ms.Write(b);
            if ((h[1] & 1) != 0) return (h[0], ms.ToArray());
        }
    }

    static bool Fill(Stream s, byte[] b)
    {
        for (int n = 0, r; n < b.Length; n += r) if ((r = s.Read(b, n, b.Length - n)) <= 0) return false;
        return true;
    }

    static int Hdr(byte[] p) => BitConverter.ToInt32(p, 0); // ALL_HEADERS length

    static void Login(Tds w, byte[] p)
    {
        // Only the database name is read from the login packet. User name and password are
        // ignored, so every login succeeds, where SQL Server checks credentials. Every database
        // name maps to the same SQLite file.
        string dbName = Encoding.Unicode.GetString(p, BitConverter.ToUInt16(p, 68), BitConverter.ToUInt16(p, 70) * 2);
        w.Env(1, dbName.Length > 0 ? dbName : "orion", "master");
        w.U8(0xE3); w.U16(8); w.U8(7); w.U8(5); w.Raw(0x09, 0x04, 0xD0, 0x00, 0x34); w.U8(0); // collation SQL_Latin1_General_CP1_CI_AS
        // The packet size is always 4096, whatever the client asked for, where SQL Server honours
        // the client's requested size within its limits.
        w.Env(4, PacketSize.ToString(), PacketSize.ToString());
        w.U8(0xAD); w.U16(1 + 4 + 1 + 40 + 4); w.U8(1); w.Raw(0x74, 0, 0, 4); w.BVar("Microsoft SQL Server"); w.Raw(16, 0, 0x07, 0xD0);
        w.Done(0xFD, 0, 0);
    }

    static void Rpc(Tds w, Tsql db, byte[] p) => Run(w, db, true, c =>
    {
        int i = Hdr(p); string name; int len = BitConverter.ToUInt16(p, i); i += 2;
        if (len == 0xFFFF) { i += 2; name = "sp_executesql"; } // the only procedure id Mono sends
        else { name = Encoding.Unicode.GetString(p, i, len * 2); i += len * 2; }
        i += 2;
        var args = new List<(string, object)>();
        while (i < p.Length && p[i] != 0x80 && p[i] != 0xFF)
        {
            int nl = p[i++]; string pn = nl > 0 ? Encoding.Unicode.GetString(p, i, nl * 2) : null; i += nl * 2 + 1;
            args.Add((pn, Value(p, ref i)));
        }
        if (name != "sp_executesql") { db.CallProc(name, args, c.Out); return; }
        foreach (var (n, v) in args.Skip(2)) c.V[n] = Tsql.Native(v);
        db.RunBatch((string)args[0].Item2, c);
    });

    static void Run(Tds w, Tsql db, bool proc, Action<Ctx> body)
    {
        var c = new Ctx { Out = new List<object>() };
        Exception err = null;
        try { body(c); } catch (Exception e) { err = e; }
        foreach (var r in c.Out)
        {
            if (r is ResultSet rs) { w.Result(rs); w.Done(proc ? 0xFF : 0xFD, 0x11, rs.Rows.Count, 0xC1); }
            else w.Done(proc ? 0xFF : 0xFD, 0x11, (long)r);
        }
        if (err != null)
        {
            var m = new Tds(); m.I32(50000); m.U8(1); m.U8(16); m.U16(err.Message.Length); m.Str(err.Message); m.BVar(""); m.BVar(""); m.I32(1);
            w.U8(0xAA); w.U16((int)m.B.Length); w.Raw(m.B.ToArray());
        }
        // The return status is always 0 and no output parameter values are sent back, whatever the
        // procedure does.
        if (proc) { w.U8(0x79); w.I32(0); }
        w.Done(proc ? 0xFE : 0xFD, err != null ? 2 : 0, 0);
    }

    // one RPC parameter value: TYPE_INFO then the value
    static object Value(byte[] p, ref int i)
    {
        int t = p[i++];
        switch (t)
        {
            case 0x26: case 0x68: case 0x6F: // int, bit, datetime
                {
                    i++; int l = p[i++]; int at = i; i += l;
                    if (l == 0) return null;
                    return t switch
                    {
                        0x26 => BitConverter.ToInt32(p, at),
                        0x68 => p[at] != 0,
                        _ => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(p, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(p, at + 4) / 0.3))
                    };
                }
            case 0x6C: // decimal
                {
                    int scale = p[i + 2]; i += 3; int l = p[i++]; int at = i; i += l;
                    if (l == 0) return null;
                    var v = new BigInteger(p.AsSpan(at + 1, l - 1), isUnsigned: true);
                    return (decimal)v / (decimal)BigInteger.Pow(10, scale) * (p[at] == 0 ? -1 : 1);
                }
            case 0xE7: case 0xA7: case 0xA5: // nvarchar, varchar, varbinary
                {
                    int max = BitConverter.ToUInt16(p, i); i += 2;
                    if (t != 0xA5) i += 5;
                    byte[] b;
                    if (max == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(p, i); i += 8;
                        if (total == ulong.MaxValue) return null;
                        var ms = new MemoryStream();
                        for (int cl; (cl = BitConverter.ToInt32(p, i)) != 0; i += cl) { i += 4; ms.Write(p, i, cl); }
                        i += 4; b = ms.ToArray();
                    }
                    else
                    {
                        int l = BitConverter.ToUInt16(p, i); i += 2;
                        if (l == 0xFFFF) return null;
                        b = p[i..(i + l)]; i += l;
                    }
                    return t == 0xE7 ? Encoding.Unicode.GetString(b) : t == 0xA7 ? Encoding.Latin1.GetString(b) : b;
                }
            default: throw new Exception($"Parameter type 0x{t:X2} is not supported by this stand-in.");
        }
    }
}

class Tds
{
    public MemoryStream B = new();
    public void U8(int v) => B.WriteByte((byte)v);
    public void Raw(params byte[] b) => B.Write(b);
    public void U16(int v) => Raw(BitConverter.GetBytes((ushort)v));
    public void BE16(int v) { U8(v >> 8); U8(v); }
    public void I32(int v) => Raw(BitConverter.GetBytes(v));
    public void U64(ulong v) => Raw(BitConverter.GetBytes(v));
    public void Str(string s) => Raw(Encoding.Unicode.GetBytes(s));
    public void BVar(string s) { U8(s.Length); Str(s); }

    public void Env(int type, string nv, string old)
    {
        U8(0xE3); U16(3 + 2 * (nv.Length + old.Length)); U8(type); BVar(nv); BVar(old);
    }

    public void Done(int token, int status, long count, int cmd = 0)
    {
        U8(token); U16(status); U16(cmd); U64((ulong)count);
    }

    public void Result(ResultSet r)
    {
        U8(0x81); U16(r.Names.Length);
        for (int k = 0; k < r.Names.Length; k++)
        {
            I32(0); U16(1);
            switch (r.Kinds[k])
            {
                case "int": Raw(0x26, 4); break;
                case "bit": Raw(0x68, 1); break;
                case "datetime": Raw(0x6F, 8); break;
                case "nvarchar": U8(0xE7); U16(0xFFFF); Raw(0x09, 0x04, 0xD0, 0x00, 0x34); break;
                case "varbinary": U8(0xA5); U16(0xFFFF); break;
                default: Raw(0x6A, 17, 38, byte.Parse(r.Kinds[k][8..])); break;
            }
            BVar(r.Names[k] ?? "");
        }
        foreach (var row in r.Rows)
        {
            U8(0xD1);
            for (int k = 0; k < row.Length; k++)
            {
                var v = row[k]; string kind = r.Kinds[k];
                if (kind is "nvarchar" or "varbinary")
                {
                    if (v == null) { U64(ulong.MaxValue); continue; }
                    var b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                    U64((ulong)b.Length); if (b.Length > 0) { I32(b.Length); Raw(b); } I32(0);
                    continue;
                }
                if (v == null) { U8(0); continue; }
                switch (v)
                {
                    case int n: U8(4); I32(n); break;
                    case bool n: U8(1); U8(n ? 1 : 0); break;
                    case DateTime d:
                        U8(8); I32((d.Date - new DateTime(1900, 1, 1)).Days); Raw(BitConverter.GetBytes((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3)));
                        break;
                    case decimal m:
                        {
                            var u = new BigInteger(decimal.Round(Math.Abs(m) * (decimal)Math.Pow(10, int.Parse(kind[8..])))).ToByteArray();
                            U8(17); U8(m < 0 ? 0 : 1); var x = new byte[16]; Array.Copy(u, x, Math.Min(16, u.Length)); Raw(x);
                            break;
                        }
                }
            }
        }
    }

    public void Send(Stream s)
    {
        var all = B.ToArray(); int id = 1;
        for (int off = 0; off < all.Length || off == 0; off += 4088)
        {
            int n = Math.Min(4088, all.Length - off); bool last = off + n >= all.Length;
            s.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id++, 0 });
            s.Write(all, off, n);
            if (last) break;
        }
    }
}
