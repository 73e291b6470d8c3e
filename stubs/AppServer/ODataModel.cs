// Stand-in for the application server: the projections' entity types and sets, read from ODataSchemas.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Weltador.Stubs.AppServer
{
    internal sealed class ODataModel
    {
        private static readonly Dictionary<string, ODataModel> models = new Dictionary<string, ODataModel>();

        internal string Handler;
        internal readonly Dictionary<string, ODataType> Types = new Dictionary<string, ODataType>();
        internal readonly Dictionary<string, ODataType> Sets = new Dictionary<string, ODataType>();

        internal static ODataModel Get(string handler)
        {
            lock (models)
            {
                ODataModel model;
                if (models.TryGetValue(handler, out model)) return model;
                string schema;
                if (!ODataSchemas.Schemas.TryGetValue(handler, out schema)) return null;
                model = new ODataModel { Handler = handler };
                foreach (var line in schema.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var f = line.Split('|');
                    if (f[0] == "T") model.Types[f[1]] = new ODataType(f[1], f[2], f[3], f[4]);
                    else model.Sets[f[1]] = model.Types[f[2]];
                }
                return models[handler] = model;
            }
        }

        /// <summary>The entity set that addresses a type (the main set rather than a Reference_ one).</summary>
        internal string SetOf(ODataType type)
        {
            var names = Sets.Where(s => s.Value == type).Select(s => s.Key).ToList();
            return names.FirstOrDefault(n => !n.StartsWith("Reference_")) ?? names.FirstOrDefault() ?? type.Name;
        }
    }

    internal sealed class ODataKey
    {
        internal string Name;
        internal char Kind;
    }

    internal sealed class ODataType
    {
        internal readonly string Name;
        internal readonly List<ODataKey> Keys;
        internal readonly HashSet<string> Streams;
        internal readonly Dictionary<string, ODataNavigation> Navigations = new Dictionary<string, ODataNavigation>();

        internal ODataType(string name, string keys, string streams, string navigations)
        {
            Name = name;
            Keys = keys.Split(',').Select(k => k.Split(':')).Select(k => new ODataKey { Name = k[0], Kind = k[1][0] }).ToList();
            Streams = new HashSet<string>(streams.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (var n in navigations.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var nav = new ODataNavigation(n);
                Navigations[nav.Name] = nav;
            }
        }

        internal bool IsKey(string property) { return Keys.Any(k => k.Name == property); }

        internal Dictionary<string, object> ParseKey(string text)
        {
            var values = new Dictionary<string, object>();
            var parts = ODataFilter.SplitArguments(text);
            if (parts.Count == 1 && !ODataFilter.IsNamed(parts[0]))
            {
                values[Keys[0].Name] = ODataFilter.ParseLiteral(parts[0]);
                return values;
            }
            foreach (var p in parts)
            {
                int eq = p.IndexOf('=');
                values[p.Substring(0, eq).Trim()] = ODataFilter.ParseLiteral(p.Substring(eq + 1).Trim());
            }
            if (Keys.Any(k => !values.ContainsKey(k.Name))) throw new ODataException(400, "The key (" + text + ") does not name every key property of " + Name + ".");
            return values;
        }

        internal string KeyString(ODataRow row)
        {
            if (Keys.Count == 1) return "(" + ODataFilter.Literal(row.Get(Keys[0].Name)) + ")";
            return "(" + string.Join(",", Keys.Select(k => k.Name + "=" + ODataFilter.Literal(row.Get(k.Name)))) + ")";
        }
    }

    /// <summary>A navigation: target rows whose referenced properties equal the source's properties.</summary>
    internal sealed class ODataNavigation
    {
        internal readonly string Name;
        internal readonly string Target;
        internal readonly bool IsCollection;
        private readonly List<KeyValuePair<string, string>> constraints = new List<KeyValuePair<string, string>>();

        internal ODataNavigation(string text)
        {
            // Name>Target[*]:Property=Referenced;...
            int gt = text.IndexOf('>'), colon = text.IndexOf(':');
            Name = text.Substring(0, gt);
            Target = text.Substring(gt + 1, colon - gt - 1);
            IsCollection = Target.EndsWith("*");
            Target = Target.TrimEnd('*');
            foreach (var c in text.Substring(colon + 1).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pr = c.Split('=');
                constraints.Add(new KeyValuePair<string, string>(pr[0], pr[1]));
            }
        }

        internal bool Matches(ODataRow source, ODataRow target)
        {
            return constraints.Count > 0 && constraints.All(c => ODataFilter.Compare(source.Get(c.Key), target.Get(c.Value)) == 0);
        }

        internal Dictionary<string, object> Defaults(ODataRow source)
        {
            return constraints.ToDictionary(c => c.Value, c => source.Get(c.Key));
        }
    }

    internal sealed class ODataStream
    {
        internal byte[] Content;
        internal string ContentType;
    }

    internal sealed class ODataRow
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal readonly Dictionary<string, ODataStream> Streams = new Dictionary<string, ODataStream>();
        internal int Version = 1;
        internal string ETag => "W/\"" + Version.ToString(CultureInfo.InvariantCulture) + "\"";
        internal object Get(string name) { object v; return Values.TryGetValue(name, out v) ? v : null; }
    }

    /// <summary>The rows saved per projection and entity type, for one server.</summary>
    internal sealed class ODataStore
    {
        private readonly Dictionary<string, List<ODataRow>> rows = new Dictionary<string, List<ODataRow>>();
        private readonly Dictionary<string, decimal> counters = new Dictionary<string, decimal>();

        /// <summary>The next number of a sequence the server hands out (new template ids and the like).</summary>
        internal decimal Next(string sequence)
        {
            decimal n;
            counters.TryGetValue(sequence, out n);
            return counters[sequence] = n + 1;
        }

        internal List<ODataRow> Rows(string handler, string type)
        {
            List<ODataRow> list;
            if (!rows.TryGetValue(handler + "/" + type, out list)) rows[handler + "/" + type] = list = new List<ODataRow>();
            return list;
        }

        /// <summary>
        /// Gives a new row the values the server assigns: missing key values (a new object key for
        /// text keys, the next number for numeric keys), keyref and luname.
        /// </summary>
        internal void Complete(string handler, ODataType type, ODataRow row)
        {
            foreach (var key in type.Keys.Where(k => row.Get(k.Name) == null))
            {
                if (key.Kind == 'D') row.Values[key.Name] = Rows(handler, type.Name).Select(r => r.Get(key.Name)).OfType<decimal>().DefaultIfEmpty(0m).Max() + 1;
                else row.Values[key.Name] = Guid.NewGuid().ToString("N").ToUpperInvariant();
            }
            if (row.Get("luname") == null) row.Values["luname"] = type.Name;
            if (row.Get("keyref") == null) row.Values["keyref"] = string.Concat(type.Keys.Select(k => k.Name + "=" + Convert.ToString(row.Get(k.Name), CultureInfo.InvariantCulture) + "^"));
        }

        /// <summary>A row's stream: its own, or one kept as an uploaded file (<Name>ObjKey names the FileContentsVirtual row that holds it); null when none.</summary>
        internal ODataStream Stream(ODataRow row, string name)
        {
            ODataStream stream;
            if (row.Streams.TryGetValue(name, out stream)) return stream;
            string objkey = row.Values.Where(v => string.Equals(v.Key, name + "ObjKey", StringComparison.OrdinalIgnoreCase)).Select(v => v.Value as string).FirstOrDefault();
            var file = objkey == null ? null : Rows("BrClientFrameworkServicesHandler", "FileContentsVirtual").FirstOrDefault(r => Equals(r.Get("Objkey"), objkey));
            return file != null && file.Streams.TryGetValue("FileData", out stream) ? stream : null;
        }

        internal static object Normalize(object value)
        {
            switch (value)
            {
                case Dictionary<string, object> d: return d.ToDictionary(p => p.Key, p => Normalize(p.Value));
                case string s: return s;
                case bool b: return b;
                case int i: return (decimal)i;
                case long l: return (decimal)l;
                case double db: return (decimal)db;
                case decimal m: return m;
                case System.Collections.IEnumerable list: return list.Cast<object>().Select(Normalize).ToList();
                default: return value;
            }
        }
    }
}
