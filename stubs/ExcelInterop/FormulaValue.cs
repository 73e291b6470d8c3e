// Stand-in for Microsoft Excel's calculation (a host program that can't be had here): the value of a cell's formula,
// for the forms the report code writes into cells (001's generated formulas): text literals ("" for a quote) joined
// with &, numbers, + - * / and parentheses, and references to single cells, on the sheet or another ('Sheet'!A1).
// Any other formula (a function, such as the formula add-in's IFSREPITEM) has no value here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
    internal sealed class FormulaValue
    {
        private static readonly Regex Token = new Regex(@"\G\s*(?:(?<num>\d+(?:\.\d*)?(?:[Ee][+-]?\d+)?|\.\d+)|(?<str>""(?:[^""]|"""")*"")|(?<ref>(?:'(?:[^']|'')+'!|[A-Za-z_][\w.]*!)?\$?[A-Za-z]{1,3}\$?\d+)|(?<op>[-+*/&()]))");

        private readonly _Worksheet ws;
        private readonly List<Match> tokens = new List<Match>();
        private readonly HashSet<Cell> visiting;
        private int at;

        private FormulaValue(_Worksheet ws, string formula, HashSet<Cell> visiting)
        {
            this.ws = ws;
            this.visiting = visiting;
            int position = 1;
            for (Match m = Token.Match(formula, position); m.Success && m.Length > 0; m = Token.Match(formula, position))
            {
                tokens.Add(m);
                position += m.Length;
            }
            if (formula.Substring(position).Trim().Length > 0) throw new FormatException();
        }

        /// <summary>The value (a string or a double) of the cell's formula, or null where the stand-in has none for it.</summary>
        internal static object Of(_Worksheet ws, Cell cell, HashSet<Cell> visiting = null)
        {
            visiting = visiting ?? new HashSet<Cell>();
            if (!visiting.Add(cell)) return null;
            try
            {
                FormulaValue parser = new FormulaValue(ws, cell.Formula, visiting);
                object value = parser.Concatenation();
                return parser.at == parser.tokens.Count ? value : null;
            }
            catch (FormatException)
            {
                return null;
            }
            finally
            {
                visiting.Remove(cell);
            }
        }

        private bool Next(string op)
        {
            if (at < tokens.Count && tokens[at].Groups["op"].Value == op) { at++; return true; }
            return false;
        }

        private object Concatenation()
        {
            object value = Sum();
            while (Next("&")) value = Text(value) + Text(Sum());
            return value;
        }

        private object Sum()
        {
            object value = Product();
            for (bool plus; (plus = Next("+")) || Next("-");)
                value = plus ? Number(value) + Number(Product()) : Number(value) - Number(Product());
            return value;
        }

        private object Product()
        {
            object value = Unary();
            for (bool times; (times = Next("*")) || Next("/");)
            {
                double right = Number(Unary());
                // A zero divisor gives the whole formula no value (null) in this stub, unlike
                // Excel, which gives the #DIV/0! error.
                if (!times && right == 0) throw new FormatException();
                value = times ? Number(value) * right : Number(value) / right;
            }
            return value;
        }

        private object Unary()
        {
            if (Next("-")) return -Number(Unary());
            if (Next("+")) return Number(Unary());
            if (Next("("))
            {
                object inner = Concatenation();
                if (!Next(")")) throw new FormatException();
                return inner;
            }
            if (at == tokens.Count) throw new FormatException();
            Match token = tokens[at++];
            if (token.Groups["num"].Success) return double.Parse(token.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            string text = token.Groups["str"].Value;
            if (text.Length > 0) return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            if (!token.Groups["ref"].Success) throw new FormatException();
            Range target;
            try { target = ws.Parse(token.Groups["ref"].Value.Replace("''", "'")); }
            catch (System.Runtime.InteropServices.COMException) { throw new FormatException(); }
            Cell cell = target.FirstCell(false);
            // A formula that is only a reference to an empty cell gets null here, where Excel
            // shows 0; inside arithmetic or & the empty cell counts as 0 or "" as in Excel.
            if (cell == null) return null;
            if (cell.Formula == null) return cell.Value;
            object value = Of(target.ws, cell, visiting);
            if (value == null) throw new FormatException();
            return value;
        }

        private static string Text(object value)
        {
            return value is double ? ((double)value).ToString(CultureInfo.InvariantCulture) : value is bool ? ((bool)value ? "TRUE" : "FALSE") : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static double Number(object value)
        {
            double d;
            if (value == null || "".Equals(value)) return 0;
            if (value is double) return (double)value;
            if (value is bool) return (bool)value ? 1 : 0;
            if (double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            // Text that is not a number leaves the formula without a value here, unlike Excel,
            // which gives #VALUE!.
            throw new FormatException();
        }
    }
}
