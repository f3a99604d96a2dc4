// Stand-in for Microsoft SQL Server, speaking TDS, storing in SQLite.
// This file: one Session per client connection; runs rewritten statements on SQLite and
// turns SQLite results into typed result sets (column types from declared column types).
using System.Data;
using System.Globalization;
using System.Numerics;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

enum CT { Int4, Int8, Bit, Float, Decimal, DateTime, NVarChar, VarBinary }

class Col { public string Name; public CT Type; public byte Prec = 18, Scale; public bool Max; }

class Result
{
    public string Kind;           // rows | count | done | error | tran
    public List<Col> Cols; public List<object[]> Rows;
    public long Count; public byte CurCmd;
    public int ErrNum; public string Msg;
    public byte EnvType; public long TranId; // tran: 8 begin, 9 commit, 10 rollback
}

class Param { public string Name; public object Value; public bool IsStr; }

class Schema : Rewriter.ISchema
{
    public static readonly Schema Instance = new();
    Dictionary<string, Dictionary<string, string>> tables = new(StringComparer.OrdinalIgnoreCase);

    public void Load(SqliteConnection c)
    {
        var t = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        var names = new List<string>();
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "select name from sqlite_master where type in ('table','view')";
            using var r = cmd.ExecuteReader();
            while (r.Read()) names.Add(r.GetString(0));
        }
        foreach (var n in names)
        {
            var cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "select name, type from pragma_table_info($t)";
            cmd.Parameters.AddWithValue("$t", n);
            using var r = cmd.ExecuteReader();
            while (r.Read()) cols[r.GetString(0)] = r.IsDBNull(1) ? "" : r.GetString(1);
            t[n] = cols;
        }
        lock (this) tables = t;
    }

    public string Type(string table, string col)
    {
        var t = tables;
        return table != null && t.TryGetValue(table, out var cols) && cols.TryGetValue(col, out var ty) ? ty : null;
    }

    public string ColumnType(string col, IEnumerable<string> inTables)
    {
        var t = tables;
        foreach (var tn in inTables)
            if (t.TryGetValue(tn, out var cols) && cols.TryGetValue(col, out var ty)) return ty;
        string found = null;
        foreach (var cols in t.Values)
            if (cols.TryGetValue(col, out var ty))
            {
                if (found == null) found = ty;
                else if (IsText(found) != IsText(ty)) return null;
            }
        return found;
    }
    static bool IsText(string ty) { ty = ty.ToLowerInvariant(); return ty.Contains("char") || ty.Contains("text"); }
}

class Session : IDisposable
{
    static readonly bool Log = Environment.GetEnvironmentVariable("STUB_SQL_LOG") != null;
    static long tranIds = 1;
    public readonly SqliteConnection Conn;
    public int TranCount;
    long tranId;

    public Session(string dbFile)
    {
        Conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = dbFile, Pooling = false, DefaultTimeout = 30 }.ToString());
        Conn.Open();
        Exec("PRAGMA busy_timeout=15000");
        Functions.Register(Conn);
    }

    public void Dispose() { try { Conn.Dispose(); } catch { } }

    public void Exec(string sql)
    {
        using var c = Conn.CreateCommand();
        c.CommandText = sql;
        c.ExecuteNonQuery();
    }

    // ---- transactions ----
    public Result Begin()
    {
        if (TranCount++ == 0) { Exec("BEGIN IMMEDIATE"); tranId = Interlocked.Increment(ref tranIds); }
        return new Result { Kind = "tran", EnvType = 8, TranId = tranId };
    }
    public Result Commit()
    {
        if (TranCount == 0) return Error(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--TranCount == 0) { Exec("COMMIT"); return new Result { Kind = "tran", EnvType = 9, TranId = tranId }; }
        return new Result { Kind = "done" };
    }
    public Result Rollback()
    {
        if (TranCount == 0) return Error(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        TranCount = 0;
        try { Exec("ROLLBACK"); } catch { }
        return new Result { Kind = "tran", EnvType = 10, TranId = tranId };
    }
    public long CurrentTranId => TranCount > 0 ? tranId : 0;

    static Result Error(int num, string msg) => new Result { Kind = "error", ErrNum = num, Msg = msg };

    // ---- batches ----
    public List<Result> Execute(string batch, List<Param> pars)
    {
        var res = new List<Result>();
        List<List<Tok>> stmts;
        try { stmts = Rewriter.Split(batch); }
        catch (Exception e) { res.Add(Error(102, "Incorrect syntax: " + e.Message)); return res; }
        var strPars = new HashSet<string>();
        if (pars != null) foreach (var p in pars) if (p.IsStr) strPars.Add(p.Name);
        foreach (var st in stmts)
        {
            Result r;
            try { r = Statement(st, pars, strPars); }
            catch (SqliteException e) { r = MapError(e.Message); }
            catch (Exception e) { r = Error(50000, e.Message); }
            res.Add(r);
            // Stops at the first failing statement. SQL Server carries on with the rest of the
            // batch after statement-level errors, such as a key violation, unless XACT_ABORT is
            // on.
            if (r.Kind == "error") break;
        }
        return res;
    }

    static Result MapError(string m)
    {
        m = Regex.Replace(m, @"^SQLite Error \d+: ", "");
        m = m.Trim('\'', ' ', '.');
        Match x;
        if ((x = Regex.Match(m, @"no such table: (?:main\.)?(\S+)")).Success) return Error(208, $"Invalid object name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, @"no such column: (\S+)")).Success) return Error(207, $"Invalid column name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, @"UNIQUE constraint failed: (\S+)")).Success) return Error(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key ({x.Groups[1].Value}).");
        if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\S+)")).Success) return Error(515, $"Cannot insert the value NULL into column '{x.Groups[1].Value}'.");
        if (m.Contains("syntax error")) return Error(102, "Incorrect syntax: " + m);
        if (m.Contains("already exists")) return Error(2714, "There is already an object: " + m);
        return Error(50000, m);
    }

    Result Statement(List<Tok> st, List<Param> pars, HashSet<string> strPars)
    {
        string first = st[0].T.ToLowerInvariant();
        string second = st.Count > 1 ? st[1].T.ToLowerInvariant() : "";
        // SET, USE, PRINT and DECLARE are accepted here and do nothing, and so is a bare EXEC. SQL
        // Server applies the option, switches database, sends the message or declares the
        // variable.
        if (first == "set" || first == "use" || first == "print" || first == "declare" || (first == "exec" && st.Count == 1))
            return new Result { Kind = "done" };
        if (first == "begin" && (st.Count == 1 || second == "tran" || second == "transaction")) return Begin();
        if (first == "commit") return Commit();
        if (first == "rollback") return Rollback();
        // SAVE TRANSACTION sets no savepoint here. Any ROLLBACK, with or without a savepoint name,
        // undoes the whole transaction and zeroes the count. SQL Server can roll back to a
        // savepoint and leave @@TRANCOUNT as it was.
        if (first == "save") return new Result { Kind = "done" };
        // TRUNCATE TABLE is turned into a DELETE below, which leaves an AUTOINCREMENT counter as
        // it is. SQL Server's TRUNCATE also resets the identity seed.
        string sql;
        if (first == "if")
        {
            // IF [NOT] EXISTS (select ...) statement: check on SQLite, then run the statement or nothing
            int e = second == "not" ? 2 : 1, c = e + 1, depth = 0;
            if (st.Count > c && st[e].Is("exists") && st[c].T == "(")
            {
                for (; c < st.Count; c++) { if (st[c].T == "(") depth++; else if (st[c].T == ")" && --depth == 0) break; }
                if (c + 1 >= st.Count) return Error(102, "Incorrect syntax near IF");
                using (var chk = Conn.CreateCommand())
                {
                    chk.CommandText = "SELECT " + (e == 2 ? "NOT " : "") + "EXISTS (" + Rewriter.Rewrite(st.GetRange(e + 2, c - e - 2), Schema.Instance, strPars) + ")";
                    if (Log) Console.Error.WriteLine("[sql] " + chk.CommandText);
                    if (System.Convert.ToInt64(chk.ExecuteScalar()) == 0) return new Result { Kind = "done" };
                }
                return Statement(st.GetRange(c + 1, st.Count - c - 1), pars, strPars);
            }
            // The DROP form ignores the IF condition and becomes DROP ... IF EXISTS on the
            // statement's last token. SQL Server evaluates any condition and also allows ELSE,
            // which is not handled here.
            int d = st.FindIndex(x => x.Is("drop"));
            if (d < 0 || d + 2 >= st.Count) return Error(50000, "IF statements are not supported by this stand-in");
            sql = "DROP " + st[d + 1].T + " IF EXISTS " + st[st.Count - 1].T;
        }
        else if (first == "truncate" && second == "table")
            sql = "DELETE FROM " + Rewriter.Join(st.GetRange(2, st.Count - 2));
        else sql = Rewriter.Rewrite(st, Schema.Instance, strPars);
        if (Log) Console.Error.WriteLine("[sql] " + sql);

        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        if (pars != null)
            foreach (var p in pars)
                if (sql.Contains(p.Name, StringComparison.OrdinalIgnoreCase))
                    cmd.Parameters.AddWithValue(p.Name, Bindable(p.Value));
        Result r;
        using (var rd = cmd.ExecuteReader())
        {
            if (rd.FieldCount > 0) r = ReadRows(rd);
            else
            {
                int n = rd.RecordsAffected;
                byte cc = first switch { "insert" => 0xC3, "update" => 0xC5, "delete" => 0xC4, _ => 0 };
                r = n >= 0 && cc != 0 ? new Result { Kind = "count", Count = n, CurCmd = cc } : new Result { Kind = "done" };
            }
        }
        if (first == "create" || first == "alter" || first == "drop" || first == "if") Schema.Instance.Load(Conn);
        return r;
    }

    /// <summary>
    /// Decimals are bound as double, booleans as 0 or 1, and dates and GUIDs as text. A decimal
    /// with more digits than a double can hold loses them here, while SQL Server keeps decimal
    /// values exact.
    /// </summary>
    static object Bindable(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => Functions.Fmt(d),
        decimal m => (double)m,
        bool b => b ? 1L : 0L,
        Guid g => g.ToString(),
        TimeSpan t => t.ToString(@"hh\:mm\:ss"),
        _ => v
    };

    static readonly Regex Ident = new(@"^[\p{L}_#@][\p{L}\p{N}_#@$]*$");

    Result ReadRows(SqliteDataReader rd)
    {
        int n = rd.FieldCount;
        var cols = new List<Col>(); var decl = new string[n];
        DataTable sch = null;
        try { sch = rd.GetSchemaTable(); } catch { }
        for (int i = 0; i < n; i++)
        {
            string name = rd.GetName(i);
            if (sch != null && i < sch.Rows.Count)
            {
                var row = sch.Rows[i];
                string bt = row["BaseTableName"] as string, bc = row["BaseColumnName"] as string;
                if (!string.IsNullOrEmpty(bc)) decl[i] = Schema.Instance.Type(bt, bc) ?? "";
            }
            name = Regex.Replace(name, @":\d+$", ""); // SQLite numbers a repeated name inside a parenthesized join ("id:2"); SQL Server keeps the column name
            if (!Ident.IsMatch(name)) name = "";
            cols.Add(new Col { Name = name });
        }
        var rows = new List<object[]>();
        while (rd.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
            rows.Add(row);
        }
        for (int i = 0; i < n; i++) Type(cols[i], decl[i], rows, i);
        return new Result { Kind = "rows", Cols = cols, Rows = rows, Count = rows.Count, CurCmd = 0xC1 };
    }

    /// <summary>
    /// A column's type comes from the declared type of its source column, or from its values when
    /// there is none. SQL Server reports the type of each result expression instead. Date,
    /// datetime2 and smalldatetime are all reported as datetime and money as decimal(19,4), and
    /// decimal precision widens to fit the values.
    /// </summary>
    static void Type(Col c, string decl, List<object[]> rows, int i)
    {
        string d = (decl ?? "").ToLowerInvariant();
        var m = Regex.Match(d, @"\((\d+)\s*(?:,\s*(\d+))?\)");
        if (decl == null || d == "")
        {
            bool any = false, str = false, dbl = false, big = false, blob = false;
            foreach (var r in rows)
            {
                var v = r[i]; if (v == null) continue; any = true;
                if (v is string) str = true; else if (v is double) dbl = true; else if (v is byte[]) blob = true;
                else if (v is long l && (l > int.MaxValue || l < int.MinValue)) big = true;
            }
            c.Type = !any || str ? CT.NVarChar : blob ? CT.VarBinary : dbl ? CT.Float : big ? CT.Int8 : CT.Int4;
        }
        else if (d.StartsWith("bigint")) c.Type = CT.Int8;
        else if (d.Contains("int")) c.Type = CT.Int4;
        else if (d.StartsWith("bit")) c.Type = CT.Bit;
        else if (d.StartsWith("decimal") || d.StartsWith("numeric"))
        { c.Type = CT.Decimal; c.Prec = m.Success ? byte.Parse(m.Groups[1].Value) : (byte)18; c.Scale = m.Success && m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)0; }
        else if (d.Contains("money")) { c.Type = CT.Decimal; c.Prec = 19; c.Scale = 4; }
        else if (d.StartsWith("float") || d.StartsWith("real") || d.StartsWith("double")) c.Type = CT.Float;
        else if (d.StartsWith("date") || d.StartsWith("smalldatetime")) c.Type = CT.DateTime;
        else if (d.Contains("binary") || d.StartsWith("image") || d.StartsWith("blob")) c.Type = CT.VarBinary;
        else c.Type = CT.NVarChar;

        // convert values to the column's CLR type
        foreach (var r in rows)
        {
            var v = r[i]; if (v == null) continue;
            r[i] = Convert(c.Type, v);
            if (r[i] is long l && c.Type == CT.Int4 && (l > int.MaxValue || l < int.MinValue)) c.Type = CT.Int8;
            if (r[i] is string s && s.Length > 4000) c.Max = true;
            if (r[i] is byte[] b && b.Length > 8000) c.Max = true;
            if (r[i] is decimal dm)
            {
                dm = Math.Round(dm, c.Scale); r[i] = dm;
                int digits = BigInteger.Abs(Functions.Scaled(dm, c.Scale)).ToString().Length;
                if (digits > c.Prec) c.Prec = (byte)Math.Min(38, digits);
            }
        }
    }

    static object Convert(CT t, object v)
    {
        var inv = CultureInfo.InvariantCulture;
        try
        {
            switch (t)
            {
                case CT.Int4: case CT.Int8: case CT.Bit:
                    if (v is long) return v;
                    if (v is double d) return (long)d;
                    if (v is string s) { if (long.TryParse(s.Trim(), out var l)) return l; if (double.TryParse(s, NumberStyles.Float, inv, out var dd)) return (long)dd; return null; }
                    return null;
                case CT.Float:
                    if (v is double) return v;
                    if (v is long l2) return (double)l2;
                    if (v is string s2 && double.TryParse(s2, NumberStyles.Float, inv, out var d2)) return d2;
                    return null;
                case CT.Decimal:
                    if (v is long l3) return (decimal)l3;
                    if (v is double d3) return (decimal)d3;
                    if (v is string s3 && decimal.TryParse(s3, NumberStyles.Float, inv, out var m3)) return m3;
                    return null;
                case CT.DateTime:
                    return Functions.ParseDt(v);
                case CT.VarBinary:
                    return v is byte[] ? v : System.Text.Encoding.UTF8.GetBytes(System.Convert.ToString(v, inv));
                default:
                    if (v is byte[] b) return System.Text.Encoding.UTF8.GetString(b);
                    if (v is double dd4) return dd4.ToString("R", inv);
                    return System.Convert.ToString(v, inv);
            }
        }
        catch { return null; }
    }
}

static class Functions
{
    static readonly string[] Formats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd" };

    public static string Fmt(DateTime d) => d.ToString(d.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

    public static BigInteger Scaled(decimal d, int scale)
    {
        for (int i = 0; i < scale; i++) d *= 10m;
        return new BigInteger(decimal.Truncate(d));
    }

    public static object ParseDt(object v)
    {
        if (v is DateTime) return v;
        if (v is not string s) return null;
        s = s.Trim();
        if (DateTime.TryParseExact(s, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
        if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
        return null;
    }
    static DateTime? Dt(object v) => ParseDt(v) as DateTime?;
    static bool Null(object v) => v == null || v is DBNull;

    /// <summary>
    /// An unrecognised date part name is passed through unchanged, and DateDiff, DateAdd and
    /// DatePart then treat it as days. SQL Server rejects an invalid date part.
    /// </summary>
    static string Unit(string u) => (u ?? "").ToLowerInvariant() switch
    {
        "year" or "yy" or "yyyy" => "year",
        "quarter" or "qq" or "q" => "quarter",
        "month" or "mm" or "m" => "month",
        "dayofyear" or "dy" or "y" => "dayofyear",
        "day" or "dd" or "d" => "day",
        "week" or "wk" or "ww" => "week",
        "weekday" or "dw" => "weekday",
        "hour" or "hh" => "hour",
        "minute" or "mi" or "n" => "minute",
        "second" or "ss" or "s" => "second",
        "millisecond" or "ms" => "millisecond",
        var x => x
    };

    public static object DateDiff(string unit, object a, object b)
    {
        var x = Dt(a); var y = Dt(b);
        if (x == null || y == null) return null;
        DateTime p = x.Value, q = y.Value;
        switch (Unit(unit))
        {
            case "year": return (long)(q.Year - p.Year);
            case "quarter": return (long)((q.Year * 4 + (q.Month - 1) / 3) - (p.Year * 4 + (p.Month - 1) / 3));
            case "month": return (long)((q.Year * 12 + q.Month) - (p.Year * 12 + p.Month));
            case "week": return (long)Math.Floor(((q.Date.AddDays(-(int)q.DayOfWeek)) - p.Date.AddDays(-(int)p.DayOfWeek)).TotalDays / 7);
            case "hour": return (long)(Trunc(q, TimeSpan.TicksPerHour) - Trunc(p, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour;
            case "minute": return (long)(Trunc(q, TimeSpan.TicksPerMinute) - Trunc(p, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute;
            case "second": return (long)(Trunc(q, TimeSpan.TicksPerSecond) - Trunc(p, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond;
            case "millisecond": return (long)(q - p).TotalMilliseconds;
            default: return (long)(q.Date - p.Date).TotalDays;
        }
    }
    static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

    public static object DateAdd(string unit, object n, object d)
    {
        var x = Dt(d); if (x == null || Null(n)) return null;
        double k = System.Convert.ToDouble(n, CultureInfo.InvariantCulture); int i = (int)k;
        DateTime r = Unit(unit) switch
        {
            "year" => x.Value.AddYears(i), "quarter" => x.Value.AddMonths(3 * i), "month" => x.Value.AddMonths(i),
            "week" => x.Value.AddDays(7 * i), "hour" => x.Value.AddHours(i), "minute" => x.Value.AddMinutes(i),
            "second" => x.Value.AddSeconds(i), "millisecond" => x.Value.AddMilliseconds(i), _ => x.Value.AddDays(i)
        };
        return Fmt(r);
    }

    public static object DatePart(string unit, object d)
    {
        var x = Dt(d); if (x == null) return null; var v = x.Value;
        return (long)(Unit(unit) switch
        {
            "year" => v.Year, "quarter" => (v.Month - 1) / 3 + 1, "month" => v.Month, "dayofyear" => v.DayOfYear,
            "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(v, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "weekday" => (int)v.DayOfWeek + 1, "hour" => v.Hour, "minute" => v.Minute, "second" => v.Second,
            "millisecond" => v.Millisecond, _ => v.Day
        });
    }

    static string Str(object v) => Null(v) ? null : v is double d ? d.ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(v, CultureInfo.InvariantCulture);

    public static object ConvStyle(object v, long style)
    {
        if (Null(v)) return null;
        var x = v is string ? Dt(v) : null;
        if (x == null) return Str(v);
        var d = x.Value; var inv = CultureInfo.InvariantCulture;
        return style switch
        {
            23 or 20 or 120 => d.ToString(style == 23 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", inv),
            21 or 121 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", inv),
            112 => d.ToString("yyyyMMdd", inv),
            111 => d.ToString("yyyy/MM/dd", inv),
            102 => d.ToString("yyyy.MM.dd", inv),
            108 or 8 or 24 => d.ToString("HH:mm:ss", inv),
            101 => d.ToString("MM/dd/yyyy", inv),
            103 => d.ToString("dd/MM/yyyy", inv),
            _ => d.ToString("yyyy-MM-dd HH:mm:ss", inv)
        };
    }

    public static void Register(SqliteConnection c)
    {
        c.CreateFunction("t_left", (object s, object n) => Null(s) || Null(n) ? null : Left(Str(s), System.Convert.ToInt32(n)));
        c.CreateFunction("t_right", (object s, object n) => Null(s) || Null(n) ? null : Right(Str(s), System.Convert.ToInt32(n)));
        c.CreateFunction("len", (object s) => Null(s) ? null : (object)(long)Str(s).TrimEnd(' ').Length);
        c.CreateFunction("charindex", (object f, object s) => Null(f) || Null(s) ? null : (object)(long)(Str(s).IndexOf(Str(f), StringComparison.OrdinalIgnoreCase) + 1));
        c.CreateFunction("charindex", (object f, object s, object st) =>
        {
            if (Null(f) || Null(s)) return null;
            string h = Str(s); int start = Math.Max(0, System.Convert.ToInt32(st) - 1);
            return start > h.Length ? 0L : (object)(long)(h.IndexOf(Str(f), start, StringComparison.OrdinalIgnoreCase) + 1);
        });
        c.CreateFunction("datediff", (string u, object a, object b) => DateDiff(u, a, b));
        c.CreateFunction("dateadd", (string u, object n, object d) => DateAdd(u, n, d));
        c.CreateFunction("datepart", (string u, object d) => DatePart(u, d));
        c.CreateFunction("year", (object d) => DatePart("year", d));
        c.CreateFunction("month", (object d) => DatePart("month", d));
        c.CreateFunction("day", (object d) => DatePart("day", d));
        c.CreateFunction("t_convstyle", (object v, long style) => ConvStyle(v, style));
        c.CreateFunction("t_datetime", (object v) => Null(v) ? null : Dt(v) is DateTime d ? Fmt(d) : v);
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        c.CreateFunction("getdate", () => Fmt(DateTime.Now), false);
        // Only text that double.TryParse accepts counts as numeric here. SQL Server's ISNUMERIC
        // also returns 1 for some strings this rejects, such as a lone currency sign.
        c.CreateFunction("isnumeric", (object v) => Null(v) ? 0L : double.TryParse(Str(v), NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
    }
    static string Left(string s, int n) => n <= 0 ? "" : n >= s.Length ? s : s.Substring(0, n);
    static string Right(string s, int n) => n <= 0 ? "" : n >= s.Length ? s : s.Substring(s.Length - n);
}
