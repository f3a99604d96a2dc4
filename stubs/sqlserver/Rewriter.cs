// Stand-in for Microsoft SQL Server, speaking TDS, storing in SQLite.
// This file: splitting T-SQL batches into statements and rewriting the T-SQL forms
// this project uses (TOP, getdate(), isnull(), convert/cast, string +, IDENTITY...) into SQLite.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStub;

enum K { Word, Str, Num, Quoted, Param, Op, Raw }

class Tok
{
    public K K; public string T;
    public Tok(K k, string t) { K = k; T = t; }
    public bool Is(string s) => (K == K.Word || K == K.Op) && string.Equals(T, s, StringComparison.OrdinalIgnoreCase);
    public string Name => K == K.Quoted ? T.Substring(1, T.Length - 2) : T;
    public override string ToString() => T;
}

static class Rewriter
{
    // ---------- lexing ----------
    public static List<Tok> Lex(string s)
    {
        var r = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i]; int st = i;
            if (char.IsWhiteSpace(c) || c == '\uFEFF') { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; st = i; c = '\''; }
            if (c == '\'')
            {
                i++;
                while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') i += 2; else { i++; break; } } else i++; }
                r.Add(new Tok(K.Str, s.Substring(st, i - st)));
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"'; i++;
                while (i < n && s[i] != close) i++;
                i = Math.Min(n, i + 1);
                r.Add(new Tok(K.Quoted, s.Substring(st, i - st)));
            }
            else if (c == '@')
            {
                i++;
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                r.Add(new Tok(K.Param, s.Substring(st, i - st).ToLowerInvariant()));
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                r.Add(new Tok(K.Num, s.Substring(st, i - st)));
            }
            else if (char.IsLetter(c) || c == '_' || c == '#')
            {
                while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
                r.Add(new Tok(K.Word, s.Substring(st, i - st)));
            }
            else
            {
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "||" || two == "!<" || two == "!>") { r.Add(new Tok(K.Op, two)); i += 2; }
                else { r.Add(new Tok(K.Op, c.ToString())); i++; }
            }
        }
        return r;
    }

    public static string Join(List<Tok> t)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < t.Count; i++)
        {
            if (i > 0 && !(t[i].T == "." || t[i - 1].T == "." || t[i].T == "," || t[i].T == ")" || t[i - 1].T == "(" || (t[i].T == "(" && t[i - 1].K == K.Word && !IsKeyword(t[i - 1].T))))
                sb.Append(' ');
            sb.Append(t[i].T);
        }
        return sb.ToString();
    }

    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase) {
        "select","from","where","and","or","not","in","on","as","join","values","exists","when","then","else","case","end",
        "set","by","order","group","having","union","all","into","is","like","between","with","over","distinct","top","table","key","references","default","check","unique","primary","using"
    };
    static bool IsKeyword(string w) => Keywords.Contains(w);

    // ---------- splitting ----------
    static readonly Regex GoLine = new(@"^\s*GO\s*(--.*)?$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
    static readonly HashSet<string> Starters = new(StringComparer.OrdinalIgnoreCase) {
        "insert","update","delete","create","drop","alter","truncate","use","declare","exec","execute","begin","commit","rollback","set","if","print"
    };

    public static List<List<Tok>> Split(string batch)
    {
        var res = new List<List<Tok>>();
        foreach (var part in GoLine.Split(batch))
        {
            var toks = Lex(part);
            var cur = new List<Tok>();
            int depth = 0;
            for (int i = 0; i < toks.Count; i++)
            {
                var t = toks[i];
                if (t.T == "(") depth++;
                else if (t.T == ")") depth--;
                if (t.K == K.Op && t.T == ";") { if (cur.Count > 0) res.Add(cur); cur = new List<Tok>(); depth = 0; continue; }
                if (depth == 0 && cur.Count > 0 && t.K == K.Word && StartsNew(cur, t, i + 1 < toks.Count ? toks[i + 1] : null))
                { res.Add(cur); cur = new List<Tok>(); }
                cur.Add(t);
            }
            if (cur.Count > 0) res.Add(cur);
        }
        return res;
    }

    static bool StartsNew(List<Tok> cur, Tok t, Tok next)
    {
        string first = cur[0].T.ToLowerInvariant();
        var prev = cur[cur.Count - 1];
        if (first == "create" || first == "alter") return false; // keep DDL whole (defaults, constraints...)
        if (first == "if") return false;
        if (first == "begin" && cur.Count == 1) return false;
        if ((first == "commit" || first == "rollback" || first == "begin") && cur.Count <= 2 && (t.Is("tran") || t.Is("transaction") || t.Is("work"))) return false;
        if (t.Is("select"))
        {
            if (prev.Is("union") || prev.Is("all") || prev.Is("except") || prev.Is("intersect")) return false;
            if (first == "insert") return cur.Exists(x => x.Is("values"));
            if (first == "with")
            {
                int d = 0;
                foreach (var x in cur) { if (x.T == "(") d++; else if (x.T == ")") d--; else if (d == 0 && x.Is("select")) return true; }
                return false;
            }
            return first == "select" || first == "update" || first == "delete" || first == "set" || first == "use" || first == "declare" || first == "begin" || first == "commit" || first == "rollback";
        }
        if (!Starters.Contains(t.T)) return false;
        if (t.Is("set") && first == "update") return false;
        if ((t.Is("update") || t.Is("delete")) && prev.Is("on")) return false;
        if (t.Is("set") && prev.Is("on")) return false; // "on delete set null"
        if ((t.Is("insert") || t.Is("update") || t.Is("delete")) && (prev.Is("for") || prev.Is("after") || prev.Is("of") || prev.Is(","))) return false;
        return true;
    }

    // ---------- rewriting ----------
    public interface ISchema
    {
        // returns declared type of a column, looking first in the given tables; null if unknown
        string ColumnType(string col, IEnumerable<string> tables);
    }

    static int Match(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].T == "(" && t[i].K == K.Op) d++;
            else if (t[i].T == ")" && t[i].K == K.Op) { d--; if (d == 0) return i; }
        }
        return t.Count - 1;
    }
    static int MatchBack(List<Tok> t, int close)
    {
        int d = 0;
        for (int i = close; i >= 0; i--)
        {
            if (t[i].T == ")" && t[i].K == K.Op) d++;
            else if (t[i].T == "(" && t[i].K == K.Op) { d--; if (d == 0) return i; }
        }
        return 0;
    }
    static List<List<Tok>> Args(List<Tok> t, int open, int close)
    {
        var res = new List<List<Tok>>(); var cur = new List<Tok>(); int d = 0;
        for (int i = open + 1; i < close; i++)
        {
            if (t[i].T == "(" && t[i].K == K.Op) d++;
            if (t[i].T == ")" && t[i].K == K.Op) d--;
            if (d == 0 && t[i].T == "," && t[i].K == K.Op) { res.Add(cur); cur = new List<Tok>(); continue; }
            cur.Add(t[i]);
        }
        res.Add(cur);
        return res;
    }
    static Tok R(string s) => new Tok(K.Raw, s);
    static Tok O(string s) => new Tok(K.Op, s);
    static Tok W(string s) => new Tok(K.Word, s);

    static readonly HashSet<string> SqliteReserved = new(StringComparer.OrdinalIgnoreCase) { "using", "limit", "offset", "glob", "regexp", "notnull", "indexed" };

    static bool IsCharType(string ty) { ty = ty.ToLowerInvariant(); return ty.Contains("char") || ty.Contains("text") || ty == "uniqueidentifier" || ty == "sysname" || ty == "xml"; }

    /// <summary>Rewrites one T-SQL statement to SQLite. stringParams: lower-cased names of parameters with character types.</summary>
    public static string Rewrite(List<Tok> src, ISchema schema, HashSet<string> stringParams)
    {
        var t = new List<Tok>(src);
        // dbo. prefixes, (nolock) hints, SQLite-reserved words used as plain names
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].K == K.Word && SqliteReserved.Contains(t[i].T) && !(t[i].Is("using") && i + 1 < t.Count && t[i + 1].T == "("))
                t[i] = new Tok(K.Quoted, "[" + t[i].T + "]");
            if ((t[i].K == K.Word || t[i].K == K.Quoted) && t[i].Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i + 1 < t.Count && t[i + 1].T == ".")
            { t.RemoveRange(i, 2); i--; continue; }
            if (t[i].T == "(" && i + 2 < t.Count && t[i + 1].Is("nolock") && t[i + 2].T == ")")
            {
                int s = i > 0 && t[i - 1].Is("with") ? i - 1 : i;
                t.RemoveRange(s, i + 3 - s); i = s - 1;
            }
        }
        // nested join "JOIN a RIGHT JOIN b ON x ON y" -> "JOIN (a RIGHT JOIN b ON x) ON y"
        for (int i = 0; i + 3 < t.Count; i++)
        {
            if (!t[i].Is("join") || t[i + 1].K != K.Word || !(t[i + 2].Is("left") || t[i + 2].Is("right") || t[i + 2].Is("inner"))) continue;
            // each inner JOIN takes the next ON; the ON left over belongs to the outer JOIN ("JOIN a LEFT JOIN b ON x RIGHT JOIN c ON z ON y")
            int k = i + 3, open = 0;
            for (; k < t.Count && !(t[k].Is("where") || t[k].Is("order") || t[k].Is("group")); k++)
                if (t[k].Is("join")) open++;
                else if (t[k].Is("on") && open-- == 0) break;
            if (k < t.Count && t[k].Is("on")) { t.Insert(k, O(")")); t.Insert(i + 1, O("(")); }
        }
        var tables = new List<string>();
        for (int i = 0; i + 1 < t.Count; i++)
            if ((t[i].Is("from") || t[i].Is("join") || t[i].Is("update") || t[i].Is("into") || t[i].Is("table")) && (t[i + 1].K == K.Word || t[i + 1].K == K.Quoted))
                tables.Add(t[i + 1].Name);

        // string concatenation: + -> ||
        Concat(t, schema, tables, stringParams);

        // functions
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            bool call = x.K == K.Word && i + 1 < t.Count && t[i + 1].T == "(";
            if (x.K == K.Param && (x.T == "@@identity")) { t[i] = R("last_insert_rowid()"); continue; }
            if (x.K == K.Param && x.T == "@@rowcount") { t[i] = R("changes()"); continue; }
            if (!call) continue;
            string f = x.T.ToLowerInvariant();
            int close = Match(t, i + 1);
            switch (f)
            {
                case "getdate": case "sysdatetime": case "current_timestamp":
                    t.RemoveRange(i, close - i + 1); t.Insert(i, R("datetime('now','localtime')")); break;
                case "scope_identity": case "ident_current":
                    t.RemoveRange(i, close - i + 1); t.Insert(i, R("last_insert_rowid()")); break;
                case "isnull": t[i] = W("ifnull"); break;
                case "substring": t[i] = W("substr"); break;
                case "left": t[i] = W("t_left"); break;
                case "right": t[i] = W("t_right"); break;
                case "datediff": case "dateadd": case "datepart": case "datename":
                    if (i + 2 < t.Count && t[i + 2].K == K.Word) t[i + 2] = new Tok(K.Str, "'" + t[i + 2].T.ToLowerInvariant() + "'");
                    break;
            }
        }
        // cast / convert, innermost (rightmost) first
        for (int i = t.Count - 2; i >= 0; i--)
        {
            if (t[i].K != K.Word || t[i + 1].T != "(") continue;
            bool isCast = t[i].Is("cast"), isConv = t[i].Is("convert") || t[i].Is("try_convert");
            if (!isCast && !isConv) continue;
            int close = Match(t, i + 1);
            List<Tok> expr, type; string style = null;
            if (isCast)
            {
                var inner = t.GetRange(i + 2, close - i - 2);
                int asAt = -1, d = 0;
                for (int j = 0; j < inner.Count; j++)
                {
                    if (inner[j].T == "(") d++; else if (inner[j].T == ")") d--;
                    else if (d == 0 && inner[j].Is("as")) asAt = j;
                }
                if (asAt < 0) continue;
                expr = inner.GetRange(0, asAt); type = inner.GetRange(asAt + 1, inner.Count - asAt - 1);
            }
            else
            {
                var a = Args(t, i + 1, close);
                if (a.Count < 2) continue;
                type = a[0]; expr = a[1]; if (a.Count > 2 && a[2].Count > 0) style = a[2][0].T;
            }
            var rep = CastTo(expr, type, style);
            t.RemoveRange(i, close - i + 1);
            t.InsertRange(i, rep);
        }
        // TOP n -> LIMIT n (rightmost select first so nested ones are done before their parents)
        for (int i = t.Count - 1; i >= 0; i--)
        {
            if (!t[i].Is("select")) continue;
            int j = i + 1;
            if (j < t.Count && (t[j].Is("distinct") || t[j].Is("all"))) j++;
            if (j >= t.Count || !t[j].Is("top")) continue;
            int k = j + 1; List<Tok> n;
            if (k < t.Count && t[k].T == "(") { int c = Match(t, k); n = t.GetRange(k, c - k + 1); k = c + 1; }
            else { n = new List<Tok> { t[k] }; k++; }
            bool percent = false;
            if (k < t.Count && t[k].Is("percent")) { percent = true; k++; }
            if (k + 1 < t.Count && t[k].Is("with") && t[k + 1].Is("ties")) k += 2;
            t.RemoveRange(j, k - j);
            if (percent) continue;
            int d = 0, end = t.Count;
            for (int m = i + 1; m < t.Count; m++)
            {
                if (t[m].T == "(" && t[m].K == K.Op) d++;
                else if (t[m].T == ")" && t[m].K == K.Op) { if (d == 0) { end = m; break; } d--; }
            }
            t.Insert(end, W("LIMIT")); t.InsertRange(end + 1, n);
        }
        // insert T -> insert into T ; delete T where -> delete from T
        if (t.Count > 1 && t[0].Is("insert") && !t[1].Is("into")) t.Insert(1, W("into"));
        if (t.Count > 1 && t[0].Is("delete") && !t[1].Is("from")) t.Insert(1, W("from"));
        if (t.Count > 2 && t[0].Is("create") && t[1].Is("table")) CreateTable(t);
        if (t.Count > 2 && t[0].Is("create"))
            t.RemoveAll(x => x.Is("clustered") || x.Is("nonclustered"));
        return Join(t);
    }

    static List<Tok> CastTo(List<Tok> expr, List<Tok> type, string style)
    {
        string ty = type.Count > 0 ? type[0].Name.ToLowerInvariant() : "";
        var nums = type.Where(x => x.K == K.Num).Select(x => x.T).ToList();
        var e = new List<Tok>(); e.Add(O("(")); e.AddRange(expr); e.Add(O(")"));
        var r = new List<Tok>();
        switch (ty)
        {
            case "int": case "integer": case "smallint": case "tinyint": case "bigint": case "bit":
                r.Add(W("cast")); r.Add(O("(")); r.AddRange(e); r.Add(W("as")); r.Add(W("integer")); r.Add(O(")")); break;
            case "decimal": case "numeric": case "money": case "smallmoney":
                string sc = nums.Count > 1 ? nums[1] : (ty.EndsWith("money") ? "4" : "0");
                r.Add(W("round")); r.Add(O("(")); r.Add(W("cast")); r.Add(O("(")); r.AddRange(e); r.Add(W("as")); r.Add(W("real")); r.Add(O(")"));
                r.Add(O(",")); r.Add(new Tok(K.Num, sc)); r.Add(O(")")); break;
            case "float": case "real":
                r.Add(W("cast")); r.Add(O("(")); r.AddRange(e); r.Add(W("as")); r.Add(W("real")); r.Add(O(")")); break;
            case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext":
                var inner = new List<Tok>();
                if (style != null) { inner.Add(W("t_convstyle")); inner.Add(O("(")); inner.AddRange(e); inner.Add(O(",")); inner.Add(new Tok(K.Num, style)); inner.Add(O(")")); }
                else { inner.Add(W("cast")); inner.Add(O("(")); inner.AddRange(e); inner.Add(W("as")); inner.Add(W("text")); inner.Add(O(")")); }
                if (nums.Count > 0) { r.Add(W("substr")); r.Add(O("(")); r.AddRange(inner); r.Add(O(",")); r.Add(new Tok(K.Num, "1")); r.Add(O(",")); r.Add(new Tok(K.Num, nums[0])); r.Add(O(")")); }
                else r.AddRange(inner);
                break;
            case "date":
                r.Add(W("substr")); r.Add(O("(")); r.Add(W("t_datetime")); r.Add(O("(")); r.AddRange(e); r.Add(O(")")); r.Add(O(",")); r.Add(new Tok(K.Num, "1")); r.Add(O(",")); r.Add(new Tok(K.Num, "10")); r.Add(O(")")); break;
            case "datetime": case "smalldatetime": case "datetime2":
                r.Add(W("t_datetime")); r.Add(O("(")); r.AddRange(e); r.Add(O(")")); break;
            default:
                r.AddRange(e); break;
        }
        return r;
    }

    // ---------- string + ----------
    static readonly HashSet<string> StrFuncs = new(StringComparer.OrdinalIgnoreCase) {
        "left","right","substring","substr","ltrim","rtrim","trim","upper","lower","replace","str","space","char","nchar","replicate","reverse","stuff","newid","format","concat"
    };

    static void Concat(List<Tok> t, ISchema schema, List<string> tables, HashSet<string> sp)
    {
        // find each + with its operand ranges
        var ops = new List<(int at, int ls, int re, bool s)>();
        for (int i = 1; i + 1 < t.Count; i++)
        {
            if (t[i].K != K.Op || t[i].T != "+") continue;
            int ls = UnitStart(t, i - 1); int re = UnitEnd(t, i + 1);
            if (ls < 0 || re < 0) continue;
            bool s = IsStr(t, ls, i - 1, schema, tables, sp) || IsStr(t, i + 1, re, schema, tables, sp);
            ops.Add((i, ls, re, s));
        }
        int g = 0;
        while (g < ops.Count)
        {
            int h = g;
            while (h + 1 < ops.Count && ops[h + 1].ls == ops[h].at + 1) h++;
            bool any = false;
            for (int m = g; m <= h; m++) any |= ops[m].s;
            if (any) for (int m = g; m <= h; m++) t[ops[m].at] = O("||");
            g = h + 1;
        }
    }

    static int UnitStart(List<Tok> t, int j)
    {
        if (t[j].T == ")" && t[j].K == K.Op)
        {
            int o = MatchBack(t, j);
            if (o > 0 && t[o - 1].K == K.Word && !IsKeyword(t[o - 1].T)) o--;
            return o;
        }
        if (t[j].Is("end"))
        {
            int d = 0;
            for (int m = j; m >= 0; m--) { if (t[m].Is("end")) d++; else if (t[m].Is("case")) { d--; if (d == 0) return m; } }
            return -1;
        }
        if (t[j].K == K.Op) return -1;
        while (j >= 2 && t[j - 1].T == ".") j -= 2;
        return j;
    }
    static int UnitEnd(List<Tok> t, int j)
    {
        if (t[j].K == K.Word && t[j].Is("case"))
        {
            int d = 0;
            for (int m = j; m < t.Count; m++) { if (t[m].Is("case")) d++; else if (t[m].Is("end")) { d--; if (d == 0) return m; } }
            return -1;
        }
        if (t[j].K == K.Word && j + 1 < t.Count && t[j + 1].T == "(") return Match(t, j + 1);
        if (t[j].T == "(" && t[j].K == K.Op) return Match(t, j);
        if (t[j].K == K.Op) return -1;
        while (j + 2 < t.Count && t[j + 1].T == "." && t[j + 1].K == K.Op) j += 2;
        return j;
    }

    static bool IsStr(List<Tok> t, int a, int b, ISchema schema, List<string> tables, HashSet<string> sp)
    {
        var x = t[a];
        if (a == b)
        {
            if (x.K == K.Str) return true;
            if (x.K == K.Param) return sp != null && sp.Contains(x.T);
            if (x.K == K.Word || x.K == K.Quoted) { var ty = schema?.ColumnType(x.Name, tables); return ty != null && IsCharType(ty); }
            return false;
        }
        if (x.Is("case"))
        {
            for (int m = a + 1; m <= b; m++) if ((t[m - 1].Is("then") || t[m - 1].Is("else")) && IsStr(t, m, UnitEnd(t, m) < 0 ? m : UnitEnd(t, m), schema, tables, sp)) return true;
            return false;
        }
        if (t[b].T == "." || t[a + 1].T == ".")
        {
            // qualified name a.b(.c)
            if (t[b].K == K.Word || t[b].K == K.Quoted)
            { var ty = schema?.ColumnType(t[b].Name, tables); return ty != null && IsCharType(ty); }
            return false;
        }
        if (x.K == K.Word && t[a + 1].T == "(")
        {
            string f = x.T.ToLowerInvariant();
            if (StrFuncs.Contains(f)) return true;
            var args = Args(t, a + 1, b);
            if (f == "convert" || f == "try_convert") return args.Count > 0 && args[0].Count > 0 && IsCharType(args[0][0].Name);
            if (f == "cast") { int asAt = -1; for (int m = a + 2; m < b; m++) if (t[m].Is("as")) asAt = m; return asAt > 0 && IsCharType(t[asAt + 1].Name); }
            if (f == "isnull" || f == "ifnull" || f == "coalesce" || f == "max" || f == "min")
                return args.Any(g => g.Count > 0 && IsStrList(g, schema, tables, sp));
            return false;
        }
        if (x.T == "(")
        {
            var inner = t.GetRange(a + 1, b - a - 1);
            if (inner.Count > 0 && inner[0].Is("select")) inner.RemoveAt(0);
            return IsStrList(inner, schema, tables, sp);
        }
        return false;
    }

    static bool IsStrList(List<Tok> g, ISchema schema, List<string> tables, HashSet<string> sp)
    {
        if (g.Count == 0) return false;
        int e = UnitEnd(g, 0);
        if (e >= 0 && IsStr(g, 0, e, schema, tables, sp)) return true;
        for (int m = 0; m < g.Count; m++) if (g[m].K == K.Str && (m > 0 && g[m - 1].T == "+" || m + 1 < g.Count && g[m + 1].T == "+")) return true;
        return false;
    }

    // ---------- CREATE TABLE ----------
    static void CreateTable(List<Tok> t)
    {
        // drop trailing "ON [PRIMARY]" / "TEXTIMAGE_ON [PRIMARY]" / WITH (...) options
        for (int i = 0; i < t.Count; i++)
        {
            if ((t[i].Is("on") || t[i].Is("textimage_on")) && i + 1 < t.Count && t[i + 1].Name.Equals("primary", StringComparison.OrdinalIgnoreCase) && (t[i + 1].K == K.Quoted || i + 2 >= t.Count || t[i + 2].T != "("))
            { t.RemoveRange(i, 2); i--; continue; }
            if (t[i].Is("with") && i + 1 < t.Count && t[i + 1].T == "(" ) { int c = Match(t, i + 1); t.RemoveRange(i, c - i + 1); i--; continue; }
            if (t[i].Is("collate") && i + 1 < t.Count) { t.RemoveRange(i, 2); i--; continue; }
            if (t[i].K == K.Op && t[i].T == "(" && i + 2 < t.Count && t[i + 1].Is("max") && t[i + 2].T == ")") { t[i + 1] = new Tok(K.Num, "4000"); }
            if (t[i].Is("clustered") || t[i].Is("nonclustered")) { t.RemoveAt(i); i--; continue; }
            if ((t[i].Is("asc") || t[i].Is("desc")) && i + 1 < t.Count && (t[i + 1].T == "," || t[i + 1].T == ")")) { t.RemoveAt(i); i--; continue; }
        }
        // IDENTITY column -> INTEGER PRIMARY KEY AUTOINCREMENT
        int id = t.FindIndex(x => x.Is("identity"));
        if (id < 0) return;
        int idEnd = id;
        if (id + 1 < t.Count && t[id + 1].T == "(") idEnd = Match(t, id + 1);
        int typeAt = id - 1;                      // e.g. "int" (possibly "numeric(18,0)")
        if (t[typeAt].T == ")") typeAt = MatchBack(t, typeAt) - 1;
        // column definition ends at next top-level comma
        int depth = 0, colEnd = t.Count - 1;
        for (int m = idEnd + 1; m < t.Count; m++)
        {
            if (t[m].T == "(") depth++;
            else if (t[m].T == ")") { if (depth == 0) { colEnd = m; break; } depth--; }
            else if (t[m].T == "," && depth == 0) { colEnd = m; break; }
        }
        var rest = t.GetRange(idEnd + 1, colEnd - idEnd - 1).Where(x => !x.Is("primary") && !x.Is("key") && !x.Is("not") && !x.Is("null")).ToList();
        // other primary key declarations in the table become UNIQUE
        var after = t.GetRange(colEnd, t.Count - colEnd);
        for (int m = 0; m + 1 < after.Count; m++)
            if (after[m].Is("primary") && after[m + 1].Is("key")) { after[m] = W("UNIQUE"); after.RemoveAt(m + 1); }
        var before = t.GetRange(0, typeAt);
        for (int m = 0; m + 1 < before.Count; m++)
            if (before[m].Is("primary") && before[m + 1].Is("key")) { before[m] = W("UNIQUE"); before.RemoveAt(m + 1); }
        t.Clear();
        t.AddRange(before);
        t.Add(R("INTEGER PRIMARY KEY AUTOINCREMENT"));
        t.AddRange(rest);
        t.AddRange(after);
    }
}
