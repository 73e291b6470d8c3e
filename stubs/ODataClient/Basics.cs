// Stand-in for Microsoft.OData.Client 7.x: enumerations, attributes, entity base and descriptors.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.OData.Client
{
    public enum ODataProtocolVersion { V4 = 0, V401 = 1 }

    [Flags]
    public enum SaveChangesOptions
    {
        None = 0, BatchWithSingleChangeset = 1, ContinueOnError = 2, ReplaceOnUpdate = 4, PostOnlySetProperties = 8,
        BatchWithIndependentOperations = 16, UseRelativeUri = 32, UseJsonBatch = 64
    }

    public enum EntityParameterSendOption { SendFullProperties = 0, SendOnlySetProperties = 1, SendOnlyModifiedProperties = 2 }

    public enum TrackingMode { None = 0, AutoChangeTracking = 1 }

    public enum MergeOption { AppendOnly = 0, OverwriteChanges = 1, PreserveChanges = 2, NoTracking = 3 }

    [Flags]
    public enum EntityStates { Detached = 1, Unchanged = 2, Added = 4, Deleted = 8, Modified = 16 }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class KeyAttribute : Attribute
    {
        public KeyAttribute(params string[] keyNames) { KeyNames = keyNames; }
        public IList<string> KeyNames { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class EntitySetAttribute : Attribute
    {
        public EntitySetAttribute(string entitySet) { EntitySet = entitySet; }
        public string EntitySet { get; }
    }

    /// <summary>Base of the generated entity classes; the context that materialized the entity is kept here.</summary>
    public abstract class BaseEntityType
    {
        protected internal DataServiceContext Context { get; set; }
    }

    /// <summary>A named stream property of an entity (Edm.Stream).</summary>
    public sealed class DataServiceStreamLink
    {
        internal DataServiceStreamLink(string name) { Name = name; }
        public string Name { get; }
        public Uri SelfLink { get; internal set; }
        public Uri EditLink { get; internal set; }
        public string ContentType { get; internal set; }
        public string ETag { get; internal set; }
    }

    public abstract class Descriptor
    {
        public EntityStates State { get; internal set; }
    }

    /// <summary>What the context knows of one tracked entity.</summary>
    public sealed class EntityDescriptor : Descriptor
    {
        internal EntityDescriptor(object entity) { Entity = entity; }
        public object Entity { get; }
        public string EntitySetName { get; internal set; }
        public Uri Identity { get; internal set; }
        public Uri EditLink { get; internal set; }
        public Uri SelfLink { get; internal set; }
        public string ETag { get; internal set; }
        public Uri ReadStreamUri { get; internal set; }
        public Uri EditStreamUri { get; internal set; }
        public string StreamETag { get; internal set; }
        internal IDictionary<string, DataServiceStreamLink> StreamDescriptors { get; } = new Dictionary<string, DataServiceStreamLink>();
        internal HashSet<string> ChangedProperties { get; } = new HashSet<string>();
        internal SaveStream PendingStream { get; set; }
    }

    internal sealed class SaveStream
    {
        internal Stream Stream; internal bool Close; internal DataServiceRequestArgs Args; internal string Name;
    }

    /// <summary>Looks up the descriptors of tracked entities (used by generated bound operations).</summary>
    public sealed class EntityTracker
    {
        private readonly DataServiceContext context;
        internal EntityTracker(DataServiceContext context) { this.context = context; }
        public EntityDescriptor TryGetEntityDescriptor(object entity) { return context.GetEntityDescriptor(entity); }
    }

    public class DataServiceRequestArgs
    {
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string ContentType { get { return Get("Content-Type"); } set { Headers["Content-Type"] = value; } }
        public string AcceptContentType { get { return Get("Accept"); } set { Headers["Accept"] = value; } }
        public string Slug { get { return Get("Slug"); } set { Headers["Slug"] = value; } }
        private string Get(string name) { string v; return Headers.TryGetValue(name, out v) ? v : null; }
    }

    public abstract class OperationParameter
    {
        protected OperationParameter(string name, object value)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("The parameter name is empty.", nameof(name));
            Name = name; Value = value;
        }
        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>Parameter of a function: written into the request URI.</summary>
    public sealed class UriOperationParameter : OperationParameter
    {
        public UriOperationParameter(string name, object value) : base(name, value) { }
    }

    /// <summary>Parameter of an action: written into the JSON request body.</summary>
    public sealed class BodyOperationParameter : OperationParameter
    {
        public BodyOperationParameter(string name, object value) : base(name, value) { }
    }

    /// <summary>Format settings of a context; the model comes from the generated LoadServiceModel.</summary>
    public sealed class DataServiceClientFormat
    {
        private Microsoft.OData.Edm.IEdmModel model;
        public Func<Microsoft.OData.Edm.IEdmModel> LoadServiceModel { get; set; }
        public Microsoft.OData.Edm.IEdmModel ServiceModel => model;
        /// <summary>
        /// In this stub UseJson only calls LoadServiceModel and leaves ServiceModel null when no
        /// loader is set. In the library, UseJson throws InvalidOperationException when
        /// LoadServiceModel is null.
        /// </summary>
        public void UseJson() { model = LoadServiceModel?.Invoke(); }
    }

    public class DataServiceClientRequestPipelineConfiguration
    {
        public Func<DataServiceClientRequestMessageArgs, DataServiceClientRequestMessage> OnMessageCreating { get; set; }
    }

    public class DataServiceClientConfigurations
    {
        public DataServiceClientRequestPipelineConfiguration RequestPipeline { get; } = new DataServiceClientRequestPipelineConfiguration();
    }

    public class DataServiceClientException : InvalidOperationException
    {
        public DataServiceClientException(string message, int statusCode) : base(message) { StatusCode = statusCode; }
        public DataServiceClientException(string message, Exception inner, int statusCode) : base(message, inner) { StatusCode = statusCode; }
        public int StatusCode { get; }
    }

    public class DataServiceQueryException : InvalidOperationException
    {
        public DataServiceQueryException(string message, Exception inner) : base(message, inner) { }
    }

    public class DataServiceRequestException : InvalidOperationException
    {
        public DataServiceRequestException(string message, Exception inner) : base(message, inner) { }
    }

    public class OperationResponse
    {
        internal OperationResponse(int statusCode, IDictionary<string, string> headers) { StatusCode = statusCode; Headers = headers; }
        public int StatusCode { get; }
        public IDictionary<string, string> Headers { get; }
        public Exception Error { get; internal set; }
    }

    public sealed class ChangeOperationResponse : OperationResponse
    {
        internal ChangeOperationResponse(int statusCode, IDictionary<string, string> headers, Descriptor descriptor) : base(statusCode, headers) { Descriptor = descriptor; }
        public Descriptor Descriptor { get; }
    }

    public sealed class DataServiceResponse : IEnumerable<OperationResponse>
    {
        private readonly List<OperationResponse> responses;
        internal DataServiceResponse(List<OperationResponse> responses) { this.responses = responses; }
        /// <summary>
        /// This stub always gives false, even for saves sent with the batch options of
        /// SaveChangesOptions. In the library, IsBatchResponse is true when the response came from
        /// a batch request.
        /// </summary>
        public bool IsBatchResponse => false;
        public IEnumerator<OperationResponse> GetEnumerator() { return responses.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
