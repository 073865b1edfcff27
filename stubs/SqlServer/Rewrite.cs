// T-SQL -> MariaDB rewrites for the SQL Server stand-in. Each rule is general (token based),
// covering only the T-SQL forms that the project's code sends and MariaDB does not take as they are.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

enum K { Ws, Comment, Str, Num, Word, QIdent, Var, Punct }

sealed class Tok
{
    public K K;
    public string Text, Pre = "", Post = "";
    public bool Sig => K != K.Ws && K != K.Comment;
    public string Low => Text.ToLowerInvariant();
}

static class Rewriter
{
    // Splits a batch into statements and rewrites each. stringParams: lower-case names (with '@') of string parameters.
    public static List<string> Statements(string sql, ISet<string> stringParams) =>
        Split(Lex(sql)).Select(s => Rewrite(s, stringParams, false)).Where(s => s.Trim().Length > 0).ToList();

    // Rewrites a SQL fragment passed as a string argument (e.g. to a paging procedure that builds dynamic SQL).
    public static string Fragment(string s) => Rewrite(Lex(s), new HashSet<string>(), true);

    static bool WordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

    public static List<Tok> Lex(string s)
    {
        var l = new List<Tok>();
        int i = 0, n = s.Length;
        void Add(K k, int st, string text = null) => l.Add(new Tok { K = k, Text = text ?? s[st..i] });
        while (i < n)
        {
            char c = s[i], nx = i + 1 < n ? s[i + 1] : '\0';
            int st = i;
            if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(s[i])) i++; Add(K.Ws, st); }
            else if (c == '-' && nx == '-') { while (i < n && s[i] != '\n') i++; Add(K.Comment, st); }
            else if (c == '/' && nx == '*') { i = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = i < 0 ? n : i + 2; Add(K.Comment, st); }
            else if (c == '\'' || ((c == 'N' || c == 'n') && nx == '\'' && (i == 0 || !WordChar(s[i - 1]))))
            {
                if (c != '\'') st = ++i; // N'...' -> '...'
                i++;
                while (i < n) { if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { i += 2; continue; } i++; break; } i++; }
                Add(K.Str, st);
            }
            else if (c == '[' || c == '"' || c == '`')
            {
                char close = c == '[' ? ']' : c;
                int e = s.IndexOf(close, i + 1);
                if (e < 0) e = n - 1;
                i = e + 1;
                Add(K.QIdent, st, "`" + s[(st + 1)..e].Replace("`", "``") + "`");
            }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(nx))) { while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++; Add(K.Num, st); }
            else if (c == '@') { i++; if (i < n && s[i] == '@') i++; while (i < n && WordChar(s[i])) i++; Add(K.Var, st); }
            else if (WordChar(c)) { while (i < n && WordChar(s[i])) i++; Add(K.Word, st); }
            else { i++; Add(K.Punct, st); }
        }
        return l;
    }

    static readonly HashSet<string> StmtStart = new() { "select", "insert", "update", "delete" };

    // Splits at ';' and where a new statement follows "insert ... values (...)" after only whitespace.
    static List<List<Tok>> Split(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, values = 0; // values: 1 after VALUES, 2 after a closed (...) list
        bool isInsert = false;
        void Flush() { if (cur.Any(t => t.Sig)) res.Add(cur); cur = new List<Tok>(); depth = 0; values = 0; }
        foreach (var t in toks)
        {
            if (!t.Sig) { cur.Add(t); continue; }
            if (depth == 0 && t.Text == ";") { Flush(); continue; }
            if (depth == 0 && values == 2)
            {
                if (t.K == K.Word && StmtStart.Contains(t.Low)) Flush();
                else values = t.Text == "," ? 1 : 0;
            }
            if (!cur.Any(x => x.Sig)) isInsert = t.Low == "insert";
            if (t.Text == "(") depth++;
            else if (t.Text == ")" && depth > 0 && --depth == 0 && values == 1) values = 2;
            else if (depth == 0 && isInsert && t.Low == "values") values = 1;
            cur.Add(t);
        }
        Flush();
        return res;
    }

    // For each '(' and ')' the index of its partner (or -1).
    static int[] Match(List<Tok> t)
    {
        var m = Enumerable.Repeat(-1, t.Count).ToArray();
        var st = new Stack<int>();
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].K != K.Punct) continue;
            if (t[i].Text == "(") st.Push(i);
            else if (t[i].Text == ")" && st.Count > 0) { int o = st.Pop(); m[o] = i; m[i] = o; }
        }
        return m;
    }

    static string Rewrite(List<Tok> all, ISet<string> sp, bool fragment)
    {
        var t = all.Where(x => x.Sig).ToList();
        if (t.Count == 0) return "";
        if (!fragment) { DeleteFrom(t); RecursiveCte(t, Match(t)); }
        Top(t, Match(t));
        t = t.Where(x => x.Text.Length > 0).ToList();
        Chains(t, Match(t), 0, t.Count, sp);
        return Emit(all, Match(all), 0, all.Count);
    }

    // delete zp_X where ... -> delete from zp_X where ...
    static void DeleteFrom(List<Tok> t)
    {
        if (t.Count < 2 || t[0].Low != "delete" || t[1].Low == "from" || (t[1].K != K.Word && t[1].K != K.QIdent)) return;
        int j = 1;
        while (j + 2 < t.Count && t[j + 1].Text == ".") j += 2;
        if (j + 1 < t.Count && (t[j + 1].Low == "from" || t[j + 1].Text == ",")) return;
        t[1].Pre = "from " + t[1].Pre;
    }

    // with X as (... X ...) -> with recursive X as (...)
    static void RecursiveCte(List<Tok> t, int[] m)
    {
        if (t.Count < 4 || t[0].Low != "with" || t[1].Low == "recursive") return;
        int i = 1;
        bool rec = false;
        while (i + 2 < t.Count)
        {
            string name = t[i].Low.Trim('`');
            int j = i + 1;
            if (t[j].Text == "(" && m[j] > j) j = m[j] + 1;
            if (j + 1 >= t.Count || t[j].Low != "as" || t[j + 1].Text != "(" || m[j + 1] < 0) break;
            int open = j + 1, close = m[open];
            for (int k = open + 1; k < close; k++)
                if ((t[k].K == K.Word || t[k].K == K.QIdent) && t[k].Low.Trim('`') == name) rec = true;
            if (close + 1 < t.Count && t[close + 1].Text == ",") i = close + 2; else break;
        }
        if (rec) t[0].Post += " recursive";
    }

    // select [distinct] top N ... -> select [distinct] ... limit N (at the end of the select's own parenthesis level)
    static void Top(List<Tok> t, int[] m)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].Low != "select") continue;
            int j = i + 1;
            if (j < t.Count && (t[j].Low == "distinct" || t[j].Low == "all")) j++;
            if (j + 1 >= t.Count || t[j].Low != "top") continue;
            string n;
            int k;
            if (t[j + 1].K == K.Num || t[j + 1].K == K.Var) { n = t[j + 1].Text; k = j + 2; }
            else if (t[j + 1].Text == "(" && m[j + 1] == j + 3) { n = t[j + 2].Text; k = j + 4; }
            else continue;
            int d = 0, e = k;
            bool hasLimit = false;
            for (; e < t.Count; e++)
            {
                if (t[e].Text == "(") d++;
                else if (t[e].Text == ")") { if (d == 0) break; d--; }
                else if (d == 0 && t[e].Low == "limit") hasLimit = true;
            }
            if (hasLimit || e - 1 < k) throw new InvalidOperationException("TOP together with LIMIT is not supported by the stand-in");
            for (int x = j; x < k; x++) t[x].Text = "";
            t[e - 1].Post += " LIMIT " + n;
        }
    }

    static readonly HashSet<string> Keywords = new()
    {
        "select", "from", "where", "and", "or", "not", "like", "in", "is", "as", "on", "join", "inner", "left", "right", "outer",
        "cross", "full", "group", "order", "by", "having", "union", "all", "distinct", "top", "values", "set", "into", "insert",
        "update", "delete", "case", "when", "then", "else", "end", "between", "exists", "limit", "with", "desc", "asc", "escape"
    };

    static int Primary(List<Tok> t, int[] m, int i, int b)
    {
        if (i >= b) return -1;
        var x = t[i];
        switch (x.K)
        {
            case K.Str: case K.Num: case K.Var: return i + 1;
            case K.Word: case K.QIdent:
                if (x.K == K.Word && Keywords.Contains(x.Low)) return -1;
                int j = i + 1;
                while (j + 1 < b && t[j].Text == "." && (t[j + 1].K == K.Word || t[j + 1].K == K.QIdent)) j += 2;
                if (j < b && t[j].Text == "(" && m[j] > j && m[j] < b) return m[j] + 1;
                return j;
            case K.Punct:
                return x.Text == "(" && m[i] > i && m[i] < b ? m[i] + 1 : -1;
        }
        return -1;
    }

    static int Operand(List<Tok> t, int[] m, int i, int b)
    {
        int e = Primary(t, m, i, b);
        while (e > 0 && e < b && (t[e].Text == "*" || t[e].Text == "/" || t[e].Text == "%"))
        {
            int e2 = Primary(t, m, e + 1, b);
            if (e2 < 0) break;
            e = e2;
        }
        return e;
    }

    // a + b + ... where an operand is a string literal or a string parameter (and none a number) -> CONCAT(a, b, ...)
    static void Chains(List<Tok> t, int[] m, int a, int b, ISet<string> sp)
    {
        int i = a;
        while (i < b)
        {
            int e = Operand(t, m, i, b);
            if (e < 0)
            {
                if (t[i].Text == "(" && m[i] > i && m[i] < b) { Chains(t, m, i + 1, m[i], sp); i = m[i] + 1; } else i++;
                continue;
            }
            var ops = new List<(int S, int E)> { (i, e) };
            while (e < b && t[e].Text == "+")
            {
                int e2 = Operand(t, m, e + 1, b);
                if (e2 < 0) break;
                ops.Add((e + 1, e2));
                e = e2;
            }
            foreach (var (s, oe) in ops)
                for (int k = s; k < oe; k++)
                    if (t[k].Text == "(" && m[k] > k) { Chains(t, m, k + 1, m[k], sp); k = m[k]; }
            bool Single(int s, int oe, K k) => oe - s == 1 && t[s].K == k;
            if (ops.Count > 1 && !ops.Any(o => Single(o.S, o.E, K.Num))
                && ops.Any(o => Single(o.S, o.E, K.Str) || (Single(o.S, o.E, K.Var) && sp.Contains(t[o.S].Low))))
            {
                t[ops[0].S].Pre = "CONCAT(" + t[ops[0].S].Pre;
                foreach (var o in ops.Skip(1)) { t[o.S - 1].Text = ""; t[o.S - 1].Pre = ","; }
                t[ops[^1].E - 1].Post += ")";
            }
            i = e;
        }
    }

    static string Emit(List<Tok> l, int[] m, int a, int b)
    {
        var sb = new StringBuilder();
        for (int i = a; i < b; i++)
        {
            var k = l[i];
            if (k.K == K.Word)
            {
                int p = i + 1;
                while (p < b && !l[p].Sig) p++;
                if (p < b && l[p].Text == "(" && m[p] > p && m[p] < b)
                {
                    string low = k.Low, rep = null;
                    if (low == "dateadd" || low == "convert")
                    {
                        var args = new List<string>();
                        int st = p + 1;
                        for (int j = p + 1; j <= m[p]; j++)
                        {
                            if (l[j].Text == "(" && m[j] > j) { j = m[j]; continue; }
                            if (j == m[p] || l[j].Text == ",") { args.Add(Emit(l, m, st, j).Trim()); st = j + 1; }
                        }
                        rep = low == "dateadd" ? DateAdd(args) : ConvertStyle(args);
                    }
                    if (rep != null) { sb.Append(k.Pre).Append(rep).Append(l[m[p]].Post); i = m[p]; continue; }
                    string nn = low switch { "getdate" => "now", "len" => "char_length", "scope_identity" => "last_insert_id", _ => null };
                    if (nn != null) { sb.Append(k.Pre).Append(nn).Append(k.Post); continue; }
                }
            }
            sb.Append(k.Pre).Append(k.Text).Append(k.Post);
        }
        return sb.ToString();
    }

    // DATEADD(unit, n, x) -> (x + INTERVAL (n) UNIT)
    static string DateAdd(List<string> a)
    {
        if (a.Count != 3) return null;
        string u = a[0].ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => "YEAR", "quarter" or "qq" or "q" => "QUARTER", "month" or "mm" or "m" => "MONTH",
            "day" or "dd" or "d" or "dayofyear" or "dy" or "y" => "DAY", "week" or "wk" or "ww" => "WEEK",
            "hour" or "hh" => "HOUR", "minute" or "mi" or "n" => "MINUTE", "second" or "ss" or "s" => "SECOND", _ => null
        };
        return u == null ? null : $"({a[2]} + INTERVAL ({a[1]}) {u})";
    }

    // CONVERT(varchar(N), x, style) for the date styles 20/120/21/121/23 -> LEFT(DATE_FORMAT(x, ...), N)
    static string ConvertStyle(List<string> a)
    {
        if (a.Count != 3) return null;
        var t = Regex.Match(a[0], @"^n?(var)?char\s*(\(\s*(\d+)\s*\))?$", RegexOptions.IgnoreCase);
        if (!t.Success) return null;
        string f = a[2].Trim() switch
        {
            "20" or "120" => "%Y-%m-%d %H:%i:%s", "21" or "121" => "%Y-%m-%d %H:%i:%s.%f", "23" => "%Y-%m-%d", _ => null
        };
        if (f == null) return null;
        string n = t.Groups[3].Success ? t.Groups[3].Value : "30";
        return $"LEFT(DATE_FORMAT({a[1]},'{f}'),{n})";
    }
}
