// Stand-in for the application server: OData literals and $filter expressions evaluated on saved rows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Weltador.Stubs.AppServer
{
    internal sealed class ODataFilter
    {
        private readonly List<string> tokens;
        private int pos;

        private ODataFilter(string text) { tokens = Tokenize(text); }

        internal static Func<ODataRow, object> Parse(string text)
        {
            var parser = new ODataFilter(text);
            var e = parser.Or();
            if (parser.pos < parser.tokens.Count) throw new ODataException(400, "Unexpected '" + parser.tokens[parser.pos] + "' in $filter.");
            return e;
        }

        // ---- literals ---------------------------------------------------------------------------

        internal static string Literal(object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case decimal m: return m.ToString(CultureInfo.InvariantCulture);
                // A DateTime falls to the invariant culture's text, such as "01/02/2020 00:00:00",
                // not OData's ISO date literal.
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Reads one literal: 'text', number, true/false/null, Type'Member' (enum, read as its member name), date/time.</summary>
        internal static object ParseLiteral(string text)
        {
            text = text.Trim();
            if (text == "null") return null;
            if (text == "true") return true;
            if (text == "false") return false;
            int q = text.IndexOf('\'');
            if (q >= 0 && text.EndsWith("'")) return text.Substring(q + 1, text.Length - q - 2).Replace("''", "'");
            decimal m;
            if (decimal.TryParse(text.TrimEnd('M', 'm', 'L', 'l', 'd', 'D', 'f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture, out m)) return m;
            return text;
        }

        internal static bool IsNamed(string argument)
        {
            int eq = argument.IndexOf('='), quote = argument.IndexOf('\'');
            return eq > 0 && (quote < 0 || eq < quote);
        }

        internal static List<string> SplitArguments(string text)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '\'') quoted = !quoted;
                if (c == ',' && !quoted) { parts.Add(current.ToString()); current.Clear(); }
                else current.Append(c);
            }
            if (current.Length > 0) parts.Add(current.ToString());
            return parts;
        }

        internal static Dictionary<string, object> ParseArguments(string text)
        {
            var values = new Dictionary<string, object>();
            foreach (var p in SplitArguments(text).Where(p => p.Trim().Length > 0))
            {
                int eq = p.IndexOf('=');
                values[p.Substring(0, eq).Trim()] = ParseLiteral(p.Substring(eq + 1));
            }
            return values;
        }

        /// <summary>Orders values: null first, then numbers, booleans and text by their own order.</summary>
        internal static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            if (a is bool x && b is bool y) return x.CompareTo(y);
            return string.CompareOrdinal(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
        }

        private static bool IsNumber(object v) { return v is decimal || v is int || v is long || v is double; }

        // ---- tokens -----------------------------------------------------------------------------

        private static List<string> Tokenize(string text)
        {
            var list = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int start = i;
                if (c == '(' || c == ')' || c == ',') { list.Add(c.ToString()); i++; continue; }
                if (c == '\'')
                {
                    i++;
                    while (i < text.Length && !(text[i] == '\'' && (i + 1 >= text.Length || text[i + 1] != '\''))) i += text[i] == '\'' ? 2 : 1;
                    list.Add(text.Substring(start, ++i - start));
                    continue;
                }
                while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '(' && text[i] != ')' && text[i] != ',')
                {
                    if (text[i] == '\'')
                    {
                        // Enum literal Namespace.Type'Member'.
                        i++;
                        while (i < text.Length && text[i] != '\'') i++;
                    }
                    i++;
                }
                list.Add(text.Substring(start, i - start));
            }
            return list;
        }

        private string Peek => pos < tokens.Count ? tokens[pos] : null;
        private string Next() { if (pos >= tokens.Count) throw new ODataException(400, "The $filter ends too early."); return tokens[pos++]; }
        private void Expect(string t) { if (Next() != t) throw new ODataException(400, "Expected '" + t + "' in $filter."); }

        // ---- grammar ----------------------------------------------------------------------------

        private Func<ODataRow, object> Or()
        {
            var left = And();
            while (Peek == "or") { pos++; var l = left; var r = And(); left = row => Equals(l(row), true) || Equals(r(row), true); }
            return left;
        }

        private Func<ODataRow, object> And()
        {
            var left = Not();
            while (Peek == "and") { pos++; var l = left; var r = Not(); left = row => Equals(l(row), true) && Equals(r(row), true); }
            return left;
        }

        private Func<ODataRow, object> Not()
        {
            // A null operand counts as false, so "not" of it gives true and keeps the row; in
            // OData, "not" of null is null and the row is dropped.
            if (Peek == "not") { pos++; var inner = Not(); return row => !Equals(inner(row), true); }
            return Comparison();
        }

        private Func<ODataRow, object> Comparison()
        {
            var left = Arithmetic();
            string op = Peek;
            if (op != "eq" && op != "ne" && op != "gt" && op != "ge" && op != "lt" && op != "le") return left;
            pos++;
            var right = Arithmetic();
            switch (op)
            {
                case "eq": return row => Compare(left(row), right(row)) == 0;
                case "ne": return row => Compare(left(row), right(row)) != 0;
                case "gt": return row => { var a = left(row); var b = right(row); return a != null && b != null && Compare(a, b) > 0; };
                case "ge": return row => { var a = left(row); var b = right(row); return a != null && b != null && Compare(a, b) >= 0; };
                case "lt": return row => { var a = left(row); var b = right(row); return a != null && b != null && Compare(a, b) < 0; };
                default: return row => { var a = left(row); var b = right(row); return a != null && b != null && Compare(a, b) <= 0; };
            }
        }

        private Func<ODataRow, object> Arithmetic()
        {
            var left = Primary();
            // Add, sub, mul, div and mod share one level and apply left to right in this stub,
            // unlike OData, where mul, div and mod bind tighter: "1 add 2 mul 3" gives (1 + 2) × 3
            // = 9 here but 7 in OData.
            while (Peek == "add" || Peek == "sub" || Peek == "mul" || Peek == "div" || Peek == "mod")
            {
                string op = Next(); var l = left; var r = Primary();
                left = row =>
                {
                    object a = l(row), b = r(row);
                    if (a == null || b == null) return null;
                    decimal x = Convert.ToDecimal(a, CultureInfo.InvariantCulture), y = Convert.ToDecimal(b, CultureInfo.InvariantCulture);
                    switch (op) { case "add": return x + y; case "sub": return x - y; case "mul": return x * y; case "div": return x / y; default: return x % y; }
                };
            }
            return left;
        }

        private Func<ODataRow, object> Primary()
        {
            string t = Next();
            if (t == "(")
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            if (t[0] == '\'' || t[0] == '-' || char.IsDigit(t[0]) || t == "true" || t == "false" || t == "null" || t.IndexOf('\'') > 0)
            {
                object value = ParseLiteral(t);
                // Date and time literals stay text and compare in their ISO order.
                return row => value;
            }
            if (Peek == "(")
            {
                pos++;
                var args = new List<Func<ODataRow, object>>();
                while (Peek != ")") { args.Add(Or()); if (Peek == ",") pos++; }
                Expect(")");
                return Function(t, args);
            }
            // Only the last segment of a path is read from the row itself, so "A/B" reads B; OData
            // follows the path through A.
            string property = t.Contains("/") ? t.Substring(t.LastIndexOf('/') + 1) : t;
            return row => row.Get(property);
        }

        private static Func<ODataRow, object> Function(string name, List<Func<ODataRow, object>> args)
        {
            Func<ODataRow, string> text = row => args[0](row) as string;
            switch (name)
            {
                case "contains": return row => text(row) != null && text(row).Contains(args[1](row) as string ?? "");
                case "startswith": return row => text(row) != null && text(row).StartsWith(args[1](row) as string ?? "", StringComparison.Ordinal);
                case "endswith": return row => text(row) != null && text(row).EndsWith(args[1](row) as string ?? "", StringComparison.Ordinal);
                case "tolower": return row => text(row)?.ToLowerInvariant();
                case "toupper": return row => text(row)?.ToUpperInvariant();
                case "trim": return row => text(row)?.Trim();
                case "length": return row => text(row) == null ? null : (object)(decimal)text(row).Length;
                // Other OData functions, such as indexof, substring, concat or year, throw 501 in
                // this stub, where OData offers them.
                default: throw new ODataException(501, "The stand-in does not offer the $filter function " + name + ".");
            }
        }
    }
}
