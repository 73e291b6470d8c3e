// Stand-in for Microsoft.OData.Client 7.x: the context that tracks entities and talks OData v4 JSON over HTTP.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Microsoft.OData.Client
{
    public class DataServiceContext
    {
        private readonly List<EntityDescriptor> descriptors = new List<EntityDescriptor>();
        private readonly Dictionary<object, EntityDescriptor> byEntity = new Dictionary<object, EntityDescriptor>(ReferenceComparer.Instance);
        private readonly Dictionary<string, EntityDescriptor> byIdentity = new Dictionary<string, EntityDescriptor>(StringComparer.Ordinal);
        private readonly object sync = new object();
        private Uri baseUri;

        public DataServiceContext() : this(null, ODataProtocolVersion.V4) { }
        public DataServiceContext(Uri serviceRoot) : this(serviceRoot, ODataProtocolVersion.V4) { }
        public DataServiceContext(Uri serviceRoot, ODataProtocolVersion maxProtocolVersion)
        {
            BaseUri = serviceRoot;
            MaxProtocolVersion = maxProtocolVersion;
            Format = new DataServiceClientFormat();
            Configurations = new DataServiceClientConfigurations();
            EntityTracker = new EntityTracker(this);
            Timeout = 0;
        }

        public Uri BaseUri
        {
            get { return baseUri; }
            set { baseUri = value == null ? null : (value.OriginalString.EndsWith("/") ? value : new Uri(value.OriginalString + "/", UriKind.Absolute)); }
        }
        public ODataProtocolVersion MaxProtocolVersion { get; }
        public Func<Type, string> ResolveName { get; set; }
        public Func<string, Type> ResolveType { get; set; }
        public DataServiceClientFormat Format { get; }
        public DataServiceClientConfigurations Configurations { get; }
        public EntityTracker EntityTracker { get; }
        public ICredentials Credentials { get; set; }
        public int Timeout { get; set; }
        public bool IgnoreResourceNotFoundException { get; set; }
        public MergeOption MergeOption { get; set; }
        public EntityParameterSendOption EntityParameterSendOption { get; set; }
        public SaveChangesOptions SaveChangesDefaultOptions { get; set; }
        public event EventHandler<ReceivingResponseEventArgs> ReceivingResponse;

        // ---- queries and operations -------------------------------------------------------------

        public DataServiceQuery<T> CreateQuery<T>(string entitySetName) { return CreateQuery<T>(entitySetName, true); }

        public DataServiceQuery<T> CreateQuery<T>(string resourcePath, bool isComposable)
        {
            return new DataServiceQuery<T>(this, resourcePath, null, isComposable);
        }

        public DataServiceQuerySingle<T> CreateFunctionQuerySingle<T>(string path, string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuerySingle<T>(this, FunctionPath(path, functionName, parameters), isComposable);
        }

        internal string FunctionPath(string path, string functionName, UriOperationParameter[] parameters)
        {
            var args = string.Join(",", (parameters ?? new UriOperationParameter[0]).Select(p => p.Name + "=" + Uri.EscapeDataString(ODataLiteral.Format(this, p.Value))));
            string segment = functionName + "(" + args + ")";
            return string.IsNullOrEmpty(path) ? segment : path.TrimEnd('/') + "/" + segment;
        }

        public IEnumerable<T> Execute<T>(Uri requestUri)
        {
            // A failed read surfaces here as the DataServiceClientException thrown by Send. The
            // library wraps query failures in a DataServiceQueryException.
            var response = Send("GET", requestUri, null, null, null);
            if (response == null) return new List<T>();
            return Materializer.ReadFeed<T>(this, Json.Parse(response.Content), MergeOption);
        }

        public OperationResponse Execute(Uri requestUri, string httpMethod, params OperationParameter[] operationParameters)
        {
            var response = Send(httpMethod, requestUri, BodyOf(operationParameters), null, null);
            return new OperationResponse(response.StatusCode, response.Headers.ToDictionary(h => h.Key, h => h.Value));
        }

        public IEnumerable<T> Execute<T>(Uri requestUri, string httpMethod, bool singleResult, params OperationParameter[] operationParameters)
        {
            var response = Send(httpMethod, requestUri, BodyOf(operationParameters), null, null);
            if (response == null || response.Content.Length == 0) return new List<T>();
            JToken token = Json.Parse(response.Content);
            if (singleResult) return new List<T> { Materializer.ReadSingle<T>(this, token, MergeOption) };
            return Materializer.ReadFeed<T>(this, token, MergeOption);
        }

        private byte[] BodyOf(OperationParameter[] operationParameters)
        {
            var bodyParameters = (operationParameters ?? new OperationParameter[0]).OfType<BodyOperationParameter>().ToList();
            if (bodyParameters.Count == 0) return null;
            var body = new JObject();
            foreach (var p in bodyParameters) body[p.Name] = Serializer.ToJson(this, p.Value, null, false);
            return Encoding.UTF8.GetBytes(body.ToString(Newtonsoft.Json.Formatting.None));
        }

        internal Uri ResolvePath(string path)
        {
            if (Uri.IsWellFormedUriString(path, UriKind.Absolute)) return new Uri(path);
            return new Uri(BaseUri.OriginalString + path.TrimStart('/'));
        }

        protected Type DefaultResolveType(string typeName, string fullNamespace, string languageDependentNamespace)
        {
            if (typeName == null) return null;
            typeName = typeName.TrimStart('#');
            if (!typeName.StartsWith(fullNamespace + ".", StringComparison.Ordinal)) return null;
            string clrName = languageDependentNamespace + typeName.Substring(fullNamespace.Length);
            return GetType().Assembly.GetType(clrName, false) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(clrName, false)).FirstOrDefault(t => t != null);
        }

        internal string ServerTypeName(Type type)
        {
            return ResolveName != null ? ResolveName(type) : type.FullName;
        }

        internal Type ClientType(string serverName, Type expected)
        {
            if (string.IsNullOrEmpty(serverName) || ResolveType == null) return expected;
            Type t = ResolveType(serverName.TrimStart('#'));
            return t != null && expected.IsAssignableFrom(t) ? t : expected;
        }

        // ---- tracking ---------------------------------------------------------------------------

        public EntityDescriptor GetEntityDescriptor(object entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            lock (sync)
            {
                EntityDescriptor d;
                return byEntity.TryGetValue(entity, out d) && d.State != EntityStates.Detached ? d : null;
            }
        }

        public bool TryGetUri(object entity, out Uri identity)
        {
            var d = GetEntityDescriptor(entity);
            identity = d?.Identity ?? d?.EditLink;
            return identity != null;
        }

        public void AddObject(string entitySetName, object entity)
        {
            if (string.IsNullOrEmpty(entitySetName)) throw new ArgumentException("The entity set name is empty.", nameof(entitySetName));
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            lock (sync)
            {
                if (GetEntityDescriptor(entity) != null) throw new InvalidOperationException("The context is already tracking the entity.");
                var d = new EntityDescriptor(entity) { EntitySetName = entitySetName, State = EntityStates.Added };
                Track(d);
            }
            SetContextOf(entity);
        }

        internal void PropertyChangedOn(object entity, string property)
        {
            var d = GetEntityDescriptor(entity);
            if (d == null) return;
            d.ChangedProperties.Add(property);
            if (d.State == EntityStates.Unchanged) d.State = EntityStates.Modified;
        }

        public void DeleteObject(object entity)
        {
            var d = GetEntityDescriptor(entity) ?? throw new InvalidOperationException("The context is not tracking the entity.");
            if (d.State == EntityStates.Added) Detach(entity);
            else d.State = EntityStates.Deleted;
        }

        public bool Detach(object entity)
        {
            lock (sync)
            {
                EntityDescriptor d;
                if (!byEntity.TryGetValue(entity, out d)) return false;
                byEntity.Remove(entity);
                descriptors.Remove(d);
                if (d.Identity != null) byIdentity.Remove(d.Identity.AbsoluteUri);
                d.State = EntityStates.Detached;
                return true;
            }
        }

        private void Track(EntityDescriptor d)
        {
            byEntity[d.Entity] = d;
            descriptors.Add(d);
            if (d.Identity != null) byIdentity[d.Identity.AbsoluteUri] = d;
        }

        private void SetContextOf(object entity)
        {
            if (entity is BaseEntityType b) b.Context = this;
        }

        /// <summary>Finds the tracked instance with this identity, or tracks the new one (materializer).</summary>
        internal EntityDescriptor Attach(Uri identity, Func<object> create, out bool isNew)
        {
            lock (sync)
            {
                EntityDescriptor d;
                if (identity != null && byIdentity.TryGetValue(identity.AbsoluteUri, out d) && d.State != EntityStates.Detached)
                {
                    isNew = false;
                    return d;
                }
                object entity = create();
                d = new EntityDescriptor(entity) { Identity = identity, EditLink = identity, State = EntityStates.Unchanged };
                Track(d);
                SetContextOf(entity);
                isNew = true;
                return d;
            }
        }

        internal Uri IdentityOf(string entitySetName, object entity)
        {
            if (string.IsNullOrEmpty(entitySetName)) return null;
            string key = Serializer.GetKeyStringOf(this, entity);
            return key == null ? null : ResolvePath(entitySetName + key);
        }

        internal void SetIdentity(EntityDescriptor d, Uri identity)
        {
            lock (sync)
            {
                if (d.Identity != null) byIdentity.Remove(d.Identity.AbsoluteUri);
                d.Identity = identity;
                if (identity != null) byIdentity[identity.AbsoluteUri] = d;
            }
        }

        // ---- streams ----------------------------------------------------------------------------

        public void SetSaveStream(object entity, Stream stream, bool closeStream, DataServiceRequestArgs args)
        {
            SetSaveStream(entity, null, stream, closeStream, args);
        }

        public void SetSaveStream(object entity, Stream stream, bool closeStream, string contentType, string slug)
        {
            var args = new DataServiceRequestArgs { ContentType = contentType };
            if (slug != null) args.Slug = slug;
            SetSaveStream(entity, null, stream, closeStream, args);
        }

        public void SetSaveStream(object entity, string name, Stream stream, bool closeStream, string contentType)
        {
            SetSaveStream(entity, name, stream, closeStream, new DataServiceRequestArgs { ContentType = contentType });
        }

        public void SetSaveStream(object entity, string name, Stream stream, bool closeStream, DataServiceRequestArgs args)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            var d = GetEntityDescriptor(entity) ?? throw new InvalidOperationException("The context is not tracking the entity.");
            d.PendingStream = new SaveStream { Stream = stream, Close = closeStream, Args = args ?? new DataServiceRequestArgs(), Name = name };
            if (d.State == EntityStates.Unchanged) d.State = EntityStates.Modified;
        }

        public Uri GetReadStreamUri(object entity)
        {
            var d = GetEntityDescriptor(entity) ?? throw new InvalidOperationException("The context is not tracking the entity.");
            return d.ReadStreamUri ?? d.EditStreamUri ?? (d.EditLink == null ? null : new Uri(d.EditLink.OriginalString.TrimEnd('/') + "/$value"));
        }

        public Uri GetReadStreamUri(object entity, string name)
        {
            var d = GetEntityDescriptor(entity) ?? throw new InvalidOperationException("The context is not tracking the entity.");
            DataServiceStreamLink link;
            if (d.StreamDescriptors.TryGetValue(name, out link)) return link.SelfLink ?? link.EditLink;
            return d.EditLink == null ? null : new Uri(d.EditLink.OriginalString.TrimEnd('/') + "/" + name);
        }

        // ---- saving -----------------------------------------------------------------------------

        public DataServiceResponse SaveChanges() { return SaveChanges(SaveChangesDefaultOptions); }

        /// <summary>
        /// Sends every pending change, one request each in the order they were made (batch options
        /// are accepted but the changes go out as single requests).
        /// </summary>
        public DataServiceResponse SaveChanges(SaveChangesOptions options)
        {
            var responses = new List<OperationResponse>();
            List<EntityDescriptor> pending;
            lock (sync) pending = descriptors.Where(d => d.State != EntityStates.Unchanged || d.PendingStream != null).ToList();
            // In this stub, EntityParameterSendOption also switches SaveChanges to sending only
            // set properties. In the library it only governs how entity parameters of operations
            // are sent.
            bool onlySet = (options & SaveChangesOptions.PostOnlySetProperties) != 0 || EntityParameterSendOption != EntityParameterSendOption.SendFullProperties;
            foreach (var d in pending)
            {
                try
                {
                    responses.Add(SaveOne(d, onlySet, (options & SaveChangesOptions.ReplaceOnUpdate) != 0));
                }
                catch (Exception ex) when ((options & SaveChangesOptions.ContinueOnError) != 0)
                {
                    responses.Add(new ChangeOperationResponse(ex is DataServiceClientException c ? c.StatusCode : 500, new Dictionary<string, string>(), d) { Error = ex });
                }
                catch (DataServiceClientException ex)
                {
                    throw new DataServiceRequestException("An error occurred while processing this request.", ex);
                }
            }
            return new DataServiceResponse(responses);
        }

        private OperationResponse SaveOne(EntityDescriptor d, bool onlySet, bool replace)
        {
            ReceivedResponse response = null;
            switch (d.State)
            {
                case EntityStates.Added:
                    Uri target = ResolvePath(d.EntitySetName);
                    var body = Serializer.EntityToJson(this, d.Entity, onlySet ? d.ChangedProperties : null, true);
                    response = Send("POST", target, Encoding.UTF8.GetBytes(body.ToString(Newtonsoft.Json.Formatting.None)), null, d);
                    if (response.Content.Length > 0) Materializer.ApplyTo(this, d, Json.Parse(response.Content) as JObject);
                    if (d.Identity == null)
                    {
                        string location = response.Header("Location") ?? response.Header("OData-EntityId");
                        SetIdentity(d, location != null ? new Uri(location) : IdentityOf(d.EntitySetName, d.Entity));
                        d.EditLink = d.EditLink ?? d.Identity;
                    }
                    break;
                case EntityStates.Modified:
                    if (d.ChangedProperties.Count > 0 || d.PendingStream == null)
                    {
                        var patch = Serializer.EntityToJson(this, d.Entity, replace ? null : d.ChangedProperties, false);
                        response = Send(replace ? "PUT" : "PATCH", d.EditLink, Encoding.UTF8.GetBytes(patch.ToString(Newtonsoft.Json.Formatting.None)), d.ETag, d);
                        string etag = response.Header("ETag");
                        if (etag != null) d.ETag = etag;
                    }
                    break;
                case EntityStates.Deleted:
                    response = Send("DELETE", d.EditLink, null, d.ETag, d);
                    Detach(d.Entity);
                    return new ChangeOperationResponse(response.StatusCode, response.Headers, d);
            }
            if (d.PendingStream != null)
            {
                var s = d.PendingStream;
                d.PendingStream = null;
                Uri streamUri;
                DataServiceStreamLink link = null;
                if (s.Name == null) streamUri = d.EditStreamUri ?? new Uri(d.EditLink.OriginalString.TrimEnd('/') + "/$value");
                else streamUri = d.StreamDescriptors.TryGetValue(s.Name, out link) && link.EditLink != null ? link.EditLink : new Uri(d.EditLink.OriginalString.TrimEnd('/') + "/" + s.Name);
                byte[] bytes;
                using (var ms = new MemoryStream()) { s.Stream.CopyTo(ms); bytes = ms.ToArray(); }
                if (s.Close) s.Stream.Dispose();
                var headers = new Dictionary<string, string>(s.Args.Headers, StringComparer.OrdinalIgnoreCase);
                if (!headers.ContainsKey("Content-Type")) headers["Content-Type"] = "application/octet-stream";
                response = Send("PUT", streamUri, bytes, null, d, headers);
                if (link != null && response.Header("ETag") != null) link.ETag = response.Header("ETag");
            }
            d.ChangedProperties.Clear();
            d.State = EntityStates.Unchanged;
            return new ChangeOperationResponse(response?.StatusCode ?? 204, response?.Headers ?? new Dictionary<string, string>(), d);
        }

        // ---- transport --------------------------------------------------------------------------

        internal sealed class ReceivedResponse
        {
            internal int StatusCode;
            internal Dictionary<string, string> Headers;
            internal byte[] Content;
            internal string Header(string name) { string v; return Headers.TryGetValue(name, out v) ? v : null; }
        }

        /// <summary>Sends one request; returns null for a 404 on a read when IgnoreResourceNotFoundException is set.</summary>
        internal ReceivedResponse Send(string method, Uri uri, byte[] jsonBody, string ifMatch, Descriptor descriptor, Dictionary<string, string> extraHeaders = null)
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "Accept", "application/json;odata.metadata=minimal" },
                { "OData-Version", "4.0" },
                { "OData-MaxVersion", "4.0" }
            };
            if (jsonBody != null) headers["Content-Type"] = "application/json;odata.metadata=minimal";
            if (ifMatch != null) headers["If-Match"] = ifMatch;
            if (extraHeaders != null) foreach (var h in extraHeaders) headers[h.Key] = h.Value;
            var args = new DataServiceClientRequestMessageArgs(method, uri, Credentials == null, false, headers);
            var message = Configurations.RequestPipeline.OnMessageCreating?.Invoke(args) ?? new HttpWebRequestMessage(args);
            if (Credentials != null) message.Credentials = Credentials;
            if (Timeout > 0) message.Timeout = Timeout * 1000;
            if (jsonBody != null) message.GetStream().Write(jsonBody, 0, jsonBody.Length);
            var responseMessage = message.GetResponse();
            ReceivingResponse?.Invoke(this, new ReceivingResponseEventArgs(responseMessage, descriptor));
            byte[] content;
            using (var s = responseMessage.GetStream())
            using (var ms = new MemoryStream()) { s.CopyTo(ms); content = ms.ToArray(); }
            var result = new ReceivedResponse
            {
                StatusCode = responseMessage.StatusCode,
                Headers = responseMessage.Headers.ToDictionary(h => h.Key, h => h.Value, StringComparer.OrdinalIgnoreCase),
                Content = content
            };
            if (result.StatusCode == 404 && method == "GET" && IgnoreResourceNotFoundException) return null;
            if (result.StatusCode >= 400)
            {
                throw new DataServiceClientException(ErrorText(content, result.StatusCode), result.StatusCode);
            }
            return result;
        }

        private static string ErrorText(byte[] content, int status)
        {
            string text = Encoding.UTF8.GetString(content);
            try
            {
                var error = JObject.Parse(text)["error"];
                if (error?["message"] != null) return (string)error["message"];
            }
            catch (Newtonsoft.Json.JsonException) { }
            return string.IsNullOrEmpty(text) ? "HTTP status " + status : text;
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
