// Stand-in for the application server's report execution (BrClientReportExecutionHandler.Execute):
// the data set definitions (DSOD) the client saved for a template are run against the rows of the
// information sources' facts kept in the stand-in (FactTables.Set), each set over the rows its criteria
// keep (DsodCriteriaFilter, with the run's parameter values), and the result goes back as a
// gzipped DSRD document in a new XlrReportResult, with the parameter values the run was given.
// A run of a published template is an order of that report (the workbook client orders only
// published ones): the report goes on the execution server's rendering queue
// (BrClientBrExecutionServerHandler), as 016 reads it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace Weltador.Stubs.AppServer
{
    /// <summary>The rows of the facts (by fact map id), each a value per fact or dimension item id.</summary>
    public static class FactTables
    {
        private static readonly Dictionary<string, List<IDictionary<string, object>>> tables = new Dictionary<string, List<IDictionary<string, object>>>();

        /// <summary>The rows of a fact on the given server, replacing those it had.</summary>
        public static void Set(AppServer server, string factId, params IDictionary<string, object>[] rows)
        {
            lock (tables) tables[server.Port + "/" + factId] = rows.ToList();
        }

        internal static List<IDictionary<string, object>> Rows(int port, string factId)
        {
            List<IDictionary<string, object>> rows;
            lock (tables) return tables.TryGetValue(port + "/" + factId, out rows) ? rows : new List<IDictionary<string, object>>();
        }
    }

    internal static class ODataExecution
    {
        private const string Execution = "BrClientReportExecutionHandler";
        private const string Design = "BrClientReportDesignHandler";
        private const string ExecutionServer = "BrClientBrExecutionServerHandler";

        /// <summary>Runs the template's data sets with the given parameter values and stores the result; answers its ReportResultId.
        /// A list of values (ExecuteLov) answers its set's distinct rows, in its sorting's order, inside a LOV result.</summary>
        internal static decimal Execute(ODataRequest request, string templateId, string parameterObjkey, bool lov = false)
        {
            ODataStore store = request.Store;
            int port = request.Context.Request.LocalEndPoint.Port;
            var xml = new StringBuilder("<DSRD><TEMPLATE_ID>" + Text(templateId) + "</TEMPLATE_ID>");
            var dsods = store.Rows(Execution, "Dsod").Where(d => Equals(d.Get("TemplateId"), templateId)).ToList();
            xml.Append("<DSOD_ID>" + Text(dsods.Select(d => d.Get("DsodId")).FirstOrDefault() ?? 0m) + "</DSOD_ID><MIN_MAX_SEPARATOR>~~</MIN_MAX_SEPARATOR><PARAMETER_VALUES>");
            // The parameter values sent with the run go back in the result, as the server's do, and are the criteria's.
            var parameters = new Dictionary<string, string>();
            foreach (ODataRow value in store.Rows(Execution, "XlrTemplateParamValue").Where(v => parameterObjkey != null && Equals(v.Get("ParentObjkey"), parameterObjkey)))
            {
                xml.Append("<DSRD_PARAMETER_VALUE><PARAMETER_NAME>" + Text(value.Get("ParameterName")) + "</PARAMETER_NAME><PARAMETER_VALUE>" + Text(value.Get("ParameterValue")) + "</PARAMETER_VALUE></DSRD_PARAMETER_VALUE>");
                parameters[Convert.ToString(value.Get("ParameterName"))] = value.Get("ParameterValue") as string;
            }
            xml.Append("</PARAMETER_VALUES><RESULT_SETS>");
            int resultSetId = 0;
            foreach (ODataRow set in store.Rows(Execution, "DsodSet").Where(s => Equals(s.Get("TemplateId"), templateId)).OrderBy(s => s.Get("DsodId") as decimal?).ThenBy(s => s.Get("SetId") as decimal?))
            {
                var displayItems = store.Rows(Execution, "DsodDisplayItem").Where(i => Equals(i.Get("TemplateId"), templateId) && Equals(i.Get("DsodId"), set.Get("DsodId")) && Equals(i.Get("SetId"), set.Get("SetId")))
                    .OrderBy(i => i.Get("DisplayItemId") as decimal?).ToList();
                var facts = new HashSet<string>(displayItems.Select(i => i.Get("FactItemId") as string).Where(f => !string.IsNullOrEmpty(f)));
                var items = displayItems.Select(i => string.IsNullOrEmpty(i.Get("FactItemId") as string) ? (string)i.Get("DimensionItemId") : (string)i.Get("FactItemId")).ToList();
                // The fact the set reads: the one its items belong to in the information sources.
                string factId = store.Rows(Design, "XlrFactMapItem").Where(f => items.Contains(f.Get("FactItemId"))).Select(f => f.Get("FactId") as string)
                    .Concat(store.Rows(Design, "XlrFactMapDimItem").Where(f => items.Contains(f.Get("DimensionItemId"))).Select(f => f.Get("FactId") as string)).FirstOrDefault();
                var criteria = store.Rows(Execution, "DsodCriteria").Where(c => Equals(c.Get("TemplateId"), templateId) && Equals(c.Get("DsodId"), set.Get("DsodId")) && Equals(c.Get("SetId"), set.Get("SetId")));
                IEnumerable<object[]> rows = FactTables.Rows(port, factId).Where(DsodCriteriaFilter.Parse(criteria, parameters)).Select(r => items.Select(i => { object v; return r.TryGetValue(i, out v) ? v : null; }).ToArray());
                string category = Convert.ToString(set.Get("DsodSetCategory"));
                if (category == "Sum")
                {
                    // Summed over the dimension items' values, in the order they first come.
                    rows = rows.GroupBy(r => string.Join("\u0001", items.Select((i, n) => facts.Contains(i) ? "" : Text(r[n]))))
                        .Select(g => items.Select((i, n) => facts.Contains(i) ? (object)g.Sum(r => Convert.ToDecimal(r[n] ?? 0m, CultureInfo.InvariantCulture)) : g.First()[n]).ToArray());
                }
                else if (category == "Lov")
                {
                    rows = rows.GroupBy(r => string.Join("\u0001", r.Select(Text))).Select(g => g.First());
                    foreach (ODataRow sorting in store.Rows(Execution, "DsodSorting").Where(o => Equals(o.Get("TemplateId"), templateId) && Equals(o.Get("DsodId"), set.Get("DsodId")) && Equals(o.Get("SetId"), set.Get("SetId")))
                        .OrderByDescending(o => o.Get("SortingNo") as decimal?))
                    {
                        int n = items.IndexOf((sorting.Get("DimensionItemId") ?? sorting.Get("FactItemId")) as string);
                        if (n < 0) continue;
                        var comparer = Comparer<object>.Create((a, b) => ODataFilter.Compare(a, b));
                        rows = Equals(sorting.Get("AscendingSort"), false) ? rows.OrderByDescending(r => r[n], comparer) : rows.OrderBy(r => r[n], comparer);
                    }
                }
                List<object[]> result = rows.ToList();
                xml.Append("<DSRD_RESULT_SET><RESULT_SET_ID>" + (++resultSetId) + "</RESULT_SET_ID><TEMPLATE_ID>" + Text(templateId) + "</TEMPLATE_ID><DSOD_ID>" + Text(set.Get("DsodId")) +
                    "</DSOD_ID><SET_ID>" + Text(set.Get("SetId")) + "</SET_ID><RESULT_CATEGORY>" + Text(category) + "</RESULT_CATEGORY><RESULT_ITEMS>");
                for (int n = 0; n < items.Count; n++)
                {
                    string tag = facts.Contains(items[n]) ? "FACT_ITEM_ID" : "DIMENSION_ITEM_ID";
                    xml.Append("<DSRD_RESULT_ITEM><ITEM_NO>" + (n + 1) + "</ITEM_NO><" + tag + ">" + Text(items[n]) + "</" + tag + "></DSRD_RESULT_ITEM>");
                }
                xml.Append("</RESULT_ITEMS><RESULT_ROWS>");
                for (int r = 0; r < result.Count; r++)
                {
                    xml.Append("<DSRD_RESULT_ROW><ROW_ID>" + (r + 1) + "</ROW_ID><RESULT_VALUES>");
                    for (int n = 0; n < items.Count; n++)
                        xml.Append("<DSRD_RESULT_VALUE><ITEM_NO>" + (n + 1) + "</ITEM_NO><VALUE>" + Text(result[r][n]) + "</VALUE></DSRD_RESULT_VALUE>");
                    xml.Append("</RESULT_VALUES></DSRD_RESULT_ROW>");
                }
                xml.Append("</RESULT_ROWS><NUMBER_OF_ROWS>" + result.Count + "</NUMBER_OF_ROWS></DSRD_RESULT_SET>");
            }
            xml.Append("</RESULT_SETS></DSRD>");
            if (lov)
                xml.Insert(0, "<LOV_RESULT><MORE_RECORDS_THAN_MAX_EXIST>false</MORE_RECORDS_THAN_MAX_EXIST><LOV_DSRD>").Append("</LOV_DSRD></LOV_RESULT>");

            var row = new ODataRow();
            row.Values["TemplateId"] = templateId;
            store.Complete(Execution, request.Model.Types["XlrReportResult"], row);
            using (var zipped = new MemoryStream())
            {
                using (var gzip = new GZipStream(zipped, CompressionMode.Compress))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(xml.ToString());
                    gzip.Write(bytes, 0, bytes.Length);
                }
                row.Streams["CompressedReportData"] = new ODataStream { Content = zipped.ToArray(), ContentType = "application/octet-stream" };
            }
            store.Rows(Execution, "XlrReportResult").Add(row);
            if (!lov)
                Order(store, templateId, row);
            return (decimal)row.Get("ReportResultId");
        }

        /// <summary>
        /// For an order of a published template: the report's XlrBresReportInfo (the template's file and
        /// the run's result) and its rendering info, waiting for rendering (ReadyForRendering), which
        /// GetReportToRender hands to an execution server.
        /// </summary>
        private static void Order(ODataStore store, string templateId, ODataRow result)
        {
            ODataRow template = store.Rows(Execution, "XlrTemplate").FirstOrDefault(t => Equals(t.Get("TemplateId"), templateId));
            if (template == null || !Equals(template.Get("Published"), true))
                return;
            ODataRow file = store.Rows(Execution, "XlrTemplateFile").FirstOrDefault(f => Equals(f.Get("FileId"), template.Get("FileId")));
            var report = new ODataRow();
            report.Values["ReportId"] = templateId + "_REP";
            report.Values["TemplateId"] = templateId;
            report.Values["FileName"] = file?.Get("FileName");
            report.Values["CompressResult"] = template.Get("CompressResult");
            report.Values["ShowWithPdf"] = template.Get("ShowWithPdf");
            store.Complete(ExecutionServer, ODataModel.Get(ExecutionServer).Types["XlrBresReportInfo"], report);
            ODataStream templateFile = file == null ? null : store.Stream(file, "TemplateFile");
            if (templateFile != null)
                report.Streams["TemplateFile"] = templateFile;
            report.Streams["CompressedReportData"] = result.Streams["CompressedReportData"];
            store.Rows(ExecutionServer, "XlrBresReportInfo").Add(report);

            var rendering = new ODataRow();
            rendering.Values["ReportId"] = report.Get("ReportId");
            rendering.Values["ResultKey"] = report.Get("ResultKey");
            rendering.Values["ReportResultId"] = result.Get("ReportResultId");
            rendering.Values["PublishedTemplateId"] = templateId;
            rendering.Values["RenderingStatus"] = "ReadyForRendering";
            store.Rows(ExecutionServer, "XlrReportRenderingInfo").Add(rendering);
        }

        private static string Text(object value)
        {
            // Numbers as the server writes them: no trailing zeros (0.0 and 12.50 are 0 and 12.5).
            string text = value is decimal ? ((decimal)value).ToString("0.############################", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            return SecurityElement.Escape(text ?? "");
        }
    }

    /// <summary>
    /// A data set's criteria as a condition on a fact row: its DsodCriteria rows in FunctionNo order, the tokens the
    /// client writes (an item, an operator, NOT, AND, OR and parentheses, and the values: constants and the run's
    /// parameter values), read with SQL's rules: NOT before AND before OR, a comparison with a missing value is
    /// unknown, and a row is kept where the whole is true.
    /// </summary>
    internal sealed class DsodCriteriaFilter
    {
        private readonly List<ODataRow> tokens;
        private readonly IDictionary<string, string> parameters;
        private int pos;

        private DsodCriteriaFilter(List<ODataRow> tokens, IDictionary<string, string> parameters)
        {
            this.tokens = tokens;
            this.parameters = parameters;
        }

        /// <summary>A like pattern as a regular expression: % stands for any text, _ for one character.</summary>
        internal static Regex Like(string pattern)
        {
            return new Regex("^" + Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.Singleline);
        }

        /// <summary>Whether a fact row is kept; every row when the set has no criteria.</summary>
        internal static Func<IDictionary<string, object>, bool> Parse(IEnumerable<ODataRow> criteria, IDictionary<string, string> parameters)
        {
            var filter = new DsodCriteriaFilter(criteria.OrderBy(c => c.Get("FunctionNo") as decimal?).ToList(), parameters);
            if (filter.tokens.Count == 0) return row => true;
            var condition = filter.Or();
            if (filter.pos < filter.tokens.Count) throw new ODataException(400, "Unexpected criterion " + filter.pos + " in the data set's criteria.");
            return row => condition(row) == true;
        }

        private string Operator => pos < tokens.Count && Convert.ToString(tokens[pos].Get("CriteriaFunction")) == "XlrOperator" ? Convert.ToString(tokens[pos].Get("Operator")) : null;
        private ODataRow Next() { if (pos >= tokens.Count) throw new ODataException(400, "The data set's criteria end too early."); return tokens[pos++]; }
        private bool Take(string op) { if (Operator != op) return false; pos++; return true; }
        private void Expect(string op) { if (!Take(op)) throw new ODataException(400, "Expected " + op + " in the data set's criteria."); }

        private Func<IDictionary<string, object>, bool?> Or()
        {
            var left = And();
            while (Take("Or")) { var l = left; var r = And(); left = row => l(row) | r(row); }
            return left;
        }

        private Func<IDictionary<string, object>, bool?> And()
        {
            var left = Not();
            while (Take("And")) { var l = left; var r = Not(); left = row => l(row) & r(row); }
            return left;
        }

        private Func<IDictionary<string, object>, bool?> Not()
        {
            if (Take("Not")) { var inner = Not(); return row => !inner(row); }
            if (Take("LeftParenthesis")) { var inner = Or(); Expect("RightParenthesis"); return inner; }
            return Predicate();
        }

        /// <summary>An item, then its operator (after NOT for NOT IN, NOT BETWEEN, NOT LIKE) and values.</summary>
        private Func<IDictionary<string, object>, bool?> Predicate()
        {
            ODataRow item = Next();
            if (Convert.ToString(item.Get("CriteriaFunction")) != "XlrItem") throw new ODataException(400, "Expected an item in the data set's criteria.");
            string id = item.Get("FactItemId") as string ?? item.Get("DimensionItemId") as string;
            Func<IDictionary<string, object>, object> value = row => { object v; return row.TryGetValue(id, out v) ? v : null; };
            bool negated = Take("Not");
            string op = Operator;
            Next();
            Func<IDictionary<string, object>, bool?> test;
            switch (op)
            {
                case "IsNull": test = row => value(row) == null; break;
                case "IsNotNull": test = row => value(row) != null; break;
                case "Like":
                    object pattern = Value();
                    Regex like = pattern == null ? null : Like((string)pattern);
                    test = row => value(row) == null || like == null ? null : (bool?)like.IsMatch(Convert.ToString(value(row), CultureInfo.InvariantCulture));
                    break;
                case "Between":
                    object low = Value();
                    Expect("And");
                    object high = Value();
                    test = row => Is(value(row), low, c => c >= 0) & Is(value(row), high, c => c <= 0);
                    break;
                case "In":
                    Expect("LeftParenthesis");
                    var values = new List<object> { Value() };
                    while (Take("Comma")) values.Add(Value());
                    Expect("RightParenthesis");
                    test = row => values.Aggregate((bool?)false, (any, v) => any | Is(value(row), v, c => c == 0));
                    break;
                default:
                    Func<int, bool> holds = Comparison(op);
                    object compared = Value();
                    test = row => Is(value(row), compared, holds);
                    break;
            }
            return negated ? (row => !test(row)) : test;
        }

        private static Func<int, bool> Comparison(string op)
        {
            switch (op)
            {
                case "EqualTo": return c => c == 0;
                case "NotEqualTo": return c => c != 0;
                case "GreaterThan": return c => c > 0;
                case "GreaterThanOrEqualTo": return c => c >= 0;
                case "LessThan": return c => c < 0;
                case "LessThanOrEqualTo": return c => c <= 0;
                default: throw new ODataException(501, "The stand-in does not offer the criteria operator " + op + ".");
            }
        }

        /// <summary>A constant or the run's value of a parameter, as a number, date or text; null for none.</summary>
        private object Value()
        {
            ODataRow token = Next();
            string function = Convert.ToString(token.Get("CriteriaFunction"));
            string text = token.Get("BindValue") as string;
            if (function == "XlrStringParameter" || function == "XlrNumberParameter" || function == "XlrDateParameter")
            {
                function = function.Substring(0, function.Length - "Parameter".Length);
                if (text == null || !parameters.TryGetValue(text, out text)) text = null;
            }
            if (string.IsNullOrEmpty(text)) return null;
            switch (function)
            {
                case "XlrString": return text;
                case "XlrNumber": return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case "XlrDate": return DateTime.Parse(text, CultureInfo.InvariantCulture);
                default: throw new ODataException(501, "The stand-in does not offer the criteria value " + function + ".");
            }
        }

        /// <summary>Compares a row's value with a criterion's, as the criterion's kind (number, date or text); unknown where either is missing.</summary>
        private static bool? Is(object value, object compared, Func<int, bool> holds)
        {
            if (value == null || compared == null) return null;
            if (compared is decimal) return holds(Convert.ToDecimal(value, CultureInfo.InvariantCulture).CompareTo(compared));
            if (compared is DateTime) return holds(Convert.ToDateTime(value, CultureInfo.InvariantCulture).CompareTo(compared));
            return holds(string.CompareOrdinal(Convert.ToString(value, CultureInfo.InvariantCulture), (string)compared));
        }
    }
}
