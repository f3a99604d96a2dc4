// Stand-in for Microsoft SQL Server, speaking TDS, storing in SQLite.
// Usage: dotnet stubs/sqlserver/bin/sqlserver.dll <port> <dbfile>
// This file: TCP listener and the TDS 7.x protocol (PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql,
// transaction manager requests, attention) with the tokens SqlClient needs.
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

static class Program
{
    static string dbFile;

    static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("usage: sqlserver <port> <dbfile>   |   sqlserver --rewrite <dbfile> < statements.sql"); return 2; }
        if (args[0] == "--rewrite") return RewriteOnly(args[1]);
        int port = int.Parse(args[0]);
        dbFile = Path.GetFullPath(args[1]);
        if (!File.Exists(dbFile)) CreateDb();
        using (var s = new Session(dbFile)) { s.Exec("PRAGMA journal_mode=WAL"); Schema.Instance.Load(s.Conn); }
        // Accepts connections only on the loopback address. A SQL Server instance can be
        // configured to listen on other interfaces.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.Error.WriteLine($"sqlserver stand-in listening on 127.0.0.1:{port}, data in {dbFile}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    // debugging aid: prints the SQLite form of each statement read from stdin and whether SQLite can prepare it
    static int RewriteOnly(string db)
    {
        using var s = new Session(db);
        Schema.Instance.Load(s.Conn);
        int bad = 0;
        foreach (var st in Rewriter.Split(Console.In.ReadToEnd()))
        {
            string sql = Rewriter.Rewrite(st, Schema.Instance, new HashSet<string>());
            string err = "ok";
            try { s.Exec("EXPLAIN " + sql); } catch (Exception e) { err = e.Message; bad++; }
            Console.WriteLine($"-- {Rewriter.Join(st)}\n   {sql}\n   => {err}");
        }
        return bad == 0 ? 0 : 1;
    }

    static void CreateDb()
    {
        string tmp = dbFile + ".init";
        File.Delete(tmp);
        using (var s = new Session(tmp))
        {
            foreach (var f in new[] { "db/schema.sql", "db/data.sql" })
            {
                if (!File.Exists(f)) { Console.Error.WriteLine($"sqlserver: {f} not found, skipped"); continue; }
                s.Exec("BEGIN");
                foreach (var r in s.Execute(File.ReadAllText(f), null))
                    if (r.Kind == "error") Console.Error.WriteLine($"sqlserver: {f}: {r.Msg}");
                s.Exec("COMMIT");
                Schema.Instance.Load(s.Conn);
            }
        }
        File.Move(tmp, dbFile, true);
    }

    // ---------- connection ----------
    static void Serve(TcpClient client)
    {
        Session sess = null;
        try
        {
            client.NoDelay = true;
            var ns = client.GetStream();
            var c = new Conn { S = ns };
            while (true)
            {
                var msg = c.Read();
                if (msg == null) break;
                var (type, status, data) = msg.Value;
                var w = new W();
                if ((status & 0x18) != 0 && sess != null)
                {
                    // A reset request only rolls back an open transaction here. SQL Server's
                    // connection reset also restores session settings and drops temporary objects.
                    if ((status & 0x08) != 0 && sess.TranCount > 0) sess.Rollback();
                    w.U8(0xE3); w.U16(3); w.U8(18); w.U8(0); w.U8(0);
                }
                switch (type)
                {
                    case 0x12: PreLogin(w, data); break;
                    case 0x10:
                        sess ??= new Session(dbFile);
                        Login(w, data, c); break;
                    case 0x01: Batch(w, data, sess); break;
                    case 0x03: Rpc(w, data, sess); break;
                    case 0x0E: TranMgr(w, data, sess); break;
                    // An attention is only acknowledged. Requests run to completion on this thread
                    // before the next packet is read, whereas SQL Server cancels a request that is
                    // still running.
                    case 0x06: Done(w, 0xFD, 0x20, 0, 0); break;
                    default: throw new IOException("unsupported packet type " + type);
                }
                c.Write(w.ToArray());
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (Exception e) { Console.Error.WriteLine("sqlserver: connection error: " + e); }
        finally { sess?.Dispose(); client.Close(); }
    }

    class Conn
    {
        public Stream S; public int PacketSize = 4096;
        byte[] hdr = new byte[8];
        bool ReadExact(byte[] b, int off, int n)
        {
            while (n > 0) { int k = S.Read(b, off, n); if (k <= 0) return false; off += k; n -= k; }
            return true;
        }
        public (byte, byte, byte[])? Read()
        {
            var ms = new MemoryStream(); byte type = 0, status = 0, first = 0;
            while (true)
            {
                if (!ReadExact(hdr, 0, 8)) return null;
                type = hdr[0]; status = hdr[1];
                if (ms.Length == 0) first = status;
                int len = (hdr[2] << 8) | hdr[3];
                var body = new byte[len - 8];
                if (!ReadExact(body, 0, body.Length)) return null;
                ms.Write(body);
                if ((status & 1) != 0) break;
            }
            return (type, first, ms.ToArray());
        }
        public void Write(byte[] data)
        {
            int max = PacketSize - 8, off = 0; byte id = 1;
            var buf = new MemoryStream();
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                buf.WriteByte(0x04); buf.WriteByte((byte)(last ? 1 : 0));
                buf.WriteByte((byte)((n + 8) >> 8)); buf.WriteByte((byte)(n + 8));
                buf.WriteByte(0); buf.WriteByte(0x33); buf.WriteByte(id++); buf.WriteByte(0);
                buf.Write(data, off, n);
                off += n;
            } while (off < data.Length);
            S.Write(buf.GetBuffer(), 0, (int)buf.Length);
            S.Flush();
        }
    }

    // ---------- token writer ----------
    class W
    {
        MemoryStream m = new();
        public byte[] ToArray() => m.ToArray();
        public void U8(int v) => m.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)((v >> 16) & 0xFFFF)); }
        public void U64(ulong v) { U32((long)(v & 0xFFFFFFFF)); U32((long)(v >> 32)); }
        public void Bytes(byte[] b) => m.Write(b);
        public void BVar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public long Pos => m.Length;
        public void Patch16(long at, int v) { var p = m.Position; m.Position = at; U16(v); m.Position = p; }
    }
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static void Done(W w, int token, int status, int curCmd, long count)
    {
        w.U8(token); w.U16(status); w.U16(curCmd); w.U64((ulong)count);
    }

    static void EnvChange(W w, int type, string nv, string ov)
    {
        w.U8(0xE3); long at = w.Pos; w.U16(0);
        w.U8(type); w.BVar(nv); w.BVar(ov);
        w.Patch16(at, (int)(w.Pos - at - 2));
    }

    static void TranEnv(W w, int type, long id)
    {
        w.U8(0xE3); w.U16(type == 8 ? 11 : 11); w.U8(type);
        if (type == 8) { w.U8(8); w.U64((ulong)id); w.U8(0); }
        else { w.U8(0); w.U8(8); w.U64((ulong)id); }
    }

    static void Error(W w, int num, string msg)
    {
        w.U8(0xAA); long at = w.Pos; w.U16(0);
        w.U32(num); w.U8(1); w.U8(16); w.UsVar(msg); w.BVar("SQLSTUB"); w.BVar(""); w.U32(1);
        w.Patch16(at, (int)(w.Pos - at - 2));
    }

    // ---------- PRELOGIN / LOGIN7 ----------
    static void PreLogin(W w, byte[] d)
    {
        // The encryption option tells the client that encryption is not supported, and the
        // client's own PRELOGIN body is never read. SQL Server can negotiate TLS, and a client
        // that requires encryption cannot connect here.
        var opts = new List<(int tok, byte[] val)> {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 })
        };
        int off = opts.Count * 5 + 1;
        foreach (var o in opts) { w.U8(o.tok); w.U8(off >> 8); w.U8(off); w.U8(o.val.Length >> 8); w.U8(o.val.Length); off += o.val.Length; }
        w.U8(0xFF);
        foreach (var o in opts) w.Bytes(o.val);
    }

    /// <summary>
    /// No credentials are checked, so every login is accepted, where SQL Server rejects a bad one
    /// with error 18456. The database named in LOGIN7 only appears in the ENVCHANGE, because all
    /// sessions use the one SQLite file.
    /// </summary>
    static void Login(W w, byte[] d, Conn c)
    {
        uint ver = BitConverter.ToUInt32(d, 4);
        int psize = BitConverter.ToInt32(d, 8);
        if (psize >= 512 && psize <= 32767) c.PacketSize = psize;
        int ib = BitConverter.ToUInt16(d, 68), cch = BitConverter.ToUInt16(d, 70);
        string db = cch > 0 ? Encoding.Unicode.GetString(d, ib, cch * 2) : "master";
        if (ver > 0x74000004 || ver < 0x72000000) ver = 0x74000004;
        // LOGINACK
        w.U8(0xAD); long at = w.Pos; w.U16(0);
        w.U8(1); w.U8((int)(ver >> 24)); w.U8((int)(ver >> 16)); w.U8((int)(ver >> 8)); w.U8((int)ver);
        w.BVar("Microsoft SQL Server"); w.U8(15); w.U8(0); w.U8(0x07); w.U8(0xD0);
        w.Patch16(at, (int)(w.Pos - at - 2));
        EnvChange(w, 1, db, "master");
        w.U8(0xE3); w.U16(8); w.U8(7); w.U8(5); w.Bytes(Collation); w.U8(0);
        EnvChange(w, 4, c.PacketSize.ToString(), "4096");
        Done(w, 0xFD, 0, 0, 0);
    }

    // ---------- requests ----------
    static int SkipHeaders(byte[] d)
    {
        if (d.Length >= 4) { int tl = BitConverter.ToInt32(d, 0); if (tl >= 4 && tl <= d.Length && (tl == 4 || BitConverter.ToInt32(d, 4) <= tl)) return tl; }
        return 0;
    }

    static void Batch(W w, byte[] d, Session s)
    {
        int p = SkipHeaders(d);
        string sql = Encoding.Unicode.GetString(d, p, d.Length - p);
        var res = s.Execute(sql, null);
        WriteResults(w, res, false);
    }

    static void WriteResults(W w, List<Result> res, bool inProc)
    {
        int doneTok = inProc ? 0xFF : 0xFD;
        if (res.Count == 0 && !inProc) { Done(w, 0xFD, 0, 0, 0); return; }
        for (int i = 0; i < res.Count; i++)
        {
            var r = res[i];
            bool last = i == res.Count - 1 && !inProc;
            int more = last ? 0 : 1;
            switch (r.Kind)
            {
                case "error":
                    Error(w, r.ErrNum, r.Msg);
                    if (!inProc) Done(w, 0xFD, 0x02, 0, 0);
                    break;
                case "rows":
                    WriteRows(w, r);
                    Done(w, doneTok, more | 0x10, 0xC1, r.Count);
                    break;
                case "count":
                    Done(w, doneTok, more | 0x10, r.CurCmd, r.Count);
                    break;
                case "tran":
                    TranEnv(w, r.EnvType, r.TranId);
                    Done(w, doneTok, more, 0, 0);
                    break;
                default:
                    Done(w, doneTok, more, 0, 0);
                    break;
            }
        }
    }

    static void WriteRows(W w, Result r)
    {
        w.U8(0x81); w.U16(r.Cols.Count);
        foreach (var c in r.Cols)
        {
            w.U32(0); w.U16(0x0001 | 0x0008);
            switch (c.Type)
            {
                case CT.Int4: w.U8(0x26); w.U8(4); break;
                case CT.Int8: w.U8(0x26); w.U8(8); break;
                case CT.Bit: w.U8(0x68); w.U8(1); break;
                case CT.Float: w.U8(0x6D); w.U8(8); break;
                case CT.Decimal: w.U8(0x6A); w.U8(DecLen(c.Prec)); w.U8(c.Prec); w.U8(c.Scale); break;
                case CT.DateTime: w.U8(0x6F); w.U8(8); break;
                case CT.VarBinary: w.U8(0xA5); w.U16(c.Max ? 0xFFFF : 8000); break;
                // Text and binary columns are always described as 8000 bytes or max, not with the
                // declared length that SQL Server reports.
                default: w.U8(0xE7); w.U16(c.Max ? 0xFFFF : 8000); w.Bytes(Collation); break;
            }
            w.BVar(c.Name);
        }
        foreach (var row in r.Rows)
        {
            w.U8(0xD1);
            for (int i = 0; i < r.Cols.Count; i++)
            {
                var c = r.Cols[i]; var v = row[i];
                switch (c.Type)
                {
                    case CT.Int4: if (v == null) w.U8(0); else { w.U8(4); w.U32((int)(long)v); } break;
                    case CT.Int8: if (v == null) w.U8(0); else { w.U8(8); w.U64((ulong)(long)v); } break;
                    case CT.Bit: if (v == null) w.U8(0); else { w.U8(1); w.U8((long)v != 0 ? 1 : 0); } break;
                    case CT.Float: if (v == null) w.U8(0); else { w.U8(8); w.U64((ulong)BitConverter.DoubleToInt64Bits((double)v)); } break;
                    case CT.Decimal:
                        if (v == null) { w.U8(0); break; }
                        {
                            var dm = (decimal)v; int len = DecLen(c.Prec);
                            var mag = BigInteger.Abs(Functions.Scaled(dm, c.Scale)).ToByteArray();
                            w.U8(len); w.U8(dm < 0 ? 0 : 1);
                            for (int k = 0; k < len - 1; k++) w.U8(k < mag.Length ? mag[k] : 0);
                        }
                        break;
                    case CT.DateTime:
                        if (v == null) { w.U8(0); break; }
                        {
                            var dt = (DateTime)v;
                            int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                            long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                            if (ticks >= 300L * 86400) { days++; ticks = 0; }
                            w.U8(8); w.U32(days); w.U32(ticks);
                        }
                        break;
                    case CT.VarBinary:
                        WriteVar(w, v == null ? null : (byte[])v, c.Max); break;
                    default:
                        WriteVar(w, v == null ? null : Encoding.Unicode.GetBytes((string)v), c.Max); break;
                }
            }
        }
    }

    static void WriteVar(W w, byte[] b, bool max)
    {
        if (!max) { if (b == null) w.U16(0xFFFF); else { w.U16(b.Length); w.Bytes(b); } return; }
        if (b == null) { w.U64(ulong.MaxValue); return; }
        w.U64((ulong)b.Length);
        if (b.Length > 0) { w.U32(b.Length); w.Bytes(b); }
        w.U32(0);
    }

    static int DecLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;

    // ---------- RPC ----------
    class Rd
    {
        public byte[] D; public int P;
        public byte U8() => D[P++];
        public int U16() { int v = BitConverter.ToUInt16(D, P); P += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(D, P); P += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(D, P); P += 8; return v; }
        public byte[] Take(int n) { var b = new byte[n]; Array.Copy(D, P, b, 0, n); P += n; return b; }
        public string Ucs(int chars) => Encoding.Unicode.GetString(Take(chars * 2));
        public byte[] Plp()
        {
            ulong total = (ulong)I64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true) { int n = I32(); if (n == 0) break; ms.Write(D, P, n); P += n; }
            return ms.ToArray();
        }
    }

    static readonly DateTime Epoch1900 = new(1900, 1, 1), Epoch1 = new(1, 1, 1);

    static (object val, bool isStr) ReadValue(Rd r)
    {
        byte t = r.U8();
        switch (t)
        {
            case 0x1F: return (null, false);
            case 0x30: return ((long)r.U8(), false);
            case 0x32: return (r.U8() != 0, false);
            case 0x34: return ((long)(short)r.U16(), false);
            case 0x38: return ((long)r.I32(), false);
            case 0x7F: return (r.I64(), false);
            case 0x3B: return ((double)BitConverter.ToSingle(r.Take(4)), false);
            case 0x3E: return (BitConverter.Int64BitsToDouble(r.I64()), false);
            case 0x3C: return (Money8(r), false);
            case 0x7A: return (r.I32() / 10000m, false);
            case 0x3D: return (DateTime8(r), false);
            case 0x3A: { int days = r.U16(), mins = r.U16(); return (Epoch1900.AddDays(days).AddMinutes(mins), false); }
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    r.U8(); int len = r.U8();
                    if (len == 0) return (null, false);
                    switch (t)
                    {
                        case 0x26: return (len switch { 1 => (long)r.U8(), 2 => (long)(short)r.U16(), 4 => (long)r.I32(), _ => r.I64() }, false);
                        case 0x68: return (r.U8() != 0, false);
                        case 0x6D: return (len == 4 ? BitConverter.ToSingle(r.Take(4)) : BitConverter.Int64BitsToDouble(r.I64()), false);
                        case 0x6E: return (len == 4 ? r.I32() / 10000m : Money8(r), false);
                        case 0x6F: if (len == 4) { int days = r.U16(), mins = r.U16(); return (Epoch1900.AddDays(days).AddMinutes(mins), false); } return (DateTime8(r), false);
                        default: return (new Guid(r.Take(16)).ToString(), true);
                    }
                }
            case 0x6A: case 0x6C:
                {
                    r.U8(); r.U8(); int scale = r.U8(); int len = r.U8();
                    if (len == 0) return (null, false);
                    int sign = r.U8(); var mag = new BigInteger(r.Take(len - 1), isUnsigned: true);
                    decimal v = (decimal)mag; for (int i = 0; i < scale; i++) v /= 10m;
                    return (sign == 0 ? -v : v, false);
                }
            case 0x28: { int len = r.U8(); if (len == 0) return (null, false); return (Epoch1.AddDays(Day3(r)), false); }
            case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = r.U8(); int len = r.U8();
                    if (len == 0) return (null, false);
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    var tb = r.Take(tl); long units = 0; for (int i = tl - 1; i >= 0; i--) units = units * 256 + tb[i];
                    long ticks = units; for (int i = scale; i < 7; i++) ticks *= 10;
                    if (t == 0x29) return (TimeSpan.FromTicks(ticks), false);
                    var dt = Epoch1.AddDays(Day3(r)).AddTicks(ticks);
                    if (t == 0x2B) dt = dt.AddMinutes((short)r.U16());
                    return (dt, false);
                }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = r.U16(); r.Take(5);
                    byte[] b;
                    if (max == 0xFFFF) b = r.Plp(); else { int len = r.U16(); b = len == 0xFFFF ? null : r.Take(len); }
                    if (b == null) return (null, true);
                    return (t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b), true);
                }
            case 0xA5: case 0xAD:
                {
                    int max = r.U16();
                    if (max == 0xFFFF) return (r.Plp(), false);
                    int len = r.U16(); return (len == 0xFFFF ? null : r.Take(len), false);
                }
            case 0x23: case 0x63: case 0x22:
                {
                    r.I32(); if (t != 0x22) r.Take(5);
                    int len = r.I32(); if (len == -1) return (null, t != 0x22);
                    var b = r.Take(len);
                    if (t == 0x22) return (b, false);
                    return (t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b), true);
                }
            case 0xF1:
                {
                    if (r.U8() == 1) { r.Ucs(r.U8()); r.Ucs(r.U8()); r.Ucs(r.U16()); }
                    var b = r.Plp(); return (b == null ? null : Encoding.Unicode.GetString(b), true);
                }
            // SQL Server accepts table-valued, sql_variant and CLR user-defined parameters. Here
            // they end in error 50000 through the catch in Rpc.
            default: throw new NotSupportedException($"parameter type 0x{t:X2} is not supported by this stand-in");
        }
    }
    static decimal Money8(Rd r) { long hi = (uint)r.I32(); long lo = (uint)r.I32(); return (long)((ulong)hi << 32 | (ulong)lo) / 10000m; }
    static DateTime DateTime8(Rd r) { int days = r.I32(); uint t = (uint)r.I32(); return Epoch1900.AddDays(days).AddTicks((long)Math.Round(t * (TimeSpan.TicksPerSecond / 300.0))); }
    static int Day3(Rd r) { var b = r.Take(3); return b[0] | b[1] << 8 | b[2] << 16; }

    static void Rpc(W w, byte[] d, Session s)
    {
        var r = new Rd { D = d, P = SkipHeaders(d) };
        while (r.P < d.Length)
        {
            int nl = r.U16(); string name; int id = 0;
            if (nl == 0xFFFF) { id = r.U16(); name = "#" + id; } else name = r.Ucs(nl);
            r.U16();
            var pars = new List<Param>();
            string err = null;
            try
            {
                while (r.P < d.Length && d[r.P] != 0xFF && d[r.P] != 0x80 && d[r.P] != 0xFE)
                {
                    // The status byte after each name, which marks output parameters, is skipped,
                    // and no RETURNVALUE tokens are sent. Output parameters therefore never get a
                    // value back, as they do from SQL Server.
                    string pn = r.Ucs(r.U8()).ToLowerInvariant(); r.U8();
                    var (v, isStr) = ReadValue(r);
                    pars.Add(new Param { Name = pn, Value = v, IsStr = isStr });
                }
            }
            catch (Exception e) { err = e.Message; r.P = d.Length; }
            if (r.P < d.Length) r.P++;
            List<Result> res;
            // Only sp_executesql runs. Any other procedure, including prepared-statement calls
            // such as sp_prepare, gets error 2812, where SQL Server runs stored and system
            // procedures.
            if (err != null) res = new List<Result> { new Result { Kind = "error", ErrNum = 50000, Msg = err } };
            else if (id == 10 || name.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = pars.Count > 0 ? pars[0].Value as string ?? "" : "";
                var ps = pars.Count > 2 ? pars.GetRange(2, pars.Count - 2) : new List<Param>();
                // unnamed parameters get their names from the declaration list
                if (pars.Count > 1 && pars[1].Value is string decl && ps.Any(p => p.Name == ""))
                {
                    var names = System.Text.RegularExpressions.Regex.Matches(decl, @"@\w+").Select(m => m.Value.ToLowerInvariant()).ToList();
                    for (int i = 0; i < ps.Count && i < names.Count; i++) if (ps[i].Name == "") ps[i].Name = names[i];
                }
                res = s.Execute(stmt, ps);
            }
            else res = new List<Result> { new Result { Kind = "error", ErrNum = 2812, Msg = $"Could not find stored procedure '{name}'." } };
            bool failed = res.Any(x => x.Kind == "error");
            WriteResults(w, res, true);
            w.U8(0x79); w.U32(failed ? -6 : 0);
            Done(w, 0xFE, (failed ? 0x02 : 0) | (r.P < d.Length ? 1 : 0), 0, 0);
        }
    }

    // ---------- transaction manager ----------
    static void TranMgr(W w, byte[] d, Session s)
    {
        var r = new Rd { D = d, P = SkipHeaders(d) };
        // The isolation level and transaction name in a begin request are ignored, and savepoint
        // requests are only acknowledged. SQL Server applies the isolation level and sets the
        // savepoint.
        int req = r.U16();
        Result res = req switch
        {
            5 => s.Begin(),
            7 => s.TranCount > 0 ? CommitAll(s) : new Result { Kind = "done" },
            8 => s.TranCount > 0 ? s.Rollback() : new Result { Kind = "done" },
            _ => new Result { Kind = "done" }
        };
        WriteResults(w, new List<Result> { res }, false);
    }
    static Result CommitAll(Session s) { s.TranCount = 1; return s.Commit(); }
}
