namespace Weltador.Application.Br.Server.BrClientWritebackHandler {
    /// <summary>
    /// Extension methods for container level functions.
    /// </summary>
    public static class ExtensionMethods {
        /// <summary>
        /// Get an entity of type XlrWbCollection as XlrWbCollection by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="keys">Dictionary with the names and values of keys.</param>
        /// <returns>Single entity of type XlrWbCollection.</returns>
        public static XlrWbCollectionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbCollection> _source, System.Collections.Generic.IDictionary<string, object> keys) {
            // Only builds a URI; no request is sent until the returned single is executed. The
            // dictionary names must match the entity's key property names exactly, since they are
            // written into the key segment as given.
            return new XlrWbCollectionSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbCollection as XlrWbCollection by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="collectionId">Value of CollectionId for the key being constructed.</param>
        /// <returns>Single entity of type XlrWbCollection.</returns>
        public static XlrWbCollectionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbCollection> _source, global::System.Nullable<decimal> collectionId) {
            global::System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>();
            keys.Add("CollectionId", collectionId);
            // CollectionId alone identifies a collection. Facts, sets, rows and items extend this
            // same key one part at a time.
            return new XlrWbCollectionSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbFact as XlrWbFact by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="keys">Dictionary with the names and values of keys.</param>
        /// <returns>Single entity of type XlrWbFact.</returns>
        public static XlrWbFactSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbFact> _source, System.Collections.Generic.IDictionary<string, object> keys) {
            return new XlrWbFactSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbFact as XlrWbFact by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="collectionId">Value of CollectionId for the key being constructed.</param>
        /// <param name="masterId">Value of MasterId for the key being constructed.</param>
        /// <returns>Single entity of type XlrWbFact.</returns>
        public static XlrWbFactSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbFact> _source, global::System.Nullable<decimal> collectionId, global::System.Nullable<decimal> masterId) {
            global::System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>();
            keys.Add("CollectionId", collectionId);
            keys.Add("MasterId", masterId);
            // A fact needs both parts. For example, ByKey(5, 7) appends a key segment of
            // (CollectionId=5,MasterId=7) to the entity set path.
            return new XlrWbFactSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbSet as XlrWbSet by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="keys">Dictionary with the names and values of keys.</param>
        /// <returns>Single entity of type XlrWbSet.</returns>
        public static XlrWbSetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbSet> _source, System.Collections.Generic.IDictionary<string, object> keys) {
            return new XlrWbSetSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbSet as XlrWbSet by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="collectionId">Value of CollectionId for the key being constructed.</param>
        /// <param name="masterId">Value of MasterId for the key being constructed.</param>
        /// <param name="setId">Value of SetId for the key being constructed.</param>
        /// <returns>Single entity of type XlrWbSet.</returns>
        public static XlrWbSetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbSet> _source, global::System.Nullable<decimal> collectionId, global::System.Nullable<decimal> masterId, global::System.Nullable<decimal> setId) {
            global::System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>();
            keys.Add("CollectionId", collectionId);
            keys.Add("MasterId", masterId);
            keys.Add("SetId", setId);
            // A set key is the fact key plus SetId, so a set is addressed through its collection
            // and master values.
            return new XlrWbSetSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbRow as XlrWbRow by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="keys">Dictionary with the names and values of keys.</param>
        /// <returns>Single entity of type XlrWbRow.</returns>
        public static XlrWbRowSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbRow> _source, System.Collections.Generic.IDictionary<string, object> keys) {
            return new XlrWbRowSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbRow as XlrWbRow by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="collectionId">Value of CollectionId for the key being constructed.</param>
        /// <param name="masterId">Value of MasterId for the key being constructed.</param>
        /// <param name="setId">Value of SetId for the key being constructed.</param>
        /// <param name="rowNo">Value of RowNo for the key being constructed.</param>
        /// <returns>Single entity of type XlrWbRow.</returns>
        public static XlrWbRowSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbRow> _source, global::System.Nullable<decimal> collectionId, global::System.Nullable<decimal> masterId, global::System.Nullable<decimal> setId, global::System.Nullable<decimal> rowNo) {
            global::System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>();
            keys.Add("CollectionId", collectionId);
            keys.Add("MasterId", masterId);
            keys.Add("SetId", setId);
            keys.Add("RowNo", rowNo);
            // A row key is the set key plus RowNo, and all four parts are needed to address one
            // row.
            return new XlrWbRowSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbItem as XlrWbItem by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="keys">Dictionary with the names and values of keys.</param>
        /// <returns>Single entity of type XlrWbItem.</returns>
        public static XlrWbItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbItem> _source, System.Collections.Generic.IDictionary<string, object> keys) {
            return new XlrWbItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbItem as XlrWbItem by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="collectionId">Value of CollectionId for the key being constructed.</param>
        /// <param name="masterId">Value of MasterId for the key being constructed.</param>
        /// <param name="setId">Value of SetId for the key being constructed.</param>
        /// <param name="itemId">Value of ItemId for the key being constructed.</param>
        /// <returns>Single entity of type XlrWbItem.</returns>
        public static XlrWbItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbItem> _source, global::System.Nullable<decimal> collectionId, global::System.Nullable<decimal> masterId, global::System.Nullable<decimal> setId, string itemId) {
            global::System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>();
            keys.Add("CollectionId", collectionId);
            keys.Add("MasterId", masterId);
            keys.Add("SetId", setId);
            // ItemId is the only string key part. It is written as a quoted string literal in the
            // URI, while the decimal parts are not quoted.
            keys.Add("ItemId", itemId);
            return new XlrWbItemSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbContent as XlrWbContent by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="keys">Dictionary with the names and values of keys.</param>
        /// <returns>Single entity of type XlrWbContent.</returns>
        public static XlrWbContentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbContent> _source, System.Collections.Generic.IDictionary<string, object> keys) {
            return new XlrWbContentSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type XlrWbContent as XlrWbContent by key.
        /// </summary>
        /// <param name="_source">Source DataServiceQuery.</param>
        /// <param name="collectionId">Value of CollectionId for the key being constructed.</param>
        /// <param name="partNo">Value of PartNo for the key being constructed.</param>
        /// <returns>Single entity of type XlrWbContent.</returns>
        public static XlrWbContentSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<XlrWbContent> _source, global::System.Nullable<decimal> collectionId, global::System.Nullable<decimal> partNo) {
            global::System.Collections.Generic.IDictionary<string, object> keys = new System.Collections.Generic.Dictionary<string, object>();
            keys.Add("CollectionId", collectionId);
            keys.Add("PartNo", partNo);
            // Content is keyed by CollectionId and PartNo only, not by the master or set parts
            // used by facts, sets, rows and items.
            return new XlrWbContentSingle(_source.Context, _source.GetKeyPath(Microsoft.OData.Client.Serializer.GetKeyString(_source.Context, keys)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbCollection_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbCollectionSingle XlrWbCollection_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbCollection> _source, XlrWbCollectionCopyValues CopyValues) {
            // Rejects binding onto a query that ended in a non-composable function, such as the
            // result of a _Default or _DefaultCopy call. The exception comes while the query is
            // being built, before any request exists.
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The resulting query is marked not composable, so nothing bound can follow it. For
            // example, calling XlrWbCollection_PerformWriteback or another _DefaultCopy on this
            // result throws NotSupportedException at the IsComposable check. CopyValues is a URI
            // parameter, so its values travel in the request URL rather than a body. The qualified
            // function name must match the server's namespace and name exactly. Nothing is sent
            // until the result is executed.
            return new XlrWbCollectionSingle(_source.CreateFunctionQuerySingle<XlrWbCollection>("WeltadorApp.BrClientWritebackHandler.XlrWbCollection_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbCollection_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbCollectionSingle XlrWbCollection_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<XlrWbCollection> _source, XlrWbCollectionCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This overload binds to the entity set query, while the one above binds to a
            // single-entity query. Both return one entity.
            return new XlrWbCollectionSingle(_source.CreateFunctionQuerySingle<XlrWbCollection>("WeltadorApp.BrClientWritebackHandler.XlrWbCollection_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbCollection_Default in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbCollectionSingle XlrWbCollection_Default(this Microsoft.OData.Client.DataServiceQuery<XlrWbCollection> _source) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // _Default exists only in the entity-set form and sends no parameters. Its result is
            // not composable either, so PerformWriteback cannot be chained onto it.
            return new XlrWbCollectionSingle(_source.CreateFunctionQuerySingle<XlrWbCollection>("WeltadorApp.BrClientWritebackHandler.XlrWbCollection_Default", false));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbFact_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbFactSingle XlrWbFact_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbFact> _source, XlrWbFactCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Same rules as XlrWbCollection_DefaultCopy: the result is not composable, and
            // CopyValues goes in the URL.
            return new XlrWbFactSingle(_source.CreateFunctionQuerySingle<XlrWbFact>("WeltadorApp.BrClientWritebackHandler.XlrWbFact_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbFact_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbFactSingle XlrWbFact_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<XlrWbFact> _source, XlrWbFactCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbFactSingle(_source.CreateFunctionQuerySingle<XlrWbFact>("WeltadorApp.BrClientWritebackHandler.XlrWbFact_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbFact_Default in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbFactSingle XlrWbFact_Default(this Microsoft.OData.Client.DataServiceQuery<XlrWbFact> _source) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbFactSingle(_source.CreateFunctionQuerySingle<XlrWbFact>("WeltadorApp.BrClientWritebackHandler.XlrWbFact_Default", false));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbSet_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbSetSingle XlrWbSet_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbSet> _source, XlrWbSetCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Same rules as the other _DefaultCopy functions: the result cannot be followed by
            // another bound call.
            return new XlrWbSetSingle(_source.CreateFunctionQuerySingle<XlrWbSet>("WeltadorApp.BrClientWritebackHandler.XlrWbSet_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbSet_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbSetSingle XlrWbSet_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<XlrWbSet> _source, XlrWbSetCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbSetSingle(_source.CreateFunctionQuerySingle<XlrWbSet>("WeltadorApp.BrClientWritebackHandler.XlrWbSet_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbSet_Default in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbSetSingle XlrWbSet_Default(this Microsoft.OData.Client.DataServiceQuery<XlrWbSet> _source) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbSetSingle(_source.CreateFunctionQuerySingle<XlrWbSet>("WeltadorApp.BrClientWritebackHandler.XlrWbSet_Default", false));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbRow_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbRowSingle XlrWbRow_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbRow> _source, XlrWbRowCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Same rules as the other _DefaultCopy functions: the result cannot be followed by
            // another bound call.
            return new XlrWbRowSingle(_source.CreateFunctionQuerySingle<XlrWbRow>("WeltadorApp.BrClientWritebackHandler.XlrWbRow_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbRow_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbRowSingle XlrWbRow_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<XlrWbRow> _source, XlrWbRowCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbRowSingle(_source.CreateFunctionQuerySingle<XlrWbRow>("WeltadorApp.BrClientWritebackHandler.XlrWbRow_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbRow_Default in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbRowSingle XlrWbRow_Default(this Microsoft.OData.Client.DataServiceQuery<XlrWbRow> _source) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbRowSingle(_source.CreateFunctionQuerySingle<XlrWbRow>("WeltadorApp.BrClientWritebackHandler.XlrWbRow_Default", false));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbItem_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbItemSingle XlrWbItem_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbItem> _source, XlrWbItemCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Same rules as the other _DefaultCopy functions: the result cannot be followed by
            // another bound call.
            return new XlrWbItemSingle(_source.CreateFunctionQuerySingle<XlrWbItem>("WeltadorApp.BrClientWritebackHandler.XlrWbItem_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbItem_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbItemSingle XlrWbItem_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<XlrWbItem> _source, XlrWbItemCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbItemSingle(_source.CreateFunctionQuerySingle<XlrWbItem>("WeltadorApp.BrClientWritebackHandler.XlrWbItem_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbItem_Default in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbItemSingle XlrWbItem_Default(this Microsoft.OData.Client.DataServiceQuery<XlrWbItem> _source) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbItemSingle(_source.CreateFunctionQuerySingle<XlrWbItem>("WeltadorApp.BrClientWritebackHandler.XlrWbItem_Default", false));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbContent_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbContentSingle XlrWbContent_DefaultCopy(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbContent> _source, XlrWbContentCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Same rules as the other _DefaultCopy functions: the result cannot be followed by
            // another bound call.
            return new XlrWbContentSingle(_source.CreateFunctionQuerySingle<XlrWbContent>("WeltadorApp.BrClientWritebackHandler.XlrWbContent_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbContent_DefaultCopy in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <param name="CopyValues">There are no comments for CopyValues in the schema.</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbContentSingle XlrWbContent_DefaultCopy(this Microsoft.OData.Client.DataServiceQuery<XlrWbContent> _source, XlrWbContentCopyValues CopyValues) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbContentSingle(_source.CreateFunctionQuerySingle<XlrWbContent>("WeltadorApp.BrClientWritebackHandler.XlrWbContent_DefaultCopy", false, new Microsoft.OData.Client.UriOperationParameter("CopyValues", CopyValues)));
        }
        
        /// <summary>
        /// There are no comments for Function XlrWbContent_Default in the schema.
        /// </summary>
        /// <param name="_source">The collection value source query..</param>
        /// <returns>The results of the query.</returns>
        public static XlrWbContentSingle XlrWbContent_Default(this Microsoft.OData.Client.DataServiceQuery<XlrWbContent> _source) {
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            return new XlrWbContentSingle(_source.CreateFunctionQuerySingle<XlrWbContent>("WeltadorApp.BrClientWritebackHandler.XlrWbContent_Default", false));
        }
        
        /// <summary>
        /// There are no comments for Action XlrWbCollection_PerformWriteback in the schema.
        /// </summary>
        /// <param name="_source">The single value source query.</param>
        /// <param name="Dummy">There are no comments for Dummy in the schema.</param>
        /// <returns>The results of the action.</returns>
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<bool>> XlrWbCollection_PerformWriteback(this Microsoft.OData.Client.DataServiceQuerySingle<XlrWbCollection> _source, string Dummy) {
            // Only a composable single-entity query can carry the action. It therefore cannot
            // follow a _Default or _DefaultCopy result, and must start from something like a ByKey
            // result.
            if ((_source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The action name is appended to the source entity's URI, which binds the writeback to
            // that one collection.
            string actionUri = _source.AppendRequestUri("WeltadorApp.BrClientWritebackHandler.XlrWbCollection_PerformWriteback");
            // Dummy is sent in the request body, where action parameters go. The request runs only
            // when the returned query is executed, and the result is a nullable bool.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<bool>>(_source.Context, actionUri, new Microsoft.OData.Client.BodyOperationParameter("Dummy", Dummy));
        }
    }
}
