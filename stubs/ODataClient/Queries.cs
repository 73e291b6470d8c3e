// Stand-in for Microsoft.OData.Client 7.x: queries, the LINQ provider that writes OData URIs, and operations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace Microsoft.OData.Client
{
    public abstract class DataServiceRequest
    {
        public abstract Uri RequestUri { get; }
        public abstract Type ElementType { get; }
    }

    /// <summary>A query on a resource path with OData query options; LINQ operators add $filter, $orderby, $top and $skip.</summary>
    public class DataServiceQuery<TElement> : DataServiceRequest, IOrderedQueryable<TElement>
    {
        private readonly List<KeyValuePair<string, string>> options;

        internal DataServiceQuery(DataServiceContext context, string path, List<KeyValuePair<string, string>> options, bool isComposable)
        {
            Context = context;
            Path = path;
            this.options = options ?? new List<KeyValuePair<string, string>>();
            IsComposable = isComposable;
            Expression = Expression.Constant(this);
            Provider = new DataServiceQueryProvider(context);
        }

        public DataServiceContext Context { get; }
        internal string Path { get; }
        public bool IsComposable { get; }
        internal IEnumerable<KeyValuePair<string, string>> Options => options;
        public Expression Expression { get; }
        public IQueryProvider Provider { get; }
        public override Type ElementType => typeof(TElement);

        public override Uri RequestUri
        {
            get
            {
                string query = string.Join("&", options.Select(o => o.Key + "=" + Uri.EscapeDataString(o.Value)));
                return Context.ResolvePath(Path + (query.Length > 0 ? "?" + query : ""));
            }
        }

        internal string Option(string name) { return options.Where(o => o.Key == name).Select(o => o.Value).FirstOrDefault(); }

        internal DataServiceQuery<TElement> With(string name, string value, bool replace)
        {
            var copy = options.Where(o => !(replace && o.Key == name)).ToList();
            copy.Add(new KeyValuePair<string, string>(name, value));
            return new DataServiceQuery<TElement>(Context, Path, copy, IsComposable);
        }

        public DataServiceQuery<TElement> AddQueryOption(string name, object value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("The option name is empty.", nameof(name));
            string text = value as string ?? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            string existing = Option(name);
            // Two $filter options are joined with "and", as the real client does.
            if (name == "$filter" && existing != null) return With(name, "(" + existing + ") and (" + text + ")", true);
            return With(name, text, false);
        }

        public DataServiceQuery<TElement> Expand(string path)
        {
            string existing = Option("$expand");
            return With("$expand", existing == null ? path : existing + "," + path, true);
        }

        public DataServiceQuery<TElement> Expand<TTarget>(Expression<Func<TElement, TTarget>> navigationPropertyAccessor)
        {
            return Expand(FilterWriter.MemberPath(navigationPropertyAccessor.Body));
        }

        /// <summary>The absolute URI of this query followed by one more segment.</summary>
        public string AppendRequestUri(string nextSegment) { return Context.ResolvePath(Path + "/" + nextSegment).AbsoluteUri; }

        /// <summary>Key path of one entity of this set, e.g. XlrTemplateSet('T1').</summary>
        public string GetKeyPath(string keyString) { return Path + keyString; }

        public DataServiceQuerySingle<T> CreateFunctionQuerySingle<T>(string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            if (!IsComposable) throw new NotSupportedException("The previous function is not composable.");
            return new DataServiceQuerySingle<T>(Context, Context.FunctionPath(Path, functionName, parameters), isComposable);
        }

        public IEnumerable<TElement> Execute()
        {
            return new QueryOperationResponse<TElement>(this, Context.Execute<TElement>(RequestUri));
        }

        public IEnumerator<TElement> GetEnumerator() { return Execute().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public override string ToString() { return RequestUri.ToString(); }
    }

    /// <summary>Turns Where/OrderBy/Take/Skip/identity Select into query options; anything else runs in memory on the results.</summary>
    internal sealed class DataServiceQueryProvider : IQueryProvider
    {
        private readonly DataServiceContext context;
        internal DataServiceQueryProvider(DataServiceContext context) { this.context = context; }

        public IQueryable<T> CreateQuery<T>(Expression expression)
        {
            var translated = Translate<T>(expression);
            // An operator that cannot become a query option falls back to LINQ to Objects over the
            // fetched results in this stub. This includes a throwing FilterWriter, Where after
            // Take or Skip, and any non-identity Select. The library's provider throws
            // NotSupportedException for expressions it cannot write into the URI.
            return translated ?? (IQueryable<T>)new EnumerableQuery<T>(expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type element = TypeInfo.ElementOf(expression.Type);
            return (IQueryable)GetType().GetMethods().First(m => m.Name == "CreateQuery" && m.IsGenericMethod).MakeGenericMethod(element).Invoke(this, new object[] { expression });
        }

        public TResult Execute<TResult>(Expression expression)
        {
            return ((IQueryProvider)new EnumerableQuery<TResult>(Expression.Constant(new TResult[0]))).Execute<TResult>(expression);
        }

        public object Execute(Expression expression)
        {
            return GetType().GetMethods().First(m => m.Name == "Execute" && m.IsGenericMethod).MakeGenericMethod(expression.Type).Invoke(this, new object[] { expression });
        }

        private DataServiceQuery<T> Translate<T>(Expression expression)
        {
            var call = expression as MethodCallExpression;
            if (call == null || call.Method.DeclaringType != typeof(Queryable)) return null;
            var source = (call.Arguments[0] as ConstantExpression)?.Value as DataServiceQuery<T>;
            if (source == null || !source.IsComposable) return null;
            bool paged = source.Option("$top") != null || source.Option("$skip") != null;
            LambdaExpression lambda = call.Arguments.Count > 1 ? StripQuotes(call.Arguments[1]) as LambdaExpression : null;
            try
            {
                switch (call.Method.Name)
                {
                    case "Where":
                        if (paged || lambda == null || lambda.Parameters.Count != 1) return null;
                        return source.AddQueryOption("$filter", new FilterWriter(context, lambda.Parameters[0]).Write(lambda.Body));
                    case "Select":
                        // Only an identity projection stays on the server. Any other Select runs
                        // in memory, whereas the library writes projections as $select, adding
                        // $expand for navigation properties.
                        return lambda != null && lambda.Body == lambda.Parameters[0] ? source : null;
                    case "OrderBy":
                    case "OrderByDescending":
                        if (paged || lambda == null) return null;
                        return source.With("$orderby", FilterWriter.MemberPath(lambda.Body) + (call.Method.Name.EndsWith("Descending") ? " desc" : ""), true);
                    case "ThenBy":
                    case "ThenByDescending":
                        if (paged || lambda == null || source.Option("$orderby") == null) return null;
                        return source.With("$orderby", source.Option("$orderby") + "," + FilterWriter.MemberPath(lambda.Body) + (call.Method.Name.EndsWith("Descending") ? " desc" : ""), true);
                    case "Take":
                        return source.Option("$top") != null ? null : source.With("$top", Evaluate(call.Arguments[1]).ToString(), true);
                    case "Skip":
                        return paged ? null : source.With("$skip", Evaluate(call.Arguments[1]).ToString(), true);
                }
            }
            catch (NotSupportedException)
            {
            }
            return null;
        }

        internal static Expression StripQuotes(Expression e)
        {
            while (e.NodeType == ExpressionType.Quote) e = ((UnaryExpression)e).Operand;
            return e;
        }

        internal static object Evaluate(Expression e)
        {
            if (e is ConstantExpression c) return c.Value;
            return Expression.Lambda(e).Compile().DynamicInvoke();
        }
    }

    /// <summary>Writes a LINQ predicate as an OData $filter expression.</summary>
    internal sealed class FilterWriter
    {
        private readonly DataServiceContext context;
        private readonly ParameterExpression parameter;
        internal FilterWriter(DataServiceContext context, ParameterExpression parameter) { this.context = context; this.parameter = parameter; }

        internal static string MemberPath(Expression e)
        {
            var parts = new List<string>();
            while (e is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked)) e = u.Operand;
            while (e is MemberExpression m) { parts.Insert(0, m.Member.Name); e = m.Expression; }
            if (!(e is ParameterExpression)) throw new NotSupportedException("Only member access on the query element is supported.");
            return string.Join("/", parts);
        }

        private bool UsesParameter(Expression e)
        {
            bool found = false;
            new ParameterFinder(parameter, () => found = true).Visit(e);
            return found;
        }

        internal string Write(Expression e)
        {
            if (!UsesParameter(e)) return ODataLiteral.Format(context, DataServiceQueryProvider.Evaluate(e));
            switch (e.NodeType)
            {
                case ExpressionType.Convert:
                case ExpressionType.ConvertChecked:
                    return Write(((UnaryExpression)e).Operand);
                case ExpressionType.Not:
                    return "not (" + Write(((UnaryExpression)e).Operand) + ")";
                case ExpressionType.MemberAccess:
                    var m = (MemberExpression)e;
                    if (m.Member.Name == "Value" && Nullable.GetUnderlyingType(m.Expression.Type) != null) return Write(m.Expression);
                    if (m.Member.Name == "HasValue" && Nullable.GetUnderlyingType(m.Expression.Type) != null) return Write(m.Expression) + " ne null";
                    if (m.Member.Name == "Length" && m.Expression.Type == typeof(string)) return "length(" + Write(m.Expression) + ")";
                    return MemberPath(e);
                case ExpressionType.Call:
                    return WriteCall((MethodCallExpression)e);
            }
            if (e is BinaryExpression b)
            {
                string op;
                switch (b.NodeType)
                {
                    case ExpressionType.Equal: op = "eq"; break;
                    case ExpressionType.NotEqual: op = "ne"; break;
                    case ExpressionType.GreaterThan: op = "gt"; break;
                    case ExpressionType.GreaterThanOrEqual: op = "ge"; break;
                    case ExpressionType.LessThan: op = "lt"; break;
                    case ExpressionType.LessThanOrEqual: op = "le"; break;
                    case ExpressionType.AndAlso: case ExpressionType.And: op = "and"; break;
                    case ExpressionType.OrElse: case ExpressionType.Or: op = "or"; break;
                    case ExpressionType.Add: op = "add"; break;
                    case ExpressionType.Subtract: op = "sub"; break;
                    case ExpressionType.Multiply: op = "mul"; break;
                    case ExpressionType.Divide: op = "div"; break;
                    case ExpressionType.Modulo: op = "mod"; break;
                    default: throw new NotSupportedException("Operator " + b.NodeType + " is not supported.");
                }
                // string.Compare(a, b) > 0 style comparisons.
                if (b.Left is MethodCallExpression cmp && cmp.Method.Name == "Compare" && cmp.Method.DeclaringType == typeof(string) && b.Right is ConstantExpression zero && Equals(zero.Value, 0))
                {
                    return Write(cmp.Arguments[0]) + " " + op + " " + Write(cmp.Arguments[1]);
                }
                bool group = op == "and" || op == "or";
                // An enum member compared with a lifted (numeric) constant is written as the member.
                Type enumType = EnumOf(b.Left) ?? EnumOf(b.Right);
                string left = enumType != null && !UsesParameter(b.Left) ? EnumLiteral(enumType, b.Left) : Write(b.Left);
                string right = enumType != null && !UsesParameter(b.Right) ? EnumLiteral(enumType, b.Right) : Write(b.Right);
                return group ? "(" + left + ") " + op + " (" + right + ")" : left + " " + op + " " + right;
            }
            throw new NotSupportedException("Expression " + e.NodeType + " is not supported in a filter.");
        }

        private static Type EnumOf(Expression e)
        {
            while (e is UnaryExpression u && (u.NodeType == ExpressionType.Convert || u.NodeType == ExpressionType.ConvertChecked)) e = u.Operand;
            Type t = Nullable.GetUnderlyingType(e.Type) ?? e.Type;
            return t.IsEnum && !(e is ConstantExpression) ? t : null;
        }

        private string EnumLiteral(Type enumType, Expression e)
        {
            object value = DataServiceQueryProvider.Evaluate(e);
            return ODataLiteral.Format(context, value == null ? null : Enum.ToObject(enumType, Convert.ToInt64(value)));
        }

        private string WriteCall(MethodCallExpression c)
        {
            string name = c.Method.Name;
            if (c.Method.DeclaringType == typeof(string))
            {
                switch (name)
                {
                    case "Contains": return "contains(" + Write(c.Object) + "," + Write(c.Arguments[0]) + ")";
                    case "StartsWith": return "startswith(" + Write(c.Object) + "," + Write(c.Arguments[0]) + ")";
                    case "EndsWith": return "endswith(" + Write(c.Object) + "," + Write(c.Arguments[0]) + ")";
                    case "ToLower": case "ToLowerInvariant": return "tolower(" + Write(c.Object) + ")";
                    case "ToUpper": case "ToUpperInvariant": return "toupper(" + Write(c.Object) + ")";
                    case "Trim": return "trim(" + Write(c.Object) + ")";
                    case "Equals": return Write(c.Object ?? c.Arguments[0]) + " eq " + Write(c.Object == null ? c.Arguments[1] : c.Arguments[0]);
                    case "IsNullOrEmpty": return "(" + Write(c.Arguments[0]) + " eq null or " + Write(c.Arguments[0]) + " eq '')";
                }
            }
            if (name == "Contains")
            {
                // list.Contains(p.X) becomes (X eq a or X eq b ...).
                Expression list = c.Object ?? c.Arguments[0];
                Expression item = c.Object == null ? c.Arguments[1] : c.Arguments[0];
                if (!UsesParameter(list))
                {
                    string member = Write(item);
                    var values = ((IEnumerable)DataServiceQueryProvider.Evaluate(list)).Cast<object>().Select(v => member + " eq " + ODataLiteral.Format(context, v)).ToList();
                    return values.Count == 0 ? "false" : "(" + string.Join(" or ", values) + ")";
                }
            }
            if (name == "Equals" && c.Object != null && c.Arguments.Count == 1) return Write(c.Object) + " eq " + Write(c.Arguments[0]);
            throw new NotSupportedException("Method " + name + " is not supported in a filter.");
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            private readonly ParameterExpression parameter; private readonly Action found;
            internal ParameterFinder(ParameterExpression parameter, Action found) { this.parameter = parameter; this.found = found; }
            protected override Expression VisitParameter(ParameterExpression node) { if (node == parameter) found(); return node; }
        }
    }

    /// <summary>A query that addresses one entity or one function result.</summary>
    public class DataServiceQuerySingle<TElement>
    {
        private readonly List<KeyValuePair<string, string>> options;

        public DataServiceQuerySingle(DataServiceContext context, string path) : this(context, path, true) { }

        public DataServiceQuerySingle(DataServiceContext context, string path, bool isComposable)
        {
            Context = context; Path = path; IsComposable = isComposable; options = new List<KeyValuePair<string, string>>();
        }

        public DataServiceQuerySingle(DataServiceQuerySingle<TElement> query)
        {
            Context = query.Context; Path = query.Path; IsComposable = query.IsComposable; options = new List<KeyValuePair<string, string>>(query.options);
        }

        public DataServiceContext Context { get; }
        internal string Path { get; }
        public bool IsComposable { get; }

        public Uri RequestUri
        {
            get
            {
                string query = string.Join("&", options.Select(o => o.Key + "=" + Uri.EscapeDataString(o.Value)));
                return Context.ResolvePath(Path + (query.Length > 0 ? "?" + query : ""));
            }
        }

        /// <summary>The path of this single followed by one more segment (navigation, bound operation).</summary>
        public string GetPath(string nextSegment) { return nextSegment == null ? Path : Path + "/" + nextSegment; }

        /// <summary>The absolute URI of this single followed by one more segment.</summary>
        public string AppendRequestUri(string nextSegment) { return Context.ResolvePath(GetPath(nextSegment)).AbsoluteUri; }

        public DataServiceQuerySingle<TElement> Expand(string path)
        {
            var copy = new DataServiceQuerySingle<TElement>(this);
            int i = copy.options.FindIndex(o => o.Key == "$expand");
            if (i >= 0) copy.options[i] = new KeyValuePair<string, string>("$expand", copy.options[i].Value + "," + path);
            else copy.options.Add(new KeyValuePair<string, string>("$expand", path));
            return copy;
        }

        public DataServiceQuerySingle<TElement> Expand<TTarget>(Expression<Func<TElement, TTarget>> navigationPropertyAccessor)
        {
            return Expand(FilterWriter.MemberPath(navigationPropertyAccessor.Body));
        }

        public DataServiceQuerySingle<TElement> AddQueryOption(string name, object value)
        {
            var copy = new DataServiceQuerySingle<TElement>(this);
            copy.options.Add(new KeyValuePair<string, string>(name, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
            return copy;
        }

        public DataServiceQuerySingle<T> CreateFunctionQuerySingle<T>(string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            if (!IsComposable) throw new NotSupportedException("The previous function is not composable.");
            return new DataServiceQuerySingle<T>(Context, Context.FunctionPath(Path, functionName, parameters), isComposable);
        }

        /// <summary>Runs the request and reads its one result.</summary>
        public TElement GetValue()
        {
            var response = Context.Send("GET", RequestUri, null, null, null);
            if (response == null || response.Content.Length == 0) return default(TElement);
            return Materializer.ReadSingle<TElement>(Context, Json.Parse(response.Content), Context.MergeOption);
        }
    }

    /// <summary>An action without a return value (POST with the parameters as a JSON body).</summary>
    public sealed class DataServiceActionQuery
    {
        private readonly DataServiceContext context;
        private readonly BodyOperationParameter[] parameters;

        public DataServiceActionQuery(DataServiceContext context, string requestUriString, params BodyOperationParameter[] parameters)
        {
            this.context = context; this.parameters = parameters; RequestUri = context.ResolvePath(requestUriString);
        }

        public Uri RequestUri { get; }
        public OperationResponse Execute() { return context.Execute(RequestUri, "POST", parameters); }
    }

    /// <summary>An action returning one value.</summary>
    public sealed class DataServiceActionQuerySingle<T>
    {
        private readonly DataServiceContext context;
        private readonly BodyOperationParameter[] parameters;

        public DataServiceActionQuerySingle(DataServiceContext context, string requestUriString, params BodyOperationParameter[] parameters)
        {
            this.context = context; this.parameters = parameters; RequestUri = context.ResolvePath(requestUriString);
        }

        public Uri RequestUri { get; }
        public T GetValue() { return context.Execute<T>(RequestUri, "POST", true, parameters).FirstOrDefault(); }
    }

    /// <summary>An action returning a collection.</summary>
    public sealed class DataServiceActionQuery<T> : IEnumerable<T>
    {
        private readonly DataServiceContext context;
        private readonly BodyOperationParameter[] parameters;

        public DataServiceActionQuery(DataServiceContext context, string requestUriString, params BodyOperationParameter[] parameters)
        {
            this.context = context; this.parameters = parameters; RequestUri = context.ResolvePath(requestUriString);
        }

        public Uri RequestUri { get; }
        public IEnumerable<T> Execute() { return context.Execute<T>(RequestUri, "POST", false, parameters); }
        public IEnumerator<T> GetEnumerator() { return Execute().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class QueryOperationResponse : IEnumerable
    {
        private readonly IEnumerable results;
        internal QueryOperationResponse(DataServiceRequest query, IEnumerable results) { Query = query; this.results = results; }
        public DataServiceRequest Query { get; }
        public Exception Error { get; internal set; }
        public IEnumerator GetEnumerator() { return results.GetEnumerator(); }
    }

    public sealed class QueryOperationResponse<T> : QueryOperationResponse, IEnumerable<T>
    {
        private readonly IEnumerable<T> items;
        internal QueryOperationResponse(DataServiceRequest query, IEnumerable<T> results) : base(query, results) { items = results; }
        public new IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
    }
}
