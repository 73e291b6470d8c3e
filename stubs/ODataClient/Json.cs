// Stand-in for Microsoft.OData.Client 7.x: OData JSON reading (materializer), writing and URI literals.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.OData.Client
{
    internal static class Json
    {
        internal static JToken Parse(byte[] content)
        {
            if (content == null || content.Length == 0) return null;
            using (var reader = new JsonTextReader(new StreamReader(new MemoryStream(content), Encoding.UTF8)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
                return JToken.ReadFrom(reader);
            }
        }
    }

    internal static class TypeInfo
    {
        internal static bool IsEntity(Type t) { return typeof(BaseEntityType).IsAssignableFrom(t) || t.GetCustomAttribute<KeyAttribute>() != null; }

        internal static Type ElementOf(Type t)
        {
            if (t == typeof(string) || t == typeof(byte[])) return null;
            if (t.IsArray) return t.GetElementType();
            var e = t.GetInterfaces().Concat(new[] { t }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return e?.GetGenericArguments()[0];
        }

        internal static bool IsNavigation(PropertyInfo p)
        {
            var e = ElementOf(p.PropertyType);
            return IsEntity(p.PropertyType) || (e != null && IsEntity(e));
        }

        internal static IEnumerable<PropertyInfo> DataProperties(Type t)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(BaseEntityType));
        }
    }

    /// <summary>Formats values as OData URI literals (keys, filters, function parameters).</summary>
    internal static class ODataLiteral
    {
        internal static string Format(DataServiceContext context, object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "true" : "false";
                case DateTimeOffset dto: return dto.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture);
                case DateTime dt: return new DateTimeOffset(dt).ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString();
                case byte[] bytes: return "binary'" + Convert.ToBase64String(bytes) + "'";
                case Microsoft.OData.Edm.Date date: return date.ToString();
                case Microsoft.OData.Edm.TimeOfDay time: return time.ToString();
                case Enum e: return context.ServerTypeName(e.GetType()) + "'" + e + "'";
                case IFormattable f when value.GetType().IsPrimitive || value is decimal: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return Serializer.ToJson(context, value, null, true).ToString(Formatting.None);
            }
        }
    }

    /// <summary>Writes keys and JSON payloads.</summary>
    public static class Serializer
    {
        public static string GetKeyString(DataServiceContext context, IDictionary<string, object> keys)
        {
            if (keys == null || keys.Count == 0) throw new ArgumentException("No key values.", nameof(keys));
            if (keys.Count == 1) return "(" + ODataLiteral.Format(context, keys.Values.First()) + ")";
            return "(" + string.Join(",", keys.Select(k => k.Key + "=" + ODataLiteral.Format(context, k.Value))) + ")";
        }

        internal static string GetKeyStringOf(DataServiceContext context, object entity)
        {
            var key = entity.GetType().GetCustomAttribute<KeyAttribute>();
            if (key == null) return null;
            var values = new Dictionary<string, object>();
            foreach (var name in key.KeyNames)
            {
                object v = entity.GetType().GetProperty(name)?.GetValue(entity);
                if (v == null) return null;
                values[name] = v;
            }
            return GetKeyString(context, values);
        }

        internal static JToken ToJson(DataServiceContext context, object value, Type declared, bool withType)
        {
            if (value == null) return JValue.CreateNull();
            switch (value)
            {
                case string s: return new JValue(s);
                case bool b: return new JValue(b);
                case DateTimeOffset dto: return new JValue(dto.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture));
                case DateTime dt: return new JValue(new DateTimeOffset(dt).ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture));
                case Guid g: return new JValue(g.ToString());
                case byte[] bytes: return new JValue(Convert.ToBase64String(bytes));
                case Microsoft.OData.Edm.Date date: return new JValue(date.ToString());
                case Microsoft.OData.Edm.TimeOfDay time: return new JValue(time.ToString());
                case Enum e: return new JValue(e.ToString());
                case decimal m: return new JValue(m);
            }
            Type t = value.GetType();
            if (t.IsPrimitive) return new JValue(value);
            if (value is IEnumerable list)
            {
                var array = new JArray();
                foreach (var item in list) array.Add(ToJson(context, item, null, withType));
                return array;
            }
            return ObjectToJson(context, value, null, true, withType);
        }

        internal static JObject EntityToJson(DataServiceContext context, object entity, ICollection<string> onlySet, bool isInsert)
        {
            return ObjectToJson(context, entity, onlySet != null && (isInsert || onlySet.Count > 0) ? onlySet : null, isInsert, true);
        }

        private static JObject ObjectToJson(DataServiceContext context, object value, ICollection<string> onlySet, bool isInsert, bool withType)
        {
            var o = new JObject();
            if (withType) o["@odata.type"] = "#" + context.ServerTypeName(value.GetType());
            foreach (var p in TypeInfo.DataProperties(value.GetType()))
            {
                if (p.PropertyType == typeof(DataServiceStreamLink) || TypeInfo.IsNavigation(p)) continue;
                object v = p.GetValue(value);
                // Only set properties: those changed while tracked, and on insert also those given a value before.
                if (onlySet != null && !onlySet.Contains(p.Name) && !(isInsert && v != null)) continue;
                o[p.Name] = ToJson(context, v, p.PropertyType, false);
            }
            return o;
        }
    }

    /// <summary>Turns OData JSON responses into client objects and keeps the context's descriptors up to date.</summary>
    internal static class Materializer
    {
        [ThreadStatic] internal static int Applying;

        internal static List<T> ReadFeed<T>(DataServiceContext context, JToken token, MergeOption merge)
        {
            var result = new List<T>();
            if (token == null) return result;
            JToken items = token is JObject o && o["value"] is JArray a ? a : token;
            if (items is JArray array)
            {
                foreach (var item in array) result.Add((T)Convert(context, item, typeof(T), merge));
            }
            else
            {
                result.Add(ReadSingle<T>(context, token, merge));
            }
            return result;
        }

        internal static T ReadSingle<T>(DataServiceContext context, JToken token, MergeOption merge)
        {
            if (token == null) return default(T);
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            bool structured = t.IsClass && t != typeof(string) && t != typeof(byte[]) && TypeInfo.ElementOf(t) == null;
            if (token is JObject o && (!structured || (o["value"] != null && o.Properties().All(p => p.Name == "value" || p.Name.StartsWith("@")))))
            {
                token = o["value"];
            }
            return (T)Convert(context, token, typeof(T), merge);
        }

        internal static object Convert(DataServiceContext context, JToken token, Type target, MergeOption merge)
        {
            if (token == null || token.Type == JTokenType.Null) return target.IsValueType && Nullable.GetUnderlyingType(target) == null ? Activator.CreateInstance(target) : null;
            Type t = Nullable.GetUnderlyingType(target) ?? target;
            if (t == typeof(object)) return token.ToObject<object>();
            if (t == typeof(string)) return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
            if (t.IsEnum)
            {
                if (token.Type == JTokenType.Integer) return Enum.ToObject(t, (long)token);
                string s = (string)token;
                int q = s.IndexOf('\'');
                if (q >= 0) s = s.Substring(q + 1).TrimEnd('\'');
                return Enum.Parse(t, s, true);
            }
            if (t == typeof(DateTimeOffset)) return DateTimeOffset.Parse((string)token, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (t == typeof(DateTime)) return DateTimeOffset.Parse((string)token, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).DateTime;
            if (t == typeof(Microsoft.OData.Edm.Date)) return Microsoft.OData.Edm.Date.Parse(((string)token).Substring(0, Math.Min(10, ((string)token).Length)), CultureInfo.InvariantCulture);
            if (t == typeof(Microsoft.OData.Edm.TimeOfDay)) return Microsoft.OData.Edm.TimeOfDay.Parse((string)token, CultureInfo.InvariantCulture);
            if (t == typeof(Guid)) return Guid.Parse((string)token);
            if (t == typeof(byte[])) return System.Convert.FromBase64String((string)token);
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(((JValue)token).Value, t, CultureInfo.InvariantCulture);
            Type element = TypeInfo.ElementOf(t);
            if (element != null && token is JArray array)
            {
                var items = array.Select(i => Convert(context, i, element, merge)).ToList();
                if (t.IsArray)
                {
                    var arr = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                    return arr;
                }
                object collection = t.IsInterface ? Activator.CreateInstance(typeof(List<>).MakeGenericType(element)) : CreateCollection(t);
                var add = collection.GetType().GetMethod("Add", new[] { element });
                foreach (var item in items) add.Invoke(collection, new[] { item });
                return collection;
            }
            if (token is JObject obj) return ReadObject(context, obj, t, merge);
            throw new InvalidOperationException("Cannot read a " + token.Type + " value as " + t.FullName + ".");
        }

        private static object CreateCollection(Type t)
        {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(DataServiceCollection<>))
                return Activator.CreateInstance(t, BindingFlags.Public | BindingFlags.Instance, null, new object[] { null, TrackingMode.None }, null);
            return Activator.CreateInstance(t);
        }

        private static object ReadObject(DataServiceContext context, JObject o, Type expected, MergeOption merge)
        {
            Type actual = context.ClientType((string)o["@odata.type"], expected);
            if (!TypeInfo.IsEntity(actual) || merge == MergeOption.NoTracking)
            {
                object plain = Activator.CreateInstance(actual);
                Fill(context, plain, o, merge, null);
                return plain;
            }
            object fresh = Activator.CreateInstance(actual);
            Fill(context, fresh, o, merge, null);
            Uri identity = UriOf(context, o, "@odata.id") ?? UriOf(context, o, "@odata.editLink")
                ?? context.IdentityOf(actual.GetCustomAttribute<EntitySetAttribute>()?.EntitySet, fresh);
            bool isNew;
            var d = context.Attach(identity, () => fresh, out isNew);
            if (!isNew && (merge == MergeOption.OverwriteChanges || (merge == MergeOption.PreserveChanges && d.State == EntityStates.Unchanged)))
            {
                Fill(context, d.Entity, o, merge, null);
            }
            if (isNew || merge != MergeOption.AppendOnly) Links(context, d, o);
            return d.Entity;
        }

        /// <summary>Applies a POST response to the entity that was sent.</summary>
        internal static void ApplyTo(DataServiceContext context, EntityDescriptor d, JObject o)
        {
            if (o == null) return;
            Fill(context, d.Entity, o, MergeOption.OverwriteChanges, d);
            Uri identity = UriOf(context, o, "@odata.id") ?? UriOf(context, o, "@odata.editLink");
            if (identity != null) context.SetIdentity(d, identity);
            Links(context, d, o);
        }

        private static void Links(DataServiceContext context, EntityDescriptor d, JObject o)
        {
            d.EditLink = UriOf(context, o, "@odata.editLink") ?? d.EditLink ?? d.Identity;
            d.SelfLink = UriOf(context, o, "@odata.readLink") ?? d.EditLink;
            if (o["@odata.etag"] != null) d.ETag = (string)o["@odata.etag"];
            d.EditStreamUri = UriOf(context, o, "@odata.mediaEditLink") ?? d.EditStreamUri;
            d.ReadStreamUri = UriOf(context, o, "@odata.mediaReadLink") ?? d.ReadStreamUri;
            if (o["@odata.mediaEtag"] != null) d.StreamETag = (string)o["@odata.mediaEtag"];
            foreach (var p in TypeInfo.DataProperties(d.Entity.GetType()).Where(p => p.PropertyType == typeof(DataServiceStreamLink)))
            {
                var link = new DataServiceStreamLink(p.Name)
                {
                    EditLink = UriOf(context, o, p.Name + "@odata.mediaEditLink") ?? (d.EditLink == null ? null : new Uri(d.EditLink.OriginalString.TrimEnd('/') + "/" + p.Name)),
                    ContentType = (string)o[p.Name + "@odata.mediaContentType"],
                    ETag = (string)o[p.Name + "@odata.mediaEtag"]
                };
                link.SelfLink = UriOf(context, o, p.Name + "@odata.mediaReadLink") ?? link.EditLink;
                d.StreamDescriptors[p.Name] = link;
                Applying++;
                try { p.SetValue(d.Entity, link); } finally { Applying--; }
            }
        }

        private static Uri UriOf(DataServiceContext context, JObject o, string annotation)
        {
            string s = (string)o[annotation];
            if (string.IsNullOrEmpty(s)) return null;
            return Uri.IsWellFormedUriString(s, UriKind.Absolute) ? new Uri(s) : context.ResolvePath(s);
        }

        private static void Fill(DataServiceContext context, object instance, JObject o, MergeOption merge, EntityDescriptor d)
        {
            Type t = instance.GetType();
            Applying++;
            try
            {
                foreach (var jp in o.Properties())
                {
                    if (jp.Name.IndexOf('@') >= 0) continue;
                    var p = t.GetProperty(jp.Name, BindingFlags.Public | BindingFlags.Instance);
                    if (p == null || !p.CanWrite || p.PropertyType == typeof(DataServiceStreamLink)) continue;
                    object value = Convert(context, jp.Value, p.PropertyType, merge);
                    object current = p.CanRead ? p.GetValue(instance) : null;
                    if (current is IDataServiceCollectionLoad existing && value is IEnumerable items)
                    {
                        existing.LoadItems(items, context);
                    }
                    else
                    {
                        p.SetValue(instance, value);
                    }
                }
            }
            finally { Applying--; }
        }
    }
}
