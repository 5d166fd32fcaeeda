// The T-SQL the OBROTIX code sends, rewritten for MariaDB (run with sql_mode PIPES_AS_CONCAT). Only the
// constructs the code uses: [names] -> `names`, ISNULL( -> IFNULL(, CONVERT(VARCHAR(n)|CHAR(n), x[, style]),
// + next to a string literal or a CONVERT to text -> || (string concatenation; other + stay additions),
// 'mm/dd/yyyy[ time]' literals -> 'yyyy-mm-dd[ hh:mm:ss]', and backslashes in literals kept literal.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

static class Tsql
{
    static readonly Regex token = new(@"N?'(?:[^']|'')*'|\[(?:[^\]]|\]\])*\]|@@?\w+|\w+|\s+|.", RegexOptions.Singleline);
    static readonly Regex usDate = new(@"^\s*\d{1,2}/\d{1,2}/\d{4}(\s+\d{1,2}:\d{2}(:\d{2}(\.\d+)?)?\s*([AaPp][Mm])?)?\s*$");
    static readonly Regex charType = new(@"^N?(VAR)?CHAR\s*(\(\s*(\d+)\s*\))?", RegexOptions.IgnoreCase);

    public static string Translate(string sql)
    {
        var t = token.Matches(sql).Select(m => m.Value).ToList();
        return Rewrite(t, 0, t.Count);
    }

    // 'mm/dd/yyyy[ time]' as MariaDB's 'yyyy-mm-dd[ hh:mm:ss]', or null for any other text.
    public static string Date(string s) =>
        usDate.IsMatch(s) && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)
            ? d.ToString(s.Contains(':') ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture) : null;

    static bool IsLiteral(string x) => x.StartsWith('\'') || x.StartsWith("N'");

    static int Next(List<string> t, int i, int end)
    {
        while (i < end && string.IsNullOrWhiteSpace(t[i])) i++;
        return i;
    }

    // Is the expression starting at token i a string literal or a CONVERT to a text type?
    static bool Textual(List<string> t, int i, int end)
    {
        if (i >= end) return false;
        if (IsLiteral(t[i])) return true;
        int open = Next(t, i + 1, end), type = Next(t, open + 1, end);
        return t[i].Equals("CONVERT", StringComparison.OrdinalIgnoreCase) && open < end && t[open] == "(" && type < end && charType.IsMatch(t[type]);
    }

    static string Rewrite(List<string> t, int start, int end)
    {
        var o = new StringBuilder();
        bool text = false; // the last expression written was a string
        for (int i = start; i < end; i++)
        {
            string x = t[i];
            if (string.IsNullOrWhiteSpace(x)) { o.Append(x); continue; }
            bool isText = false;
            int next = Next(t, i + 1, end);
            if (IsLiteral(x))
            {
                string inner = x[(x.IndexOf('\'') + 1)..^1];
                x = "'" + (Date(inner) ?? inner.Replace("\\", "\\\\")) + "'";
                isText = true;
            }
            else if (x[0] == '[') x = "`" + x[1..^1].Replace("]]", "]").Replace("`", "``") + "`";
            else if (x == "+" && (text || Textual(t, next, end))) x = "||";
            else if (x.Equals("ISNULL", StringComparison.OrdinalIgnoreCase) && next < end && t[next] == "(") x = "IFNULL";
            else if (x.Equals("CONVERT", StringComparison.OrdinalIgnoreCase) && next < end && t[next] == "(")
            {
                // CONVERT(type, expression[, style]): split the arguments at top-level commas.
                var args = new List<(int From, int To)>();
                int depth = 0, from = next + 1, j = next;
                for (; j < end; j++)
                {
                    if (t[j] == "(") depth++;
                    else if (t[j] == ")" && --depth == 0) break;
                    else if (t[j] == "," && depth == 1) { args.Add((from, j)); from = j + 1; }
                }
                args.Add((from, j));
                string type = string.Concat(t.Skip(args[0].From).Take(args[0].To - args[0].From)).Trim();
                string e = Rewrite(t, args[1].From, args[1].To).Trim();
                string style = args.Count > 2 ? string.Concat(t.Skip(args[2].From).Take(args[2].To - args[2].From)).Trim() : "";
                var m = charType.Match(type);
                isText = m.Success;
                x = style == "101" ? $"DATE_FORMAT({e},'%m/%d/%Y')" // mm/dd/yyyy
                    : m.Success && !m.Groups[1].Success && m.Groups[3].Success ? $"RPAD(CAST({e} AS CHAR),{m.Groups[3].Value},' ')" // CHAR(n) pads
                    : m.Success ? $"CAST({e} AS CHAR{m.Groups[2].Value})"
                    : $"CAST({e} AS {type})";
                i = j;
            }
            o.Append(x);
            text = isText;
        }
        return o.ToString();
    }
}
