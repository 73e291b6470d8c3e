/*
 * Gives the program one typed OData V4 client object for the service whose schema is embedded at
 * the end of the class. The object holds the service root, exchanges JSON, and offers a lazily
 * built query root per entity set, an add method per set, and wrappers for the service's unbound
 * functions and actions. The constructor wires two-way mapping between client classes and schema
 * type names. It also points the JSON format at the nested GeneratedEdmModel, which parses the
 * embedded schema once and shares the result with every instance. Nothing reaches the server until
 * a query, function or action is enumerated or executed, or until SaveChanges sends the additions
 * tracked by the AddTo methods.
 */
namespace Weltador.Application.Br.Server.BrClientReportExecutionHandler
{
    /// <summary>
    /// There are no comments for WeltadorApp.BrClientReportExecutionHandler.DefaultContainer in the schema.
    /// </summary>
    public class DefaultContainer : global::Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// Initialize a new DefaultContainer object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public DefaultContainer(global::System.Uri serviceRoot) : 
                base(serviceRoot, global::Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            // Maps client classes to schema type names. The library calls this whenever it must
            // write a type name, for example the type annotation on an entity sent to the server.
            this.ResolveName = new global::System.Func<global::System.Type, string>(this.ResolveNameFromType);
            // The inverse hook: type names read from responses pass through ResolveTypeFromName,
            // so each entity is materialized as the matching class in this namespace.
            this.ResolveType = new global::System.Func<string, global::System.Type>(this.ResolveTypeFromName);
            // Assigns the GetInstance method, not a model object, so the library fetches the model
            // when it needs it. GetInstance always hands back the one model parsed for the whole
            // process, so creating many contexts never parses the schema again.
            this.Format.LoadServiceModel = global::Weltador.Application.Br.Server.BrClientReportExecutionHandler.DefaultContainer.GeneratedEdmModel.GetInstance;
            // Switches request and response payloads to JSON. Called without arguments, it takes
            // its model through the LoadServiceModel delegate set on the line above, so that
            // assignment has to come first.
            this.Format.UseJson();
        }
        /// <summary>
        /// Hooked in as ResolveType by the constructor; the library calls it with each schema type
        /// name it meets in a response. Keep its two namespace strings identical to the ones in
        /// ResolveNameFromType, or a class written out under one name would not be read back as the
        /// same class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected global::System.Type ResolveTypeFromName(string typeName)
        {
            // Maps a schema name such as "WeltadorApp.BrClientReportExecutionHandler.DsodCriteria"
            // to the client type
            // "Weltador.Application.Br.Server.BrClientReportExecutionHandler.DsodCriteria". A name
            // under any other namespace gives null.
            global::System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientReportExecutionHandler", "Weltador.Application.Br.Server.BrClientReportExecutionHandler");
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            // Null tells the library that no client class in this namespace stands for the name.
            return null;
        }
        /// <summary>
        /// Hooked in as ResolveName by the constructor and the reverse of ResolveTypeFromName. A
        /// class in the client namespace gets the schema namespace prefix plus its bare class name;
        /// every other type keeps its CLR full name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(global::System.Type clientType)
        {
            // Ordinal match on the whole namespace, case included. A class in a deeper namespace,
            // one with a further ".Sub" segment for instance, does not match and falls through to
            // FullName.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientReportExecutionHandler", global::System.StringComparison.Ordinal))
            {
                // Example: client type Dsod becomes
                // "WeltadorApp.BrClientReportExecutionHandler.Dsod".
                return "WeltadorApp.BrClientReportExecutionHandler." + clientType.Name;
            }
            // For example System.String is written with its full CLR name; the embedded schema
            // declares no names outside its own namespace.
            return clientType.FullName;
        }

        /// <summary>
        /// Cache for the Reference_XlrTemplateExportInsFile query root. It is null until that
        /// property is first read and is then kept for the life of this context.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateExportInsFile> _Reference_XlrTemplateExportInsFile;

        /// <summary>
        /// Holds the Reference_XlrLovProperty query once built. Each context instance has its own
        /// copy, so two contexts never share a query root.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovProperty> _Reference_XlrLovProperty;

        /// <summary>
        /// Lazily filled cache behind Reference_XlrLovDisplayItem; only that property's getter
        /// writes it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovDisplayItem> _Reference_XlrLovDisplayItem;

        /// <summary>
        /// Backing store for Reference_XlrLovSortItem; it starts null and is set on the first read
        /// of the property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovSortItem> _Reference_XlrLovSortItem;

        /// <summary>
        /// Query root cache for the Reference_XlrLovParentItem set, written once by its getter.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovParentItem> _Reference_XlrLovParentItem;

        /// <summary>
        /// Cache behind Reference_XlrLovRequest, null until the property is first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovRequest> _Reference_XlrLovRequest;

        /// <summary>
        /// Keeps the Reference_XlrTemplateParamInput root so repeated reads return the same object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamInput> _Reference_XlrTemplateParamInput;

        /// <summary>
        /// Cache for the Reference_XlrTemplateParamValue root; the schema binds the ParamValue
        /// navigation of both parameter-input sets to this set.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamValue> _Reference_XlrTemplateParamValue;

        /// <summary>
        /// Backing field of Reference_XlrReportPublishRequest; filled on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrReportPublishRequest> _Reference_XlrReportPublishRequest;

        /// <summary>
        /// Cache for Reference_XlrTemplateFile, the set that XlrTemplateSet's TemplateFile
        /// navigation points to in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateFile> _Reference_XlrTemplateFile;

        /// <summary>
        /// Cache for Reference_XlrTemplateParameter, the target of the Parameters navigation from
        /// XlrTemplateSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParameter> _Reference_XlrTemplateParameter;

        /// <summary>
        /// Cache for Reference_Dsod, the target of the Dsods navigation from XlrTemplateSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<Dsod> _Reference_Dsod;

        /// <summary>
        /// Cache for Reference_DsodSet. Its type argument is the DsodSet entity class; it is not
        /// the entity set that happens to be named DsodSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodSet> _Reference_DsodSet;

        /// <summary>
        /// Query root cache for Reference_DsodStructureRequest, where the StructureRequests
        /// navigation of both Dsod sets points.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodStructureRequest> _Reference_DsodStructureRequest;

        /// <summary>
        /// Cache for Reference_DsodDisplayItem, the DisplayItems navigation target of both
        /// DsodSet-typed sets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodDisplayItem> _Reference_DsodDisplayItem;

        /// <summary>
        /// Cache for Reference_DsodCriteria, the Criterias navigation target of both DsodSet-typed
        /// sets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodCriteria> _Reference_DsodCriteria;

        /// <summary>
        /// Cache for Reference_DsodGrouping, the Groupings navigation target.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodGrouping> _Reference_DsodGrouping;

        /// <summary>
        /// Cache for Reference_DsodSorting, the Sortings navigation target.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodSorting> _Reference_DsodSorting;

        /// <summary>
        /// Cache for Reference_XlrStructRequestParent, which XlrStructRequestSet's Parents
        /// navigation targets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructRequestParent> _Reference_XlrStructRequestParent;

        /// <summary>
        /// Cache for Reference_XlrStructResponseNode, target of the Nodes navigation from
        /// XlrStructResponseSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseNode> _Reference_XlrStructResponseNode;

        /// <summary>
        /// Cache for Reference_XlrStructResponseLevel, target of the Levels navigation from
        /// XlrStructResponseSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLevel> _Reference_XlrStructResponseLevel;

        /// <summary>
        /// Cache for Reference_XlrStructResponseLeaf, the Leaves navigation target of both node
        /// sets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLeaf> _Reference_XlrStructResponseLeaf;

        /// <summary>
        /// Cache for the XlrTemplateSet root. XlrTemplate has no Reference_ set, so this field
        /// backs the only query root for that type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplate> _XlrTemplateSet;

        /// <summary>
        /// Cache for XlrTemplateFileSet; it is null until XlrTemplateFileSet is first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateFile> _XlrTemplateFileSet;

        /// <summary>
        /// Cache for XlrTemplateParameterSet, separate from the Reference_XlrTemplateParameter
        /// cache even though both hold the same entity type.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParameter> _XlrTemplateParameterSet;

        /// <summary>
        /// Backing field of the DsodSet property, which queries Dsod entities; the entity set of
        /// DsodSet entities is cached in _DsodSetSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<Dsod> _DsodSet;

        /// <summary>
        /// Backing field of DsodSetSet, the plain set of DsodSet entities.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodSet> _DsodSetSet;

        /// <summary>
        /// Cache for DsodStructureRequestSet, filled on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodStructureRequest> _DsodStructureRequestSet;

        /// <summary>
        /// Cache for DsodDisplayItemSet, filled on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodDisplayItem> _DsodDisplayItemSet;

        /// <summary>
        /// Cache for DsodCriteriaSet, filled on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodCriteria> _DsodCriteriaSet;

        /// <summary>
        /// Cache for DsodGroupingSet, filled on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodGrouping> _DsodGroupingSet;

        /// <summary>
        /// Cache for DsodSortingSet, filled on first access.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<DsodSorting> _DsodSortingSet;

        /// <summary>
        /// Cache for XlrReportStructureSet. No Reference_ set exists for XlrReportStructure, so
        /// this is its only query root here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrReportStructure> _XlrReportStructureSet;

        /// <summary>
        /// Cache for XlrLovPropertySet, kept apart from the Reference_XlrLovProperty cache.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovProperty> _XlrLovPropertySet;

        /// <summary>
        /// Cache for XlrLovDisplayItemSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovDisplayItem> _XlrLovDisplayItemSet;

        /// <summary>
        /// Cache for XlrLovSortItemSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovSortItem> _XlrLovSortItemSet;

        /// <summary>
        /// Cache for XlrLovParentItemSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovParentItem> _XlrLovParentItemSet;

        /// <summary>
        /// Cache for XlrLovRequestSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrLovRequest> _XlrLovRequestSet;

        /// <summary>
        /// Cache for XlrTemplateParamInputSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamInput> _XlrTemplateParamInputSet;

        /// <summary>
        /// Cache for XlrTemplateParamValueSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamValue> _XlrTemplateParamValueSet;

        /// <summary>
        /// Cache for XlrReportResultSet. XlrReportResult has no Reference_ set, so this field backs
        /// its only root.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrReportResult> _XlrReportResultSet;

        /// <summary>
        /// Cache for XlrReportPublishRequestSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrReportPublishRequest> _XlrReportPublishRequestSet;

        /// <summary>
        /// Cache for XlrStructRequestSet, the only root for XlrStructRequest entities.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructRequest> _XlrStructRequestSet;

        /// <summary>
        /// Cache for XlrStructRequestParentSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructRequestParent> _XlrStructRequestParentSet;

        /// <summary>
        /// Cache for XlrStructResponseSet, the only root for XlrStructResponse entities.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponse> _XlrStructResponseSet;

        /// <summary>
        /// Cache for XlrStructResponseNodeSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseNode> _XlrStructResponseNodeSet;

        /// <summary>
        /// Cache for XlrStructResponseLevelSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLevel> _XlrStructResponseLevelSet;

        /// <summary>
        /// Cache for XlrStructResponseLeafSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLeaf> _XlrStructResponseLeafSet;

        /// <summary>
        /// Cache for XlrTemplateExportInsFileSet, the last of the plain-set caches.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateExportInsFile> _XlrTemplateExportInsFileSet;

        /// <summary>
        /// There are no comments for Reference_XlrTemplateExportInsFile in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateExportInsFile> Reference_XlrTemplateExportInsFile
        {
            // Root query over XlrTemplateExportInsFile entities, keyed by the string Objkey (at
            // most 50 characters in the schema). InsFile is declared Edm.Stream, so the file bytes
            // are not part of the entity's JSON and need a separate stream request.
            get
            {
                // The field is null only before the first read; after that this test is false and
                // no new query is built.
                if ((this._Reference_XlrTemplateExportInsFile == null))
                {
                    // The literal must equal the entity set name declared in the embedded schema,
                    // case included, because it becomes the URI segment after the service root.
                    // CreateQuery only builds the query; nothing is sent here.
                    this._Reference_XlrTemplateExportInsFile = base.CreateQuery<XlrTemplateExportInsFile>("Reference_XlrTemplateExportInsFile");
                }
                // Every read returns this same object. LINQ operators and AddQueryOption produce
                // new query objects, so composing on it leaves the cached root unchanged.
                return this._Reference_XlrTemplateExportInsFile;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrLovProperty in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovProperty> Reference_XlrLovProperty
        {
            // Root query over XlrLovProperty entities, keyed by Objkey. The schema binds its
            // LovDisplayItems, LovSortItems and LovParentItems navigations to the matching
            // Reference_XlrLov sets, joining each child's ParentObjkey to this Objkey.
            get
            {
                if ((this._Reference_XlrLovProperty == null))
                {
                    // Builds the deferred root for "Reference_XlrLovProperty"; enumeration or
                    // Execute is what sends the GET.
                    this._Reference_XlrLovProperty = base.CreateQuery<XlrLovProperty>("Reference_XlrLovProperty");
                }
                return this._Reference_XlrLovProperty;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrLovDisplayItem in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovDisplayItem> Reference_XlrLovDisplayItem
        {
            // Root query over XlrLovDisplayItem entities, keyed by Objkey. Each item carries
            // ParentObjkey linking it to an XlrLovProperty, plus a DisplayOrder decimal with scale
            // 0.
            get
            {
                if ((this._Reference_XlrLovDisplayItem == null))
                {
                    // The set name here and the one passed to AddToReference_XlrLovDisplayItem are
                    // the same literal; keep them in step with the schema.
                    this._Reference_XlrLovDisplayItem = base.CreateQuery<XlrLovDisplayItem>("Reference_XlrLovDisplayItem");
                }
                return this._Reference_XlrLovDisplayItem;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrLovSortItem in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovSortItem> Reference_XlrLovSortItem
        {
            // Root query over XlrLovSortItem entities, keyed by Objkey and reached from
            // XlrLovProperty through LovSortItems. AscendingSort is a decimal in the schema, not a
            // Boolean.
            get
            {
                if ((this._Reference_XlrLovSortItem == null))
                {
                    // Deferred root for "Reference_XlrLovSortItem"; the type argument tells the
                    // library to materialize results as XlrLovSortItem.
                    this._Reference_XlrLovSortItem = base.CreateQuery<XlrLovSortItem>("Reference_XlrLovSortItem");
                }
                return this._Reference_XlrLovSortItem;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrLovParentItem in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovParentItem> Reference_XlrLovParentItem
        {
            // Root query over XlrLovParentItem entities, keyed by Objkey. They carry
            // ParentCriteriaDimensionItemId, TrueCriteriaDimensionItemId and a HierarchicalOrder
            // decimal, and are linked to XlrLovProperty through ParentObjkey.
            get
            {
                if ((this._Reference_XlrLovParentItem == null))
                {
                    // Builds the root the first time only; a new context would build its own.
                    this._Reference_XlrLovParentItem = base.CreateQuery<XlrLovParentItem>("Reference_XlrLovParentItem");
                }
                return this._Reference_XlrLovParentItem;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrLovRequest in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovRequest> Reference_XlrLovRequest
        {
            // Root query over XlrLovRequest entities, keyed by Objkey, with DimensionItemId,
            // FactItemId and ReturnObjkeyValue strings. No navigation binding in the schema
            // targets this set.
            get
            {
                if ((this._Reference_XlrLovRequest == null))
                {
                    // Deferred root for "Reference_XlrLovRequest".
                    this._Reference_XlrLovRequest = base.CreateQuery<XlrLovRequest>("Reference_XlrLovRequest");
                }
                // Returns the cached root; every read after the first skips creation.
                return this._Reference_XlrLovRequest;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrTemplateParamInput in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamInput> Reference_XlrTemplateParamInput
        {
            // Root query over XlrTemplateParamInput entities, keyed by Objkey. Their ParamValue
            // navigation is bound to Reference_XlrTemplateParamValue, matching each value's
            // ParentObjkey to this Objkey.
            get
            {
                if ((this._Reference_XlrTemplateParamInput == null))
                {
                    // Deferred root for "Reference_XlrTemplateParamInput"; Expand("ParamValue") on
                    // it would return a new query, not alter this one.
                    this._Reference_XlrTemplateParamInput = base.CreateQuery<XlrTemplateParamInput>("Reference_XlrTemplateParamInput");
                }
                return this._Reference_XlrTemplateParamInput;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrTemplateParamValue in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamValue> Reference_XlrTemplateParamValue
        {
            // Root query over XlrTemplateParamValue entities, keyed by Objkey. Each value has
            // ParameterName and ParameterValue strings and points to its input through
            // ParentObjkey.
            get
            {
                if ((this._Reference_XlrTemplateParamValue == null))
                {
                    // Deferred root for "Reference_XlrTemplateParamValue".
                    this._Reference_XlrTemplateParamValue = base.CreateQuery<XlrTemplateParamValue>("Reference_XlrTemplateParamValue");
                }
                return this._Reference_XlrTemplateParamValue;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrReportPublishRequest in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrReportPublishRequest> Reference_XlrReportPublishRequest
        {
            // Root query over XlrReportPublishRequest entities, keyed by Objkey, with TemplateId,
            // SysDefinedTemplateId, FileId and BrPublishOnly.
            get
            {
                if ((this._Reference_XlrReportPublishRequest == null))
                {
                    // Deferred root for "Reference_XlrReportPublishRequest"; the literal matches
                    // the EntitySet entry in the schema.
                    this._Reference_XlrReportPublishRequest = base.CreateQuery<XlrReportPublishRequest>("Reference_XlrReportPublishRequest");
                }
                return this._Reference_XlrReportPublishRequest;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrTemplateFile in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateFile> Reference_XlrTemplateFile
        {
            // Root query over XlrTemplateFile entities, keyed by the decimal FileId. TemplateFile
            // is an Edm.Stream property, so the file contents need a separate stream read.
            // XlrTemplateSet's TemplateFile navigation resolves into this set.
            get
            {
                if ((this._Reference_XlrTemplateFile == null))
                {
                    // Deferred root for "Reference_XlrTemplateFile".
                    this._Reference_XlrTemplateFile = base.CreateQuery<XlrTemplateFile>("Reference_XlrTemplateFile");
                }
                // The same root object comes back on every read.
                return this._Reference_XlrTemplateFile;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrTemplateParameter in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParameter> Reference_XlrTemplateParameter
        {
            // Root query over XlrTemplateParameter entities, keyed by TemplateId plus ParameterNo.
            // A single-entity URI therefore needs both values, and ParameterType uses the
            // XlrParameterType enum.
            get
            {
                if ((this._Reference_XlrTemplateParameter == null))
                {
                    // Deferred root for "Reference_XlrTemplateParameter".
                    this._Reference_XlrTemplateParameter = base.CreateQuery<XlrTemplateParameter>("Reference_XlrTemplateParameter");
                }
                return this._Reference_XlrTemplateParameter;
            }
        }

        /// <summary>
        /// There are no comments for Reference_Dsod in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<Dsod> Reference_Dsod
        {
            // Root query over Dsod entities, keyed by TemplateId plus DsodId. Sets navigates into
            // Reference_DsodSet and StructureRequests into Reference_DsodStructureRequest, both
            // joined on TemplateId and DsodId.
            get
            {
                if ((this._Reference_Dsod == null))
                {
                    // Deferred root for "Reference_Dsod". Unlike the DsodSet property, it names
                    // this set explicitly as Reference_Dsod.
                    this._Reference_Dsod = base.CreateQuery<Dsod>("Reference_Dsod");
                }
                return this._Reference_Dsod;
            }
        }

        /// <summary>
        /// There are no comments for Reference_DsodSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodSet> Reference_DsodSet
        {
            // Root query over DsodSet entities, keyed by TemplateId, DsodId and SetId.
            // DisplayItems, Criterias, Groupings and Sortings navigate into the matching
            // Reference_Dsod sets on all three key parts.
            get
            {
                if ((this._Reference_DsodSet == null))
                {
                    // Deferred root for "Reference_DsodSet", the set that Dsod's Sets navigation
                    // targets.
                    this._Reference_DsodSet = base.CreateQuery<DsodSet>("Reference_DsodSet");
                }
                // Returns the one cached root for this context.
                return this._Reference_DsodSet;
            }
        }

        /// <summary>
        /// There are no comments for Reference_DsodStructureRequest in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodStructureRequest> Reference_DsodStructureRequest
        {
            // Root query over DsodStructureRequest entities, keyed by TemplateId, DsodId and
            // StructureRequestId.
            get
            {
                if ((this._Reference_DsodStructureRequest == null))
                {
                    // Deferred root for "Reference_DsodStructureRequest".
                    this._Reference_DsodStructureRequest = base.CreateQuery<DsodStructureRequest>("Reference_DsodStructureRequest");
                }
                return this._Reference_DsodStructureRequest;
            }
        }

        /// <summary>
        /// There are no comments for Reference_DsodDisplayItem in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodDisplayItem> Reference_DsodDisplayItem
        {
            // Root query over DsodDisplayItem entities with a four-part key: TemplateId, DsodId,
            // SetId and DisplayItemId.
            get
            {
                if ((this._Reference_DsodDisplayItem == null))
                {
                    // Deferred root for "Reference_DsodDisplayItem".
                    this._Reference_DsodDisplayItem = base.CreateQuery<DsodDisplayItem>("Reference_DsodDisplayItem");
                }
                return this._Reference_DsodDisplayItem;
            }
        }

        /// <summary>
        /// There are no comments for Reference_DsodCriteria in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodCriteria> Reference_DsodCriteria
        {
            // Root query over DsodCriteria entities, keyed by TemplateId, DsodId, SetId and
            // FunctionNo. CriteriaFunction, Operator and SqlConstant use the XlrCriteriaFunction,
            // XlrOperator and XlrSqlConstant enums.
            get
            {
                if ((this._Reference_DsodCriteria == null))
                {
                    // Deferred root for "Reference_DsodCriteria".
                    this._Reference_DsodCriteria = base.CreateQuery<DsodCriteria>("Reference_DsodCriteria");
                }
                // Returns the cached root; filters composed on it become new queries.
                return this._Reference_DsodCriteria;
            }
        }

        /// <summary>
        /// There are no comments for Reference_DsodGrouping in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodGrouping> Reference_DsodGrouping
        {
            // Root query over DsodGrouping entities, keyed by TemplateId, DsodId, SetId and
            // GroupingNo.
            get
            {
                if ((this._Reference_DsodGrouping == null))
                {
                    // Deferred root for "Reference_DsodGrouping".
                    this._Reference_DsodGrouping = base.CreateQuery<DsodGrouping>("Reference_DsodGrouping");
                }
                return this._Reference_DsodGrouping;
            }
        }

        /// <summary>
        /// There are no comments for Reference_DsodSorting in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodSorting> Reference_DsodSorting
        {
            // Root query over DsodSorting entities, keyed by TemplateId, DsodId, SetId and
            // SortingNo. AscendingSort is a Boolean here, unlike the decimal of the same name on
            // XlrLovSortItem.
            get
            {
                if ((this._Reference_DsodSorting == null))
                {
                    // Deferred root for "Reference_DsodSorting".
                    this._Reference_DsodSorting = base.CreateQuery<DsodSorting>("Reference_DsodSorting");
                }
                return this._Reference_DsodSorting;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrStructRequestParent in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructRequestParent> Reference_XlrStructRequestParent
        {
            // Root query over XlrStructRequestParent entities, keyed by StructureRequestId plus
            // ParentNo, with ParentDimItemId, ParentValue and ValueIsParameter.
            get
            {
                if ((this._Reference_XlrStructRequestParent == null))
                {
                    // Deferred root for "Reference_XlrStructRequestParent".
                    this._Reference_XlrStructRequestParent = base.CreateQuery<XlrStructRequestParent>("Reference_XlrStructRequestParent");
                }
                return this._Reference_XlrStructRequestParent;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrStructResponseNode in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseNode> Reference_XlrStructResponseNode
        {
            // Root query over XlrStructResponseNode entities, keyed by ResponseId plus the string
            // NodeId. Leaves is bound to Reference_XlrStructResponseLeaf on both key parts.
            get
            {
                if ((this._Reference_XlrStructResponseNode == null))
                {
                    // Deferred root for "Reference_XlrStructResponseNode".
                    this._Reference_XlrStructResponseNode = base.CreateQuery<XlrStructResponseNode>("Reference_XlrStructResponseNode");
                }
                // The cached node root is returned unchanged on later reads.
                return this._Reference_XlrStructResponseNode;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrStructResponseLevel in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLevel> Reference_XlrStructResponseLevel
        {
            // Root query over XlrStructResponseLevel entities, keyed by ResponseId plus the string
            // LevelId, each with a ParentLevelId.
            get
            {
                if ((this._Reference_XlrStructResponseLevel == null))
                {
                    // Deferred root for "Reference_XlrStructResponseLevel".
                    this._Reference_XlrStructResponseLevel = base.CreateQuery<XlrStructResponseLevel>("Reference_XlrStructResponseLevel");
                }
                return this._Reference_XlrStructResponseLevel;
            }
        }

        /// <summary>
        /// There are no comments for Reference_XlrStructResponseLeaf in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLeaf> Reference_XlrStructResponseLeaf
        {
            // Root query over XlrStructResponseLeaf entities with a three-part key: ResponseId,
            // NodeId and LeafId.
            get
            {
                if ((this._Reference_XlrStructResponseLeaf == null))
                {
                    // Deferred root for "Reference_XlrStructResponseLeaf", the last of the
                    // Reference_ sets.
                    this._Reference_XlrStructResponseLeaf = base.CreateQuery<XlrStructResponseLeaf>("Reference_XlrStructResponseLeaf");
                }
                return this._Reference_XlrStructResponseLeaf;
            }
        }

        /// <summary>
        /// There are no comments for XlrTemplateSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplate> XlrTemplateSet
        {
            // Root query over XlrTemplate entities, keyed by TemplateId (a string of at most 100
            // characters). Its TemplateFile, Dsods and Parameters navigations are bound to the
            // Reference_ sets, not to the plain sets, so expanded children belong to those sets.
            get
            {
                if ((this._XlrTemplateSet == null))
                {
                    // Deferred root for "XlrTemplateSet"; there is no Reference_ variant for this
                    // type.
                    this._XlrTemplateSet = base.CreateQuery<XlrTemplate>("XlrTemplateSet");
                }
                // Same cached root on every read of XlrTemplateSet.
                return this._XlrTemplateSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrTemplateFileSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateFile> XlrTemplateFileSet
        {
            // Root query over XlrTemplateFile entities in the plain set, keyed by FileId. It has
            // the same entity type as Reference_XlrTemplateFile but a different URI segment.
            get
            {
                if ((this._XlrTemplateFileSet == null))
                {
                    // Deferred root for "XlrTemplateFileSet".
                    this._XlrTemplateFileSet = base.CreateQuery<XlrTemplateFile>("XlrTemplateFileSet");
                }
                return this._XlrTemplateFileSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrTemplateParameterSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParameter> XlrTemplateParameterSet
        {
            // Root query over XlrTemplateParameter entities in the plain set, keyed by TemplateId
            // and ParameterNo.
            get
            {
                if ((this._XlrTemplateParameterSet == null))
                {
                    // Deferred root for "XlrTemplateParameterSet".
                    this._XlrTemplateParameterSet = base.CreateQuery<XlrTemplateParameter>("XlrTemplateParameterSet");
                }
                return this._XlrTemplateParameterSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<Dsod> DsodSet
        {
            // The entity set literally named DsodSet holds Dsod entities, not DsodSet entities;
            // those live in DsodSetSet below. Key is TemplateId plus DsodId, and Sets and
            // StructureRequests navigate into the Reference_ sets.
            get
            {
                if ((this._DsodSet == null))
                {
                    // Builds a root typed Dsod for the URI segment "DsodSet"; the type argument,
                    // not the name, decides the result class.
                    this._DsodSet = base.CreateQuery<Dsod>("DsodSet");
                }
                // Returns the cached Dsod root.
                return this._DsodSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodSetSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodSet> DsodSetSet
        {
            // Root query over DsodSet entities in the set named DsodSetSet, keyed by TemplateId,
            // DsodId and SetId. DsodSetCategory and SourceType use the XlrDsodSetCategory and
            // XlrSourceType enums.
            get
            {
                if ((this._DsodSetSet == null))
                {
                    // Deferred root for "DsodSetSet".
                    this._DsodSetSet = base.CreateQuery<DsodSet>("DsodSetSet");
                }
                return this._DsodSetSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodStructureRequestSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodStructureRequest> DsodStructureRequestSet
        {
            // Root query over DsodStructureRequest entities in the plain set.
            get
            {
                if ((this._DsodStructureRequestSet == null))
                {
                    // Deferred root for "DsodStructureRequestSet".
                    this._DsodStructureRequestSet = base.CreateQuery<DsodStructureRequest>("DsodStructureRequestSet");
                }
                return this._DsodStructureRequestSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodDisplayItemSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodDisplayItem> DsodDisplayItemSet
        {
            // Root query over DsodDisplayItem entities in the plain set, with the same four-part
            // key as the Reference_ set.
            get
            {
                if ((this._DsodDisplayItemSet == null))
                {
                    // Deferred root for "DsodDisplayItemSet".
                    this._DsodDisplayItemSet = base.CreateQuery<DsodDisplayItem>("DsodDisplayItemSet");
                }
                return this._DsodDisplayItemSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodCriteriaSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodCriteria> DsodCriteriaSet
        {
            // Root query over DsodCriteria entities in the plain set. The Copy-suffixed properties
            // in the schema share the enum types of their originals.
            get
            {
                if ((this._DsodCriteriaSet == null))
                {
                    // Deferred root for "DsodCriteriaSet".
                    this._DsodCriteriaSet = base.CreateQuery<DsodCriteria>("DsodCriteriaSet");
                }
                return this._DsodCriteriaSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodGroupingSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodGrouping> DsodGroupingSet
        {
            // Root query over DsodGrouping entities in the plain set.
            get
            {
                if ((this._DsodGroupingSet == null))
                {
                    // Deferred root for "DsodGroupingSet".
                    this._DsodGroupingSet = base.CreateQuery<DsodGrouping>("DsodGroupingSet");
                }
                return this._DsodGroupingSet;
            }
        }

        /// <summary>
        /// There are no comments for DsodSortingSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<DsodSorting> DsodSortingSet
        {
            // Root query over DsodSorting entities in the plain set.
            get
            {
                if ((this._DsodSortingSet == null))
                {
                    // Deferred root for "DsodSortingSet".
                    this._DsodSortingSet = base.CreateQuery<DsodSorting>("DsodSortingSet");
                }
                return this._DsodSortingSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrReportStructureSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrReportStructure> XlrReportStructureSet
        {
            // Root query over XlrReportStructure entities, keyed by the decimal PathId, with
            // FolderName, FolderPath and ParentFolder strings.
            get
            {
                if ((this._XlrReportStructureSet == null))
                {
                    // Deferred root for "XlrReportStructureSet"; no other set in the schema holds
                    // this type.
                    this._XlrReportStructureSet = base.CreateQuery<XlrReportStructure>("XlrReportStructureSet");
                }
                return this._XlrReportStructureSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrLovPropertySet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovProperty> XlrLovPropertySet
        {
            // Root query over XlrLovProperty entities in the plain set. Its three Lov navigations
            // still resolve into the Reference_XlrLov sets.
            get
            {
                if ((this._XlrLovPropertySet == null))
                {
                    // Deferred root for "XlrLovPropertySet".
                    this._XlrLovPropertySet = base.CreateQuery<XlrLovProperty>("XlrLovPropertySet");
                }
                return this._XlrLovPropertySet;
            }
        }

        /// <summary>
        /// There are no comments for XlrLovDisplayItemSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovDisplayItem> XlrLovDisplayItemSet
        {
            // Root query over XlrLovDisplayItem entities in the plain set.
            get
            {
                if ((this._XlrLovDisplayItemSet == null))
                {
                    // Deferred root for "XlrLovDisplayItemSet".
                    this._XlrLovDisplayItemSet = base.CreateQuery<XlrLovDisplayItem>("XlrLovDisplayItemSet");
                }
                return this._XlrLovDisplayItemSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrLovSortItemSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovSortItem> XlrLovSortItemSet
        {
            // Root query over XlrLovSortItem entities in the plain set.
            get
            {
                if ((this._XlrLovSortItemSet == null))
                {
                    // Deferred root for "XlrLovSortItemSet".
                    this._XlrLovSortItemSet = base.CreateQuery<XlrLovSortItem>("XlrLovSortItemSet");
                }
                return this._XlrLovSortItemSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrLovParentItemSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovParentItem> XlrLovParentItemSet
        {
            // Root query over XlrLovParentItem entities in the plain set.
            get
            {
                if ((this._XlrLovParentItemSet == null))
                {
                    // Deferred root for "XlrLovParentItemSet".
                    this._XlrLovParentItemSet = base.CreateQuery<XlrLovParentItem>("XlrLovParentItemSet");
                }
                return this._XlrLovParentItemSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrLovRequestSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrLovRequest> XlrLovRequestSet
        {
            // Root query over XlrLovRequest entities in the plain set.
            get
            {
                if ((this._XlrLovRequestSet == null))
                {
                    // Deferred root for "XlrLovRequestSet".
                    this._XlrLovRequestSet = base.CreateQuery<XlrLovRequest>("XlrLovRequestSet");
                }
                return this._XlrLovRequestSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrTemplateParamInputSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamInput> XlrTemplateParamInputSet
        {
            // Root query over XlrTemplateParamInput entities in the plain set. ParamValue is bound
            // to Reference_XlrTemplateParamValue, not to XlrTemplateParamValueSet.
            get
            {
                if ((this._XlrTemplateParamInputSet == null))
                {
                    // Deferred root for "XlrTemplateParamInputSet".
                    this._XlrTemplateParamInputSet = base.CreateQuery<XlrTemplateParamInput>("XlrTemplateParamInputSet");
                }
                return this._XlrTemplateParamInputSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrTemplateParamValueSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateParamValue> XlrTemplateParamValueSet
        {
            // Root query over XlrTemplateParamValue entities in the plain set.
            get
            {
                if ((this._XlrTemplateParamValueSet == null))
                {
                    // Deferred root for "XlrTemplateParamValueSet".
                    this._XlrTemplateParamValueSet = base.CreateQuery<XlrTemplateParamValue>("XlrTemplateParamValueSet");
                }
                return this._XlrTemplateParamValueSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrReportResultSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrReportResult> XlrReportResultSet
        {
            // Root query over XlrReportResult entities, keyed by ReportResultId.
            // CompressedReportData and ReportTemplate are Edm.Stream properties read through
            // separate stream requests, while ReportData is a string of up to 64000 characters.
            get
            {
                if ((this._XlrReportResultSet == null))
                {
                    // Deferred root for "XlrReportResultSet".
                    this._XlrReportResultSet = base.CreateQuery<XlrReportResult>("XlrReportResultSet");
                }
                // Returns the one XlrReportResult root of this context.
                return this._XlrReportResultSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrReportPublishRequestSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrReportPublishRequest> XlrReportPublishRequestSet
        {
            // Root query over XlrReportPublishRequest entities in the plain set.
            get
            {
                if ((this._XlrReportPublishRequestSet == null))
                {
                    // Deferred root for "XlrReportPublishRequestSet".
                    this._XlrReportPublishRequestSet = base.CreateQuery<XlrReportPublishRequest>("XlrReportPublishRequestSet");
                }
                return this._XlrReportPublishRequestSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrStructRequestSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructRequest> XlrStructRequestSet
        {
            // Root query over XlrStructRequest entities, keyed by StructureRequestId. Parents is
            // bound to Reference_XlrStructRequestParent through StructureRequestId.
            get
            {
                if ((this._XlrStructRequestSet == null))
                {
                    // Deferred root for "XlrStructRequestSet".
                    this._XlrStructRequestSet = base.CreateQuery<XlrStructRequest>("XlrStructRequestSet");
                }
                return this._XlrStructRequestSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrStructRequestParentSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructRequestParent> XlrStructRequestParentSet
        {
            // Root query over XlrStructRequestParent entities in the plain set.
            get
            {
                if ((this._XlrStructRequestParentSet == null))
                {
                    // Deferred root for "XlrStructRequestParentSet".
                    this._XlrStructRequestParentSet = base.CreateQuery<XlrStructRequestParent>("XlrStructRequestParentSet");
                }
                return this._XlrStructRequestParentSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrStructResponseSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponse> XlrStructResponseSet
        {
            // Root query over XlrStructResponse entities, keyed by ResponseId, carrying a
            // RequestId decimal. Nodes and Levels are bound to the Reference_ node and level sets.
            get
            {
                if ((this._XlrStructResponseSet == null))
                {
                    // Deferred root for "XlrStructResponseSet".
                    this._XlrStructResponseSet = base.CreateQuery<XlrStructResponse>("XlrStructResponseSet");
                }
                return this._XlrStructResponseSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrStructResponseNodeSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseNode> XlrStructResponseNodeSet
        {
            // Root query over XlrStructResponseNode entities in the plain set; Leaves still
            // resolves into Reference_XlrStructResponseLeaf.
            get
            {
                if ((this._XlrStructResponseNodeSet == null))
                {
                    // Deferred root for "XlrStructResponseNodeSet".
                    this._XlrStructResponseNodeSet = base.CreateQuery<XlrStructResponseNode>("XlrStructResponseNodeSet");
                }
                return this._XlrStructResponseNodeSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrStructResponseLevelSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLevel> XlrStructResponseLevelSet
        {
            // Root query over XlrStructResponseLevel entities in the plain set.
            get
            {
                if ((this._XlrStructResponseLevelSet == null))
                {
                    // Deferred root for "XlrStructResponseLevelSet".
                    this._XlrStructResponseLevelSet = base.CreateQuery<XlrStructResponseLevel>("XlrStructResponseLevelSet");
                }
                return this._XlrStructResponseLevelSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrStructResponseLeafSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrStructResponseLeaf> XlrStructResponseLeafSet
        {
            // Root query over XlrStructResponseLeaf entities in the plain set.
            get
            {
                if ((this._XlrStructResponseLeafSet == null))
                {
                    // Deferred root for "XlrStructResponseLeafSet".
                    this._XlrStructResponseLeafSet = base.CreateQuery<XlrStructResponseLeaf>("XlrStructResponseLeafSet");
                }
                return this._XlrStructResponseLeafSet;
            }
        }

        /// <summary>
        /// There are no comments for XlrTemplateExportInsFileSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrTemplateExportInsFile> XlrTemplateExportInsFileSet
        {
            // Root query over XlrTemplateExportInsFile entities in the plain set, keyed by Objkey
            // with the InsFile stream.
            get
            {
                if ((this._XlrTemplateExportInsFileSet == null))
                {
                    // Deferred root for "XlrTemplateExportInsFileSet", the last entity set
                    // declared in the schema's container.
                    this._XlrTemplateExportInsFileSet = base.CreateQuery<XlrTemplateExportInsFile>("XlrTemplateExportInsFileSet");
                }
                // Returns the cached root, as every set property here does.
                return this._XlrTemplateExportInsFileSet;
            }
        }
        /// <summary>
        /// Adds an instance of XlrTemplateExportInsFile to the Reference_XlrTemplateExportInsFile EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrTemplateExportInsFile(XlrTemplateExportInsFile xlrTemplateExportInsFile)
        {
            // Starts tracking the instance as Added under Reference_XlrTemplateExportInsFile; the
            // POST to that set is sent only by a later SaveChanges. The set name decides the
            // insert URI, so the same entity added through AddToXlrTemplateExportInsFileSet would
            // go to a different segment.
            base.AddObject("Reference_XlrTemplateExportInsFile", xlrTemplateExportInsFile);
        }

        /// <summary>
        /// Adds an instance of XlrLovProperty to the Reference_XlrLovProperty EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrLovProperty(XlrLovProperty xlrLovProperty)
        {
            // Tracks the XlrLovProperty as Added in Reference_XlrLovProperty. Only this instance
            // is tracked; its LovDisplayItems, LovSortItems and LovParentItems children need their
            // own add calls.
            base.AddObject("Reference_XlrLovProperty", xlrLovProperty);
        }

        /// <summary>
        /// Adds an instance of XlrLovDisplayItem to the Reference_XlrLovDisplayItem EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrLovDisplayItem(XlrLovDisplayItem xlrLovDisplayItem)
        {
            // Tracks an XlrLovDisplayItem as Added under Reference_XlrLovDisplayItem. Its
            // ParentObjkey is the link the schema uses to tie it to an XlrLovProperty.
            base.AddObject("Reference_XlrLovDisplayItem", xlrLovDisplayItem);
        }

        /// <summary>
        /// Adds an instance of XlrLovSortItem to the Reference_XlrLovSortItem EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrLovSortItem(XlrLovSortItem xlrLovSortItem)
        {
            // Tracks an XlrLovSortItem as Added under Reference_XlrLovSortItem until SaveChanges
            // runs.
            base.AddObject("Reference_XlrLovSortItem", xlrLovSortItem);
        }

        /// <summary>
        /// Adds an instance of XlrLovParentItem to the Reference_XlrLovParentItem EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrLovParentItem(XlrLovParentItem xlrLovParentItem)
        {
            // Tracks an XlrLovParentItem as Added under Reference_XlrLovParentItem; the literal
            // must match the schema's set name exactly.
            base.AddObject("Reference_XlrLovParentItem", xlrLovParentItem);
        }

        /// <summary>
        /// Adds an instance of XlrLovRequest to the Reference_XlrLovRequest EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrLovRequest(XlrLovRequest xlrLovRequest)
        {
            // Tracks an XlrLovRequest as Added under Reference_XlrLovRequest; nothing is sent yet.
            base.AddObject("Reference_XlrLovRequest", xlrLovRequest);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateParamInput to the Reference_XlrTemplateParamInput EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrTemplateParamInput(XlrTemplateParamInput xlrTemplateParamInput)
        {
            // Tracks an XlrTemplateParamInput as Added under Reference_XlrTemplateParamInput. Its
            // ParamValue children are not added along with it.
            base.AddObject("Reference_XlrTemplateParamInput", xlrTemplateParamInput);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateParamValue to the Reference_XlrTemplateParamValue EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrTemplateParamValue(XlrTemplateParamValue xlrTemplateParamValue)
        {
            // Tracks an XlrTemplateParamValue as Added under Reference_XlrTemplateParamValue.
            // ParentObjkey is what ties it to its input in the schema.
            base.AddObject("Reference_XlrTemplateParamValue", xlrTemplateParamValue);
        }

        /// <summary>
        /// Adds an instance of XlrReportPublishRequest to the Reference_XlrReportPublishRequest EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrReportPublishRequest(XlrReportPublishRequest xlrReportPublishRequest)
        {
            // Tracks an XlrReportPublishRequest as Added under Reference_XlrReportPublishRequest.
            base.AddObject("Reference_XlrReportPublishRequest", xlrReportPublishRequest);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateFile to the Reference_XlrTemplateFile EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrTemplateFile(XlrTemplateFile xlrTemplateFile)
        {
            // Tracks an XlrTemplateFile as Added under Reference_XlrTemplateFile. The TemplateFile
            // stream is not part of the entity payload and is written separately.
            base.AddObject("Reference_XlrTemplateFile", xlrTemplateFile);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateParameter to the Reference_XlrTemplateParameter EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrTemplateParameter(XlrTemplateParameter xlrTemplateParameter)
        {
            // Tracks an XlrTemplateParameter as Added under Reference_XlrTemplateParameter; both
            // TemplateId and ParameterNo form its key.
            base.AddObject("Reference_XlrTemplateParameter", xlrTemplateParameter);
        }

        /// <summary>
        /// Adds an instance of Dsod to the Reference_Dsod EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_Dsod(Dsod dsod)
        {
            // Tracks a Dsod as Added under Reference_Dsod; its Sets and StructureRequests are not
            // added with it.
            base.AddObject("Reference_Dsod", dsod);
        }

        /// <summary>
        /// Adds an instance of DsodSet to the Reference_DsodSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_DsodSet(DsodSet dsodSet)
        {
            // Tracks a DsodSet entity as Added under Reference_DsodSet, keyed by TemplateId,
            // DsodId and SetId.
            base.AddObject("Reference_DsodSet", dsodSet);
        }

        /// <summary>
        /// Adds an instance of DsodStructureRequest to the Reference_DsodStructureRequest EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_DsodStructureRequest(DsodStructureRequest dsodStructureRequest)
        {
            // Tracks a DsodStructureRequest as Added under Reference_DsodStructureRequest.
            base.AddObject("Reference_DsodStructureRequest", dsodStructureRequest);
        }

        /// <summary>
        /// Adds an instance of DsodDisplayItem to the Reference_DsodDisplayItem EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_DsodDisplayItem(DsodDisplayItem dsodDisplayItem)
        {
            // Tracks a DsodDisplayItem as Added under Reference_DsodDisplayItem.
            base.AddObject("Reference_DsodDisplayItem", dsodDisplayItem);
        }

        /// <summary>
        /// Adds an instance of DsodCriteria to the Reference_DsodCriteria EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_DsodCriteria(DsodCriteria dsodCriteria)
        {
            // Tracks a DsodCriteria as Added under Reference_DsodCriteria; FunctionNo completes
            // its key.
            base.AddObject("Reference_DsodCriteria", dsodCriteria);
        }

        /// <summary>
        /// Adds an instance of DsodGrouping to the Reference_DsodGrouping EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_DsodGrouping(DsodGrouping dsodGrouping)
        {
            // Tracks a DsodGrouping as Added under Reference_DsodGrouping; GroupingNo completes
            // its key.
            base.AddObject("Reference_DsodGrouping", dsodGrouping);
        }

        /// <summary>
        /// Adds an instance of DsodSorting to the Reference_DsodSorting EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_DsodSorting(DsodSorting dsodSorting)
        {
            // Tracks a DsodSorting as Added under Reference_DsodSorting; SortingNo completes its
            // key.
            base.AddObject("Reference_DsodSorting", dsodSorting);
        }

        /// <summary>
        /// Adds an instance of XlrStructRequestParent to the Reference_XlrStructRequestParent EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrStructRequestParent(XlrStructRequestParent xlrStructRequestParent)
        {
            // Tracks an XlrStructRequestParent as Added under Reference_XlrStructRequestParent.
            base.AddObject("Reference_XlrStructRequestParent", xlrStructRequestParent);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponseNode to the Reference_XlrStructResponseNode EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrStructResponseNode(XlrStructResponseNode xlrStructResponseNode)
        {
            // Tracks an XlrStructResponseNode as Added under Reference_XlrStructResponseNode; its
            // Leaves are not included.
            base.AddObject("Reference_XlrStructResponseNode", xlrStructResponseNode);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponseLevel to the Reference_XlrStructResponseLevel EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrStructResponseLevel(XlrStructResponseLevel xlrStructResponseLevel)
        {
            // Tracks an XlrStructResponseLevel as Added under Reference_XlrStructResponseLevel.
            base.AddObject("Reference_XlrStructResponseLevel", xlrStructResponseLevel);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponseLeaf to the Reference_XlrStructResponseLeaf EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrStructResponseLeaf(XlrStructResponseLeaf xlrStructResponseLeaf)
        {
            // Tracks an XlrStructResponseLeaf as Added under Reference_XlrStructResponseLeaf.
            base.AddObject("Reference_XlrStructResponseLeaf", xlrStructResponseLeaf);
        }

        /// <summary>
        /// Adds an instance of XlrTemplate to the XlrTemplateSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrTemplateSet(XlrTemplate xlrTemplate)
        {
            // Tracks an XlrTemplate as Added under XlrTemplateSet, the only set for that type.
            // SaveChanges posts it there, and its TemplateFile, Dsods and Parameters children are
            // not added automatically.
            base.AddObject("XlrTemplateSet", xlrTemplate);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateFile to the XlrTemplateFileSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrTemplateFileSet(XlrTemplateFile xlrTemplateFile)
        {
            // Tracks an XlrTemplateFile as Added under the plain XlrTemplateFileSet rather than
            // Reference_XlrTemplateFile.
            base.AddObject("XlrTemplateFileSet", xlrTemplateFile);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateParameter to the XlrTemplateParameterSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrTemplateParameterSet(XlrTemplateParameter xlrTemplateParameter)
        {
            // Tracks an XlrTemplateParameter as Added under XlrTemplateParameterSet.
            base.AddObject("XlrTemplateParameterSet", xlrTemplateParameter);
        }

        /// <summary>
        /// Adds an instance of Dsod to the DsodSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodSet(Dsod dsod)
        {
            // Adds a Dsod, not a DsodSet entity, because the set named DsodSet holds Dsod
            // entities.
            base.AddObject("DsodSet", dsod);
        }

        /// <summary>
        /// Adds an instance of DsodSet to the DsodSetSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodSetSet(DsodSet dsodSet)
        {
            // Adds a DsodSet entity to the set named DsodSetSet.
            base.AddObject("DsodSetSet", dsodSet);
        }

        /// <summary>
        /// Adds an instance of DsodStructureRequest to the DsodStructureRequestSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodStructureRequestSet(DsodStructureRequest dsodStructureRequest)
        {
            // Tracks a DsodStructureRequest as Added under DsodStructureRequestSet.
            base.AddObject("DsodStructureRequestSet", dsodStructureRequest);
        }

        /// <summary>
        /// Adds an instance of DsodDisplayItem to the DsodDisplayItemSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodDisplayItemSet(DsodDisplayItem dsodDisplayItem)
        {
            // Tracks a DsodDisplayItem as Added under DsodDisplayItemSet.
            base.AddObject("DsodDisplayItemSet", dsodDisplayItem);
        }

        /// <summary>
        /// Adds an instance of DsodCriteria to the DsodCriteriaSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodCriteriaSet(DsodCriteria dsodCriteria)
        {
            // Tracks a DsodCriteria as Added under DsodCriteriaSet.
            base.AddObject("DsodCriteriaSet", dsodCriteria);
        }

        /// <summary>
        /// Adds an instance of DsodGrouping to the DsodGroupingSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodGroupingSet(DsodGrouping dsodGrouping)
        {
            // Tracks a DsodGrouping as Added under DsodGroupingSet.
            base.AddObject("DsodGroupingSet", dsodGrouping);
        }

        /// <summary>
        /// Adds an instance of DsodSorting to the DsodSortingSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToDsodSortingSet(DsodSorting dsodSorting)
        {
            // Tracks a DsodSorting as Added under DsodSortingSet.
            base.AddObject("DsodSortingSet", dsodSorting);
        }

        /// <summary>
        /// Adds an instance of XlrReportStructure to the XlrReportStructureSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrReportStructureSet(XlrReportStructure xlrReportStructure)
        {
            // Tracks an XlrReportStructure as Added under XlrReportStructureSet, keyed by PathId.
            base.AddObject("XlrReportStructureSet", xlrReportStructure);
        }

        /// <summary>
        /// Adds an instance of XlrLovProperty to the XlrLovPropertySet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrLovPropertySet(XlrLovProperty xlrLovProperty)
        {
            // Tracks an XlrLovProperty as Added under XlrLovPropertySet.
            base.AddObject("XlrLovPropertySet", xlrLovProperty);
        }

        /// <summary>
        /// Adds an instance of XlrLovDisplayItem to the XlrLovDisplayItemSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrLovDisplayItemSet(XlrLovDisplayItem xlrLovDisplayItem)
        {
            // Tracks an XlrLovDisplayItem as Added under XlrLovDisplayItemSet.
            base.AddObject("XlrLovDisplayItemSet", xlrLovDisplayItem);
        }

        /// <summary>
        /// Adds an instance of XlrLovSortItem to the XlrLovSortItemSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrLovSortItemSet(XlrLovSortItem xlrLovSortItem)
        {
            // Tracks an XlrLovSortItem as Added under XlrLovSortItemSet.
            base.AddObject("XlrLovSortItemSet", xlrLovSortItem);
        }

        /// <summary>
        /// Adds an instance of XlrLovParentItem to the XlrLovParentItemSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrLovParentItemSet(XlrLovParentItem xlrLovParentItem)
        {
            // Tracks an XlrLovParentItem as Added under XlrLovParentItemSet.
            base.AddObject("XlrLovParentItemSet", xlrLovParentItem);
        }

        /// <summary>
        /// Adds an instance of XlrLovRequest to the XlrLovRequestSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrLovRequestSet(XlrLovRequest xlrLovRequest)
        {
            // Tracks an XlrLovRequest as Added under XlrLovRequestSet.
            base.AddObject("XlrLovRequestSet", xlrLovRequest);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateParamInput to the XlrTemplateParamInputSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrTemplateParamInputSet(XlrTemplateParamInput xlrTemplateParamInput)
        {
            // Tracks an XlrTemplateParamInput as Added under XlrTemplateParamInputSet.
            base.AddObject("XlrTemplateParamInputSet", xlrTemplateParamInput);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateParamValue to the XlrTemplateParamValueSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrTemplateParamValueSet(XlrTemplateParamValue xlrTemplateParamValue)
        {
            // Tracks an XlrTemplateParamValue as Added under XlrTemplateParamValueSet.
            base.AddObject("XlrTemplateParamValueSet", xlrTemplateParamValue);
        }

        /// <summary>
        /// Adds an instance of XlrReportResult to the XlrReportResultSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrReportResultSet(XlrReportResult xlrReportResult)
        {
            // Tracks an XlrReportResult as Added under XlrReportResultSet. Its stream properties
            // are written through separate stream operations, not this call.
            base.AddObject("XlrReportResultSet", xlrReportResult);
        }

        /// <summary>
        /// Adds an instance of XlrReportPublishRequest to the XlrReportPublishRequestSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrReportPublishRequestSet(XlrReportPublishRequest xlrReportPublishRequest)
        {
            // Tracks an XlrReportPublishRequest as Added under XlrReportPublishRequestSet.
            base.AddObject("XlrReportPublishRequestSet", xlrReportPublishRequest);
        }

        /// <summary>
        /// Adds an instance of XlrStructRequest to the XlrStructRequestSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrStructRequestSet(XlrStructRequest xlrStructRequest)
        {
            // Tracks an XlrStructRequest as Added under XlrStructRequestSet; its Parents need
            // their own add calls.
            base.AddObject("XlrStructRequestSet", xlrStructRequest);
        }

        /// <summary>
        /// Adds an instance of XlrStructRequestParent to the XlrStructRequestParentSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrStructRequestParentSet(XlrStructRequestParent xlrStructRequestParent)
        {
            // Tracks an XlrStructRequestParent as Added under XlrStructRequestParentSet.
            base.AddObject("XlrStructRequestParentSet", xlrStructRequestParent);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponse to the XlrStructResponseSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrStructResponseSet(XlrStructResponse xlrStructResponse)
        {
            // Tracks an XlrStructResponse as Added under XlrStructResponseSet; its Nodes and
            // Levels are not included.
            base.AddObject("XlrStructResponseSet", xlrStructResponse);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponseNode to the XlrStructResponseNodeSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrStructResponseNodeSet(XlrStructResponseNode xlrStructResponseNode)
        {
            // Tracks an XlrStructResponseNode as Added under XlrStructResponseNodeSet.
            base.AddObject("XlrStructResponseNodeSet", xlrStructResponseNode);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponseLevel to the XlrStructResponseLevelSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrStructResponseLevelSet(XlrStructResponseLevel xlrStructResponseLevel)
        {
            // Tracks an XlrStructResponseLevel as Added under XlrStructResponseLevelSet.
            base.AddObject("XlrStructResponseLevelSet", xlrStructResponseLevel);
        }

        /// <summary>
        /// Adds an instance of XlrStructResponseLeaf to the XlrStructResponseLeafSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrStructResponseLeafSet(XlrStructResponseLeaf xlrStructResponseLeaf)
        {
            // Tracks an XlrStructResponseLeaf as Added under XlrStructResponseLeafSet.
            base.AddObject("XlrStructResponseLeafSet", xlrStructResponseLeaf);
        }

        /// <summary>
        /// Adds an instance of XlrTemplateExportInsFile to the XlrTemplateExportInsFileSet EntitySet managed by the current DefaultContainer./// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrTemplateExportInsFileSet(XlrTemplateExportInsFile xlrTemplateExportInsFile)
        {
            // Tracks an XlrTemplateExportInsFile as Added under XlrTemplateExportInsFileSet; the
            // InsFile stream is written separately.
            base.AddObject("XlrTemplateExportInsFileSet", xlrTemplateExportInsFile);
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.GetNewTemplateId() in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceQuerySingle<string> GetNewTemplateId()
        {
            // Builds, but does not send, a call to the GetNewTemplateId function import. The
            // request goes out when the caller asks for the value, for example with GetValue or
            // GetValueAsync, and the string result arrives then. The false argument marks it as
            // not composable, so no query operators can follow it.
            return base.CreateFunctionQuerySingle<string>("", "GetNewTemplateId", false);
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.GetNewStructureRequestId() in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceQuerySingle<global::System.Nullable<decimal>> GetNewStructureRequestId()
        {
            // Same deferred pattern for GetNewStructureRequestId. It is typed Nullable<decimal>
            // because the schema returns Edm.Decimal, the same type BuildStructureResponse takes
            // as RequestId.
            return base.CreateFunctionQuerySingle<global::System.Nullable<decimal>>("", "GetNewStructureRequestId", false);
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.Execute(string, string) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>> Execute(string TemplateId, string ParameterObjkey)
        {
            // Creates an unsent action call. The URI is the base URI with slashes trimmed from
            // both ends plus "/Execute", so a root given with a trailing slash still ends up with
            // a single slash before the action name. TemplateId and ParameterObjkey travel in the
            // request body under exactly those names, which must match the schema's parameter
            // names. The decimal result is read once GetValue or GetValueAsync runs.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/Execute"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId), new Microsoft.OData.Client.BodyOperationParameter("ParameterObjkey", ParameterObjkey));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.DeleteTemplate(string) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuery DeleteTemplate(string TemplateId)
        {
            // Uses the untyped DataServiceActionQuery because the schema gives DeleteTemplate no
            // return type. The call is sent only when Execute or ExecuteAsync is invoked on the
            // returned object, with TemplateId as its one body parameter.
            return new Microsoft.OData.Client.DataServiceActionQuery(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/DeleteTemplate"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.ExecuteLov(string, string, string) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>> ExecuteLov(string TemplateId, string ParameterObjkey, string LovItemId)
        {
            // Adds LovItemId as a third body parameter beside TemplateId and ParameterObjkey. The
            // URI is built as for Execute but ends in "/ExecuteLov", and the Nullable<decimal>
            // result is available only after the action is sent.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/ExecuteLov"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId), new Microsoft.OData.Client.BodyOperationParameter("ParameterObjkey", ParameterObjkey), new Microsoft.OData.Client.BodyOperationParameter("LovItemId", LovItemId));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.ExecuteZoomIn(string, string) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>> ExecuteZoomIn(string TemplateId, string ParameterObjkey)
        {
            // Takes the same two body parameters as Execute but targets "/ExecuteZoomIn". Only the
            // action name in the URI tells the two apart, so the literal must match the schema's
            // ActionImport name exactly, case included.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/ExecuteZoomIn"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId), new Microsoft.OData.Client.BodyOperationParameter("ParameterObjkey", ParameterObjkey));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.ExecuteDrillDown(string, string, string) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>> ExecuteDrillDown(string TemplateId, string ParameterObjkey, string FromFactId)
        {
            // The third parameter is FromFactId. Body parameters travel by name, so their order
            // here does not matter, but each name must match the schema's declaration for
            // ExecuteDrillDown.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/ExecuteDrillDown"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId), new Microsoft.OData.Client.BodyOperationParameter("ParameterObjkey", ParameterObjkey), new Microsoft.OData.Client.BodyOperationParameter("FromFactId", FromFactId));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.CreateXlrTemplateParamInputVirtual() in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<string> CreateXlrTemplateParamInputVirtual()
        {
            // Takes no body parameters; the action targets "/CreateXlrTemplateParamInputVirtual"
            // and yields a string once executed.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<string>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/CreateXlrTemplateParamInputVirtual"));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.BuildStructureResponse(Nullable<decimal>) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>> BuildStructureResponse(global::System.Nullable<decimal> RequestId)
        {
            // RequestId is Nullable<decimal>, matching the Edm.Decimal parameter in the schema and
            // the result type of GetNewStructureRequestId; the action returns another
            // Nullable<decimal>.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<global::System.Nullable<decimal>>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/BuildStructureResponse"), new Microsoft.OData.Client.BodyOperationParameter("RequestId", RequestId));
        }

        /// <summary>
        /// There are no comments for Microsoft.OData.Client.DataServiceContext.GenerateExportInsFile(string, string) in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceActionQuerySingle<string> GenerateExportInsFile(string TemplateId, string FolderPath)
        {
            // Sends TemplateId and FolderPath to "/GenerateExportInsFile" and yields a string once
            // executed. Like the other action wrappers, it reads BaseUri while this method runs,
            // so changing BaseUri later does not alter an action object already built.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<string>(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/GenerateExportInsFile"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId), new Microsoft.OData.Client.BodyOperationParameter("FolderPath", FolderPath));
        }

        /// <summary>
        /// Holds the service schema and parses it once. It is abstract and private, so nothing
        /// creates an instance; only the static members are used, through GetInstance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel
        {
            /// <summary>
            /// CSDL text of the service schema: one namespace holding enum types, entity types with
            /// keys and referential constraints, copy-value complex types, unbound and bound
            /// operations, and the DefaultContainer whose entity sets, action imports and function
            /// imports mirror this class's members. Every string passed to CreateQuery, AddObject
            /// and the action wrappers must match a name declared here. Its parsed form drives JSON
            /// reading and writing through LoadServiceModel, so edits must stay in step with the
            /// entity classes and set names used above.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = "<edmx:Edmx Version=\"4.0\" xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\">\r\n  <edmx:" +
                "DataServices>\r\n    <Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"WeltadorApp." +
                "BrClientReportExecutionHandler\">\r\n      <EnumType Name=\"XlrSqlConstant\" IsFlags=\"fals" +
                "e\" UnderlyingType=\"Edm.Int32\">\r\n        <Member Name=\"Select\" Value=\"0\" />\r\n        <Mem" +
                "ber Name=\"From\" Value=\"1\" />\r\n        <Member Name=\"Dual\" Value=\"2\" />\r\n      </EnumTyp" +
                "e>\r\n      <EnumType Name=\"XlrOperator\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32" +
                "\">\r\n        <Member Name=\"EqualTo\" Value=\"0\" />\r\n        <Member Name=\"NotEqualTo\" V" +
                "alue=\"1\" />\r\n        <Member Name=\"GreaterThan\" Value=\"2\" />\r\n        <Member Name=\"" +
                "GreaterThanOrEqualTo\" Value=\"3\" />\r\n        <Member Name=\"LessThan\" Value=\"4\" />\r\n     " +
                "   <Member Name=\"LessThanOrEqualTo\" Value=\"5\" />\r\n        <Member Name=\"In\" Value=\"6\" " +
                "/>\r\n        <Member Name=\"Between\" Value=\"7\" />\r\n        <Member Name=\"Like\" Value=\"8" +
                "\" />\r\n        <Member Name=\"IsNull\" Value=\"9\" />\r\n        <Member Name=\"IsNotNull\" Valu" +
                "e=\"10\" />\r\n        <Member Name=\"Add\" Value=\"11\" />\r\n        <Member Name=\"Subtract\" V" +
                "alue=\"12\" />\r\n        <Member Name=\"Multiply\" Value=\"13\" />\r\n        <Member Name=\"Divi" +
                "de\" Value=\"14\" />\r\n        <Member Name=\"LeftParenthesis\" Value=\"15\" />\r\n        <Mem" +
                "ber Name=\"RightParenthesis\" Value=\"16\" />\r\n        <Member Name=\"Comma\" Value=\"17\" />\r\n " +
                "       <Member Name=\"And\" Value=\"18\" />\r\n        <Member Name=\"Or\" Value=\"19\" />\r\n      " +
                "  <Member Name=\"Not\" Value=\"20\" />\r\n        <Member Name=\"Concatenate\" Value=\"21\" />\r\n   " +
                "     <Member Name=\"Union\" Value=\"22\" />\r\n        <Member Name=\"RegexpLike\" Value=\"23\" />" +
                "\r\n      </EnumType>\r\n      <EnumType Name=\"XlrCriteriaFunction\" IsFlags=\"false\" U" +
                "nderlyingType=\"Edm.Int32\">\r\n        <Member Name=\"XlrItem\" Value=\"0\" />\r\n        <Member" +
                " Name=\"XlrOperator\" Value=\"1\" />\r\n        <Member Name=\"XlrString\" Value=\"2\" />\r\n        <" +
                "Member Name=\"XlrNumber\" Value=\"3\" />\r\n        <Member Name=\"XlrDate\" Value=\"4\" />\r\n        <" +
                "Member Name=\"XlrStringParameter\" Value=\"5\" />\r\n        <Member Name=\"XlrNumberParameter\" " +
                "Value=\"6\" />\r\n        <Member Name=\"XlrDateParameter\" Value=\"7\" />\r\n        <Member Name=" +
                "\"XlrStringCSVariable\" Value=\"8\" />\r\n        <Member Name=\"XlrNumberCSVariable\" Value=\"9\" />" +
                "\r\n        <Member Name=\"XlrDateCSVariable\" Value=\"10\" />\r\n        <Member Name=\"XlrInact" +
                "iveFunction\" Value=\"11\" />\r\n        <Member Name=\"XlrWeltadorConstant\" Value=\"12\" />\r\n      " +
                "  <Member Name=\"XlrStringGlobalParameter\" Value=\"13\" />\r\n        <Member Name=\"XlrNumberGl" +
                "obalParameter\" Value=\"14\" />\r\n        <Member Name=\"XlrDateGlobalParameter\" Value=\"15\" />\r" +
                "\n        <Member Name=\"XlrSqlConstant\" Value=\"16\" />\r\n        <Member Name=\"XlrCriteriaI" +
                "tem\" Value=\"17\" />\r\n      </EnumType>\r\n      <EnumType Name=\"XlrDsodSetCategory\" IsFla" +
                "gs=\"false\" UnderlyingType=\"Edm.Int32\">\r\n        <Member Name=\"Sum\" Value=\"0\" />\r\n        <Memb" +
                "er Name=\"List\" Value=\"1\" />\r\n        <Member Name=\"BasicData\" Value=\"2\" />\r\n        <Me" +
                "mber Name=\"Pivot\" Value=\"3\" />\r\n        <Member Name=\"Lov\" Value=\"4\" />\r\n        <Member N" +
                "ame=\"ZoomIn\" Value=\"5\" />\r\n        <Member Name=\"DrillDown\" Value=\"6\" />\r\n        <Memb" +
                "er Name=\"Transaction\" Value=\"7\" />\r\n      </EnumType>\r\n      <EnumType Name=\"XlrSourc" +
                "eType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n        <Member Name=\"OnLine\" Value=\"" +
                "0\" />\r\n        <Member Name=\"DataMart\" Value=\"1\" />\r\n      </EnumType>\r\n      <EnumTyp" +
                "e Name=\"XlrParameterType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n        <Member" +
                " Name=\"DimensionItem\" Value=\"0\" />\r\n        <Member Name=\"FactItem\" Value=\"1\" />\r\n        <M" +
                "ember Name=\"StringConstant\" Value=\"2\" />\r\n        <Member Name=\"NumberConstant\" Value=\"3" +
                "\" />\r\n        <Member Name=\"DateConstant\" Value=\"4\" />\r\n        <Member Name=\"DateTimeCo" +
                "nstant\" Value=\"5\" />\r\n        <Member Name=\"SimpleFunction\" Value=\"6\" />\r\n        <Memb" +
                "er Name=\"ComplexFunction\" Value=\"7\" />\r\n      </EnumType>\r\n      <EnumType Name=\"XlrDocum" +
                "entCategory\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n        <Member Name=\"Startup\" V" +
                "alue=\"0\" />\r\n        <Member Name=\"DesignMaster\" Value=\"1\" />\r\n        <Member Name=\"Resu" +
                "ltHandling\" Value=\"2\" />\r\n        <Member Name=\"Design\" Value=\"3\" />\r\n        <Member Nam" +
                "e=\"Lobby\" Value=\"4\" />\r\n      </EnumType>\r\n      <EntityType Name=\"XlrTemplate\">\r\n      " +
                "  <Key>\r\n          <PropertyRef Name=\"TemplateId\" />\r\n        </Key>\r\n        <Property Na" +
                "me=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Ed" +
                "m.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLeng" +
                "th=\"2000\" />\r\n        <Property Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n       " +
                " <Property Name=\"Description\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Nam" +
                "e=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"DocumentCategory\" Type=\"Weltador" +
                "App.BrClientReportExecutionHandler.XlrDocumentCategory\" />\r\n        <Property Name=\"PossibleT" +
                "oOrder\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"VisibleInClient\" Type=\"Edm.Boolean\"" +
                " />\r\n        <Property Name=\"ParentTemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n       " +
                " <Property Name=\"LastModifiedDate\" Type=\"Edm.DateTimeOffset\" />\r\n        <Property Name=\"P" +
                "ublished\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"BaPublishedOnly\" Type=\"Edm.Boolean\"" +
                " />\r\n        <Property Name=\"Creator\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property" +
                " Name=\"DateCreated\" Type=\"Edm.DateTimeOffset\" />\r\n        <Property Name=\"Modifier\" Type=" +
                "\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"Scheduled\" Type=\"Edm.Boolean\" />" +
                "\r\n        <Property Name=\"CompressResult\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"Sh" +
                "owWithPdf\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxL" +
                "ength=\"100\" />\r\n        <Property Name=\"CreatedDate\" Type=\"Edm.DateTimeOffset\" />\r\n        <" +
                "Property Name=\"FolderPath\" Type=\"Edm.String\" MaxLength=\"1000\" />\r\n        <Property Name=\"" +
                "TempObjectName\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n        <Property Name=\"ReportDefinit" +
                "ionId\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n        <Property Name=\"ReportVersionId\" Type=" +
                "\"Edm.String\" MaxLength=\"30\" />\r\n        <Property Name=\"FileId\" Type=\"Edm.Decimal\" Precisi" +
                "on=\"130\" Scale=\"130\" />\r\n        <Property Name=\"DeleteBeforeSave\" Type=\"Edm.Boolean\" />\r" +
                "\n        <Property Name=\"PublishAfterSave\" Type=\"Edm.Boolean\" />\r\n        <NavigationProp" +
                "erty Name=\"TemplateFile\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFi" +
                "le)\">\r\n          <ReferentialConstraint Property=\"FileId\" ReferencedProperty=\"FileId\" />" +
                "\r\n        </NavigationProperty>\r\n        <NavigationProperty Name=\"Dsods\" Type=\"Collecti" +
                "on(WeltadorApp.BrClientReportExecutionHandler.Dsod)\">\r\n          <ReferentialConstraint Property" +
                "=\"TemplateId\" ReferencedProperty=\"TemplateId\" />\r\n        </NavigationProperty>\r\n        <" +
                "NavigationProperty Name=\"Parameters\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.X" +
                "lrTemplateParameter)\">\r\n          <ReferentialConstraint Property=\"TemplateId\" Referenced" +
                "Property=\"TemplateId\" />\r\n        </NavigationProperty>\r\n      </EntityType>\r\n      <Entit" +
                "yType Name=\"XlrTemplateFile\">\r\n        <Key>\r\n          <PropertyRef Name=\"FileId\" />\r\n " +
                "       </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n       " +
                " <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Obj" +
                "grants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"FileId\" Type=\"Edm.Decim" +
                "al\" Precision=\"130\" Scale=\"130\" />\r\n        <Property Name=\"TemplateId\" Type=\"Edm.String\" MaxL" +
                "ength=\"100\" />\r\n        <Property Name=\"TemplateFile\" Type=\"Edm.Stream\" />\r\n        <Property N" +
                "ame=\"FileName\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"Version\" Type=\"" +
                "Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"ReportDefinitionId\" Type=\"Edm.String\" Max" +
                "Length=\"30\" />\r\n        <Property Name=\"ReportVersionId\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n " +
                "       <Property Name=\"RevisionComment\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property N" +
                "ame=\"ModifiedDate\" Type=\"Edm.DateTimeOffset\" />\r\n        <Property Name=\"SystemDefined\" Type=" +
                "\"Edm.Boolean\" />\r\n        <Property Name=\"TemplateFileObjKey\" Type=\"Edm.String\" />\r\n      </EntityT" +
                "ype>\r\n      <EntityType Name=\"XlrTemplateParameter\">\r\n        <Key>\r\n          <PropertyRef " +
                "Name=\"TemplateId\" />\r\n          <PropertyRef Name=\"ParameterNo\" />\r\n        </Key>\r\n        <Property Name=\"" +
                "luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLeng" +
                "th=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Propert" +
                "y Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"ParameterN" +
                "o\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"ParameterName\" T" +
                "ype=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"Description\" Type=\"Edm.String\" Max" +
                "Length=\"200\" />\r\n        <Property Name=\"PromptText\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n " +
                "       <Property Name=\"DefaultValue\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=" +
                "\"ParameterType\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrParameterType\" />\r\n        <Property" +
                " Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"FactItemId" +
                "\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"VisibleToEndUser\" Type=\"Edm.Boolean" +
                "\" />\r\n        <Property Name=\"Editable\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"Mandatory\"" +
                " Type=\"Edm.Boolean\" />\r\n        <Property Name=\"PublishedParameterName\" Type=\"Edm.String\" MaxLength=" +
                "\"30\" />\r\n        <Property Name=\"ReferTo\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property" +
                " Name=\"MultiValue\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"RepSysProps\" Type=\"Edm.String\" Ma" +
                "xLength=\"4000\" />\r\n        <Property Name=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n      </EntityType" +
                ">\r\n      <EntityType Name=\"Dsod\">\r\n        <Key>\r\n          <PropertyRef Name=\"TemplateId\" />\r" +
                "\n          <PropertyRef Name=\"DsodId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Ty" +
                "pe=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"40" +
                "00\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property " +
                "Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"DsodId\" Type=" +
                "\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SourceType\" Type=\"WeltadorApp.Br" +
                "ClientReportExecutionHandler.XlrSourceType\" />\r\n        <Property Name=\"ExecuteSql\" Type=\"Edm.B" +
                "oolean\" />\r\n        <Property Name=\"LastExeTime\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=" +
                "\"130\" />\r\n        <Property Name=\"LastLogId\" Type=\"Edm.String\" MaxLength=\"40\" />\r\n        " +
                "<Property Name=\"Hint\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"Created" +
                "By\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"CreatedDate\" Type=\"Edm.Dat" +
                "eTimeOffset\" />\r\n        <Property Name=\"AllSetsEnabled\" Type=\"Edm.Boolean\" />\r\n        <Pr" +
                "operty Name=\"AllSetsDisabled\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"SystemDefined\"" +
                " Type=\"Edm.Boolean\" />\r\n        <NavigationProperty Name=\"Sets\" Type=\"Collection(WeltadorApp.BrCli" +
                "entReportExecutionHandler.DsodSet)\">\r\n          <ReferentialConstraint Property=\"TemplateId\"" +
                " ReferencedProperty=\"TemplateId\" />\r\n          <ReferentialConstraint Property=\"DsodId\" Refer" +
                "encedProperty=\"DsodId\" />\r\n        </NavigationProperty>\r\n        <NavigationProperty Name=\"" +
                "StructureRequests\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodStructureReques" +
                "t)\">\r\n          <ReferentialConstraint Property=\"TemplateId\" ReferencedProperty=\"Template" +
                "Id\" />\r\n          <ReferentialConstraint Property=\"DsodId\" ReferencedProperty=\"DsodId\" />\r\n        " +
                "</NavigationProperty>\r\n      </EntityType>\r\n      <EntityType Name=\"DsodSet\">\r\n        <Key>" +
                "\r\n          <PropertyRef Name=\"TemplateId\" />\r\n          <PropertyRef Name=\"DsodId\" />\r\n          <P" +
                "ropertyRef Name=\"SetId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String" +
                "\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n   " +
                "     <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"" +
                "TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"DsodId\" Type=\"Edm." +
                "Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SetId\" Type=\"Edm.Decimal\" Pre" +
                "cision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"DsodSetCategory\" Type=\"WeltadorApp.BrClientRepo" +
                "rtExecutionHandler.XlrDsodSetCategory\" />\r\n        <Property Name=\"SourceType\" Type=\"WeltadorApp.B" +
                "rClientReportExecutionHandler.XlrSourceType\" />\r\n        <Property Name=\"ExecuteSql\" Type=\"Edm" +
                ".Boolean\" />\r\n        <Property Name=\"LastExeTime\" Type=\"Edm.Decimal\" Precision=\"130\" Scal" +
                "e=\"130\" />\r\n        <Property Name=\"Hint\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <" +
                "Property Name=\"LastSqlStatement\" Type=\"Edm.String\" MaxLength=\"64000\" />\r\n        <Property Name" +
                "=\"Offset\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n        <Property Name=\"NoOfRow" +
                "s\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n        <Property Name=\"CreatedBy\" Type" +
                "=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"CreatedDate\" Type=\"Edm.DateTimeOff" +
                "set\" />\r\n        <Property Name=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n        <NavigationProper" +
                "ty Name=\"DisplayItems\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItem" +
                ")\">\r\n          <ReferentialConstraint Property=\"TemplateId\" ReferencedProperty=\"TemplateId" +
                "\" />\r\n          <ReferentialConstraint Property=\"DsodId\" ReferencedProperty=\"DsodId\" />\r\n        " +
                "  <ReferentialConstraint Property=\"SetId\" ReferencedProperty=\"SetId\" />\r\n        </Navigation" +
                "Property>\r\n        <NavigationProperty Name=\"Criterias\" Type=\"Collection(WeltadorApp.BrClientRepor" +
                "tExecutionHandler.DsodCriteria)\">\r\n          <ReferentialConstraint Property=\"TemplateId\" Re" +
                "ferencedProperty=\"TemplateId\" />\r\n          <ReferentialConstraint Property=\"DsodId\" Referen" +
                "cedProperty=\"DsodId\" />\r\n          <ReferentialConstraint Property=\"SetId\" ReferencedProperty" +
                "=\"SetId\" />\r\n        </NavigationProperty>\r\n        <NavigationProperty Name=\"Groupings\" Ty" +
                "pe=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodGrouping)\">\r\n          <Referential" +
                "Constraint Property=\"TemplateId\" ReferencedProperty=\"TemplateId\" />\r\n          <ReferentialCo" +
                "nstraint Property=\"DsodId\" ReferencedProperty=\"DsodId\" />\r\n          <ReferentialConstraint Pr" +
                "operty=\"SetId\" ReferencedProperty=\"SetId\" />\r\n        </NavigationProperty>\r\n        <Navig" +
                "ationProperty Name=\"Sortings\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodSort" +
                "ing)\">\r\n          <ReferentialConstraint Property=\"TemplateId\" ReferencedProperty=\"TemplateId\"" +
                " />\r\n          <ReferentialConstraint Property=\"DsodId\" ReferencedProperty=\"DsodId\" />\r\n        " +
                "  <ReferentialConstraint Property=\"SetId\" ReferencedProperty=\"SetId\" />\r\n        </Navigation" +
                "Property>\r\n      </EntityType>\r\n      <EntityType Name=\"DsodStructureRequest\">\r\n        " +
                "<Key>\r\n          <PropertyRef Name=\"TemplateId\" />\r\n          <PropertyRef Name=\"DsodId\" />\r\n " +
                "         <PropertyRef Name=\"StructureRequestId\" />\r\n        </Key>\r\n        <Property Name=\"lu" +
                "name\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" M" +
                "axLength=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n  " +
                "      <Property Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"" +
                "DsodId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"Structu" +
                "reRequestId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"System" +
                "Defined\" Type=\"Edm.Boolean\" />\r\n      </EntityType>\r\n      <EntityType Name=\"DsodDisplayI" +
                "tem\">\r\n        <Key>\r\n          <PropertyRef Name=\"TemplateId\" />\r\n          <PropertyRef N" +
                "ame=\"DsodId\" />\r\n          <PropertyRef Name=\"SetId\" />\r\n          <PropertyRef Name=\"Di" +
                "splayItemId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength" +
                "=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Pro" +
                "perty Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"Template" +
                "Id\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"DsodId\" Type=\"Edm.Decimal\" P" +
                "recision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SetId\" Type=\"Edm.Decimal\" Precision=\"130" +
                "\" Scale=\"0\" />\r\n        <Property Name=\"DisplayItemId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=" +
                "\"0\" />\r\n        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <" +
                "Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"SetNullV" +
                "alue\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"TempObjectColumnName\" Type=\"Edm.String\" Max" +
                "Length=\"30\" />\r\n        <Property Name=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n      </EntityTyp" +
                "e>\r\n      <EntityType Name=\"DsodCriteria\">\r\n        <Key>\r\n          <PropertyRef Name=\"Temp" +
                "lateId\" />\r\n          <PropertyRef Name=\"DsodId\" />\r\n          <PropertyRef Name=\"SetId\" />\r\n       " +
                "   <PropertyRef Name=\"FunctionNo\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Ed" +
                "m.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\"" +
                " />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property N" +
                "ame=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"DsodId\" Type=\"Edm" +
                ".Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SetId\" Type=\"Edm.Decimal\" Pre" +
                "cision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"FunctionNo\" Type=\"Edm.Decimal\" Precision=\"13" +
                "0\" Scale=\"0\" />\r\n        <Property Name=\"CriteriaFunction\" Type=\"WeltadorApp.BrClientReportExecuti" +
                "onHandler.XlrCriteriaFunction\" />\r\n        <Property Name=\"Operator\" Type=\"WeltadorApp.BrClientRep" +
                "ortExecutionHandler.XlrOperator\" />\r\n        <Property Name=\"SqlConstant\" Type=\"WeltadorApp.BrClie" +
                "ntReportExecutionHandler.XlrSqlConstant\" />\r\n        <Property Name=\"DimensionItemId\" Type=" +
                "\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLengt" +
                "h=\"100\" />\r\n        <Property Name=\"BindValue\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <" +
                "Property Name=\"SubStmtMark\" Type=\"Edm.String\" MaxLength=\"5\" />\r\n        <Property Name=\"Act" +
                "ive\" Type=\"Edm.String\" MaxLength=\"5\" />\r\n        <Property Name=\"CriteriaFunctionCopy\" Type=" +
                "\"WeltadorApp.BrClientReportExecutionHandler.XlrCriteriaFunction\" />\r\n        <Property Name=\"Operator" +
                "Copy\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrOperator\" />\r\n        <Property Name=\"" +
                "DimensionItemIdCopy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"FactItemI" +
                "dCopy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"BindValueCopy\" Type=\"Edm" +
                ".String\" MaxLength=\"2000\" />\r\n        <Property Name=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n" +
                "      </EntityType>\r\n      <EntityType Name=\"DsodGrouping\">\r\n        <Key>\r\n          <Propert" +
                "yRef Name=\"TemplateId\" />\r\n          <PropertyRef Name=\"DsodId\" />\r\n          <PropertyRef Name=\"S" +
                "etId\" />\r\n          <PropertyRef Name=\"GroupingNo\" />\r\n        </Key>\r\n        <Property Name=\"lu" +
                "name\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" M" +
                "axLength=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n  " +
                "      <Property Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"" +
                "DsodId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SetId\" Typ" +
                "e=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"GroupingNo\" Type=\"Edm.Dec" +
                "imal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"DimensionItemId\" Type=\"Edm.String" +
                "\" MaxLength=\"100\" />\r\n        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n    " +
                "    <Property Name=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n      </EntityType>\r\n      <Entity" +
                "Type Name=\"DsodSorting\">\r\n        <Key>\r\n          <PropertyRef Name=\"TemplateId\" />\r\n          " +
                "<PropertyRef Name=\"DsodId\" />\r\n          <PropertyRef Name=\"SetId\" />\r\n          <PropertyRef Name=" +
                "\"SortingNo\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"8" +
                "0\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Prope" +
                "rty Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"TemplateI" +
                "d\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"DsodId\" Type=\"Edm.Decimal\" Pre" +
                "cision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SetId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale" +
                "=\"0\" />\r\n        <Property Name=\"SortingNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n      " +
                "  <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Na" +
                "me=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"AscendingSort\"" +
                " Type=\"Edm.Boolean\" />\r\n        <Property Name=\"DisplayItemSequence\" Type=\"Edm.Decimal\" Prec" +
                "ision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SystemDefined\" Type=\"Edm.Boolean\" />\r\n     " +
                " </EntityType>\r\n      <EntityType Name=\"XlrReportStructure\">\r\n        <Key>\r\n          <Pro" +
                "pertyRef Name=\"PathId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String" +
                "\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n   " +
                "     <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"" +
                "PathId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"FolderName\" Typ" +
                "e=\"Edm.String\" MaxLength=\"200\" />\r\n        <Property Name=\"FolderPath\" Type=\"Edm.String\" MaxLength=" +
                "\"2000\" />\r\n        <Property Name=\"ParentFolder\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n      </Enti" +
                "tyType>\r\n      <EntityType Name=\"XlrReportResult\">\r\n        <Key>\r\n          <PropertyRef Nam" +
                "e=\"ReportResultId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=" +
                "\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property" +
                " Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"ReportResu" +
                "ltId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"ReportData\" Ty" +
                "pe=\"Edm.String\" MaxLength=\"64000\" />\r\n        <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxL" +
                "ength=\"100\" />\r\n        <Property Name=\"CreatedDate\" Type=\"Edm.DateTimeOffset\" />\r\n        <" +
                "Property Name=\"CompressedReportData\" Type=\"Edm.Stream\" />\r\n        <Property Name=\"Version" +
                "\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"ShowWithPdf\" Type=\"Edm.Bool" +
                "ean\" />\r\n        <Property Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <" +
                "Property Name=\"ReportTemplate\" Type=\"Edm.Stream\" />\r\n      </EntityType>\r\n      <EntityTyp" +
                "e Name=\"XlrStructRequest\">\r\n        <Key>\r\n          <PropertyRef Name=\"StructureRequest" +
                "Id\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" /" +
                ">\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Nam" +
                "e=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"StructureRequest" +
                "Id\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"StructureItemId\"" +
                " Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"StructureItemValue\" Type=\"Edm." +
                "String\" MaxLength=\"200\" />\r\n        <Property Name=\"ValueIsParameter\" Type=\"Edm.Boolean\" />\r" +
                "\n        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrSourceType" +
                "\" />\r\n        <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Prop" +
                "erty Name=\"CreatedDate\" Type=\"Edm.DateTimeOffset\" />\r\n        <NavigationProperty Name=\"Parent" +
                "s\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent)\">\r\n         " +
                " <ReferentialConstraint Property=\"StructureRequestId\" ReferencedProperty=\"StructureRequestId" +
                "\" />\r\n        </NavigationProperty>\r\n      </EntityType>\r\n      <EntityType Name=\"XlrStruc" +
                "tRequestParent\">\r\n        <Key>\r\n          <PropertyRef Name=\"StructureRequestId\" />\r\n     " +
                "     <PropertyRef Name=\"ParentNo\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=" +
                "\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=" +
                "\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        " +
                "<Property Name=\"StructureRequestId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <" +
                "Property Name=\"ParentNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property N" +
                "ame=\"ParentDimItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"ParentValu" +
                "e\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n        <Property Name=\"ValueIsParameter\" Type=\"Edm.Boole" +
                "an\" />\r\n      </EntityType>\r\n      <EntityType Name=\"XlrStructResponse\">\r\n        <Key>\r\n       " +
                "   <PropertyRef Name=\"ResponseId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm." +
                "String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n    " +
                "    <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"Re" +
                "sponseId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"StructureIte" +
                "mId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"StructureItemValue\" Type=\"Edm.String" +
                "\" MaxLength=\"200\" />\r\n        <Property Name=\"StructureIdDescription\" Type=\"Edm.String\" MaxLength=\"40" +
                "00\" />\r\n        <Property Name=\"RequestId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n       " +
                " <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"CreatedDat" +
                "e\" Type=\"Edm.DateTimeOffset\" />\r\n        <NavigationProperty Name=\"Nodes\" Type=\"Collection(" +
                "WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode)\">\r\n          <ReferentialConstrain" +
                "t Property=\"ResponseId\" ReferencedProperty=\"ResponseId\" />\r\n        </NavigationProperty>\r\n   " +
                "     <NavigationProperty Name=\"Levels\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructRespons" +
                "eLevel)\">\r\n          <ReferentialConstraint Property=\"ResponseId\" ReferencedProperty=\"Respons" +
                "eId\" />\r\n        </NavigationProperty>\r\n      </EntityType>\r\n      <EntityType Name=\"XlrStruct" +
                "ResponseNode\">\r\n        <Key>\r\n          <PropertyRef Name=\"ResponseId\" />\r\n          <PropertyRe" +
                "f Name=\"NodeId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=" +
                "\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property" +
                " Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"ResponseId\" Type" +
                "=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"NodeId\" Type=\"Edm.String\" Max" +
                "Length=\"100\" />\r\n        <Property Name=\"NodeIdDescription\" Type=\"Edm.String\" MaxLength=\"4000\" />\r" +
                "\n        <Property Name=\"ParentNodeId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property " +
                "Name=\"LevelId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <NavigationProperty Name=\"Leaves\"" +
                " Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf)\">\r\n          <R" +
                "eferentialConstraint Property=\"ResponseId\" ReferencedProperty=\"ResponseId\" />\r\n          <Refe" +
                "rentialConstraint Property=\"NodeId\" ReferencedProperty=\"NodeId\" />\r\n        </NavigationProperty>" +
                "\r\n      </EntityType>\r\n      <EntityType Name=\"XlrStructResponseLevel\">\r\n        <Key>\r\n     " +
                "     <PropertyRef Name=\"ResponseId\" />\r\n          <PropertyRef Name=\"LevelId\" />\r\n        </Ke" +
                "y>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Na" +
                "me=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"E" +
                "dm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"ResponseId\" Type=\"Edm.Decimal\" Precisio" +
                "n=\"130\" Scale=\"0\" />\r\n        <Property Name=\"LevelId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n       " +
                " <Property Name=\"LevelIdDescription\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"P" +
                "arentLevelId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n      </EntityType>\r\n      <EntityTyp" +
                "e Name=\"XlrStructResponseLeaf\">\r\n        <Key>\r\n          <PropertyRef Name=\"ResponseId\" />\r\n" +
                "          <PropertyRef Name=\"NodeId\" />\r\n          <PropertyRef Name=\"LeafId\" />\r\n        </Key" +
                ">\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name" +
                "=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm." +
                "String\" MaxLength=\"2000\" />\r\n        <Property Name=\"ResponseId\" Type=\"Edm.Decimal\" Precision=\"" +
                "130\" Scale=\"0\" />\r\n        <Property Name=\"NodeId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <P" +
                "roperty Name=\"LeafId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n      </EntityType>\r\n      <EntityT" +
                "ype Name=\"XlrTemplateExportInsFile\">\r\n        <Key>\r\n          <PropertyRef Name=\"Objkey\" />\r\n        <" +
                "/Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Proper" +
                "ty Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objkey\" Type=\"" +
                "Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength" +
                "=\"50\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Property Name=\"Obj" +
                "CreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"TemplateId\" Type=\"Edm.Str" +
                "ing\" />\r\n        <Property Name=\"FileName\" Type=\"Edm.String\" />\r\n        <Property Name=\"InsFil" +
                "e\" Type=\"Edm.Stream\" />\r\n      </EntityType>\r\n      <EntityType Name=\"XlrLovProperty\">\r\n       " +
                " <Key>\r\n          <PropertyRef Name=\"Objkey\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.Stri" +
                "ng\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        " +
                "<Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentObjkey\"" +
                " Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n       " +
                " <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <NavigationProperty Na" +
                "me=\"LovDisplayItems\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLovDisplayItem)" +
                "\">\r\n          <ReferentialConstraint Property=\"Objkey\" ReferencedProperty=\"ParentObjkey\" />\r\n " +
                "       </NavigationProperty>\r\n        <NavigationProperty Name=\"LovSortItems\" Type=\"Collection(Weltador" +
                "App.BrClientReportExecutionHandler.XlrLovSortItem)\">\r\n          <ReferentialConstraint Property=" +
                "\"Objkey\" ReferencedProperty=\"ParentObjkey\" />\r\n        </NavigationProperty>\r\n        <Navigation" +
                "Property Name=\"LovParentItems\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLov" +
                "ParentItem)\">\r\n          <ReferentialConstraint Property=\"Objkey\" ReferencedProperty=\"ParentOb" +
                "jkey\" />\r\n        </NavigationProperty>\r\n      </EntityType>\r\n      <EntityType Name=\"XlrLovDis" +
                "playItem\">\r\n        <Key>\r\n          <PropertyRef Name=\"Objkey\" />\r\n        </Key>\r\n        <P" +
                "roperty Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Typ" +
                "e=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />" +
                "\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name" +
                "=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength" +
                "=\"50\" />\r\n        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" />\r\n        <Property Name=\"Fac" +
                "tItemId\" Type=\"Edm.String\" />\r\n        <Property Name=\"DisplayOrder\" Type=\"Edm.Decimal\" Precision" +
                "=\"130\" Scale=\"0\" />\r\n        <Property Name=\"LovHeaderText\" Type=\"Edm.String\" />\r\n      </EntityType" +
                ">\r\n      <EntityType Name=\"XlrLovSortItem\">\r\n        <Key>\r\n          <PropertyRef Name=\"Objkey" +
                "\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n       " +
                " <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objkey\"" +
                " Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxL" +
                "ength=\"50\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Property Nam" +
                "e=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"DimensionItemId\" " +
                "Type=\"Edm.String\" />\r\n        <Property Name=\"FactItemId\" Type=\"Edm.String\" />\r\n        <Prop" +
                "erty Name=\"AscendingSort\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n      </EntityType" +
                ">\r\n      <EntityType Name=\"XlrLovParentItem\">\r\n        <Key>\r\n          <PropertyRef Name=\"Objk" +
                "ey\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n     " +
                "   <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objkey" +
                "\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLeng" +
                "th=\"50\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Property Name=\"ObjCre" +
                "atedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentCriteriaDimensionItemI" +
                "d\" Type=\"Edm.String\" />\r\n        <Property Name=\"TrueCriteriaDimensionItemId\" Type=\"Edm.String\" />\r" +
                "\n        <Property Name=\"HierarchicalOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n      </" +
                "EntityType>\r\n      <EntityType Name=\"XlrLovRequest\">\r\n        <Key>\r\n          <PropertyRef Name=\"O" +
                "bjkey\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        " +
                "<Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objkey\" Type=\"Ed" +
                "m.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength=\"50" +
                "\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Property Name=\"ObjCreated" +
                "By\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"DimensionItemId\" Type=\"Edm.St" +
                "ring\" />\r\n        <Property Name=\"FactItemId\" Type=\"Edm.String\" />\r\n        <Property Name=\"Retu" +
                "rnObjkeyValue\" Type=\"Edm.String\" />\r\n      </EntityType>\r\n      <EntityType Name=\"XlrTemplateP" +
                "aramInput\">\r\n        <Key>\r\n          <PropertyRef Name=\"Objkey\" />\r\n        </Key>\r\n        <" +
                "Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Ty" +
                "pe=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50" +
                "\" />\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property" +
                " Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" " +
                "MaxLength=\"50\" />\r\n        <NavigationProperty Name=\"ParamValue\" Type=\"Collection(WeltadorApp.BrCl" +
                "ientReportExecutionHandler.XlrTemplateParamValue)\">\r\n          <ReferentialConstraint Property" +
                "=\"Objkey\" ReferencedProperty=\"ParentObjkey\" />\r\n        </NavigationProperty>\r\n      </Entit" +
                "yType>\r\n      <EntityType Name=\"XlrTemplateParamValue\">\r\n        <Key>\r\n          <PropertyR" +
                "ef Name=\"Objkey\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"" +
                "80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property " +
                "Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParentObjkey\" Type=\"Edm.S" +
                "tring\" MaxLength=\"50\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n        <Proper" +
                "ty Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"ParameterN" +
                "ame\" Type=\"Edm.String\" />\r\n        <Property Name=\"ParameterValue\" Type=\"Edm.String\" />\r\n      </Ent" +
                "ityType>\r\n      <EntityType Name=\"XlrReportPublishRequest\">\r\n        <Key>\r\n          <Prope" +
                "rtyRef Name=\"Objkey\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" Ma" +
                "xLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n  " +
                "      <Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"Parent" +
                "Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />" +
                "\r\n        <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n        <Property" +
                " Name=\"SysDefinedTemplateId\" Type=\"Edm.String\" />\r\n        <Property Name=\"TemplateId\" Type=\"Ed" +
                "m.String\" />\r\n        <Property Name=\"FileId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130" +
                "\" />\r\n        <Property Name=\"BrPublishOnly\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n     " +
                " </EntityType>\r\n      <ComplexType Name=\"XlrTemplateCopyValues\">\r\n        <Property Name=\"Mo" +
                "difiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplate\" />\r\n      </ComplexType" +
                ">\r\n      <ComplexType Name=\"XlrTemplateFileCopyValues\">\r\n        <Property Name=\"ModifiedS" +
                "ource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile\" />\r\n      </ComplexType>" +
                "\r\n      <ComplexType Name=\"XlrTemplateParameterCopyValues\">\r\n        <Property Name=\"Modif" +
                "iedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParameter\" />\r\n      </Comp" +
                "lexType>\r\n      <ComplexType Name=\"DsodCopyValues\">\r\n        <Property Name=\"ModifiedSource" +
                "\" Type=\"WeltadorApp.BrClientReportExecutionHandler.Dsod\" />\r\n      </ComplexType>\r\n      <Compl" +
                "exType Name=\"DsodSetCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrC" +
                "lientReportExecutionHandler.DsodSet\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"DsodSt" +
                "ructureRequestCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClient" +
                "ReportExecutionHandler.DsodStructureRequest\" />\r\n      </ComplexType>\r\n      <ComplexType Nam" +
                "e=\"DsodDisplayItemCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClien" +
                "tReportExecutionHandler.DsodDisplayItem\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"" +
                "DsodCriteriaCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientRepor" +
                "tExecutionHandler.DsodCriteria\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"DsodGroupi" +
                "ngCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutio" +
                "nHandler.DsodGrouping\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"DsodSortingCopyValu" +
                "es\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodS" +
                "orting\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"XlrReportStructureCopyValues\">\r\n        <" +
                "Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportStructure\" " +
                "/>\r\n      </ComplexType>\r\n      <ComplexType Name=\"XlrReportResultCopyValues\">\r\n        <Property" +
                " Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportResult\" />\r\n      </C" +
                "omplexType>\r\n      <ComplexType Name=\"XlrStructRequestCopyValues\">\r\n        <Property Name=\"" +
                "ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest\" />\r\n      </Compl" +
                "exType>\r\n      <ComplexType Name=\"XlrStructRequestParentCopyValues\">\r\n        <Property Name=\"" +
                "ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent\" />\r\n      </" +
                "ComplexType>\r\n      <ComplexType Name=\"XlrStructResponseCopyValues\">\r\n        <Property Name" +
                "=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse\" />\r\n      </Co" +
                "mplexType>\r\n      <ComplexType Name=\"XlrStructResponseNodeCopyValues\">\r\n        <Property Name=\"" +
                "ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode\" />\r\n      </C" +
                "omplexType>\r\n      <ComplexType Name=\"XlrStructResponseLevelCopyValues\">\r\n        <Property Name" +
                "=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLevel\" />\r\n      </" +
                "ComplexType>\r\n      <ComplexType Name=\"XlrStructResponseLeafCopyValues\">\r\n        <Property Name=\"" +
                "ModifiedSource\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf\" />\r\n      </Comp" +
                "lexType>\r\n      <ComplexType Name=\"StreamInfoRec\">\r\n        <Property Name=\"FileName\" Type" +
                "=\"Edm.String\" />\r\n        <Property Name=\"MimeType\" Type=\"Edm.String\" />\r\n      </ComplexType>\r\n " +
                "     <ComplexType Name=\"EntityDec\">\r\n        <Property Name=\"ETag\" Type=\"Edm.String\" />\r\n        <P" +
                "roperty Name=\"Info\" Type=\"Edm.String\" />\r\n        <Property Name=\"Attr\" Type=\"Edm.String\" />\r\n      </C" +
                "omplexType>\r\n      <ComplexType Name=\"ConfigEntityDec\">\r\n        <Property Name=\"ETag\" Type=\"" +
                "Edm.String\" />\r\n        <Property Name=\"Info\" Type=\"Edm.String\" />\r\n        <Property Name=\"Attr\" Type" +
                "=\"Edm.String\" />\r\n      </ComplexType>\r\n      <Action Name=\"Execute\" IsBound=\"false\">\r\n        <" +
                "Parameter Name=\"TemplateId\" Type=\"Edm.String\" />\r\n        <Parameter Name=\"ParameterObjkey" +
                "\" Type=\"Edm.String\" />\r\n        <ReturnType Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
                "\r\n      </Action>\r\n      <Action Name=\"DeleteTemplate\" IsBound=\"false\">\r\n        <Parameter" +
                " Name=\"TemplateId\" Type=\"Edm.String\" />\r\n      </Action>\r\n      <Action Name=\"ExecuteLov\" I" +
                "sBound=\"false\">\r\n        <Parameter Name=\"TemplateId\" Type=\"Edm.String\" />\r\n        <Paramet" +
                "er Name=\"ParameterObjkey\" Type=\"Edm.String\" />\r\n        <Parameter Name=\"LovItemId\" Type=\"Edm." +
                "String\" />\r\n        <ReturnType Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n      </A" +
                "ction>\r\n      <Action Name=\"ExecuteZoomIn\" IsBound=\"false\">\r\n        <Parameter Name=\"Templ" +
                "ateId\" Type=\"Edm.String\" />\r\n        <Parameter Name=\"ParameterObjkey\" Type=\"Edm.String\" />\r\n " +
                "       <ReturnType Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n      </Action>\r\n      <Action" +
                " Name=\"ExecuteDrillDown\" IsBound=\"false\">\r\n        <Parameter Name=\"TemplateId\" Type=\"Edm.Strin" +
                "g\" />\r\n        <Parameter Name=\"ParameterObjkey\" Type=\"Edm.String\" />\r\n        <Parameter Name=" +
                "\"FromFactId\" Type=\"Edm.String\" />\r\n        <ReturnType Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"" +
                "130\" />\r\n      </Action>\r\n      <Action Name=\"CreateXlrTemplateParamInputVirtual\" IsBound=\"fals" +
                "e\">\r\n        <ReturnType Type=\"Edm.String\" />\r\n      </Action>\r\n      <Action Name=\"BuildStru" +
                "ctureResponse\" IsBound=\"false\">\r\n        <Parameter Name=\"RequestId\" Type=\"Edm.Decimal\" Precisio" +
                "n=\"130\" Scale=\"130\" />\r\n        <ReturnType Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n     " +
                " </Action>\r\n      <Action Name=\"GenerateExportInsFile\" IsBound=\"false\">\r\n        <Parameter Name" +
                "=\"TemplateId\" Type=\"Edm.String\" />\r\n        <Parameter Name=\"FolderPath\" Type=\"Edm.String\" />\r\n    " +
                "    <ReturnType Type=\"Edm.String\" />\r\n      </Action>\r\n      <Action Name=\"XlrTemplate_Publish\" IsB" +
                "ound=\"true\">\r\n        <Parameter Name=\"XlrTemplate\" Type=\"WeltadorApp.BrClientReportExecutionHandle" +
                "r.XlrTemplate\" Nullable=\"false\" />\r\n      </Action>\r\n      <Function Name=\"GetNewTemplateId\">\r\n   " +
                "     <ReturnType Type=\"Edm.String\" />\r\n      </Function>\r\n      <Function Name=\"GetNewStructure" +
                "RequestId\">\r\n        <ReturnType Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n      </Fun" +
                "ction>\r\n      <Function Name=\"XlrTemplate_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Na" +
                "me=\"XlrTemplate\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplate\" Nullable=\"false\" />\r\n    " +
                "    <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateCopyValue" +
                "s\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplate\" />\r\n      </Fu" +
                "nction>\r\n      <Function Name=\"XlrTemplate_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Nam" +
                "e=\"XlrTemplate\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplate)\" Nullable=\"" +
                "false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.X" +
                "lrTemplateCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemp" +
                "late\" />\r\n      </Function>\r\n      <Function Name=\"XlrTemplate_Default\" IsBound=\"true\">\r\n      " +
                "  <Parameter Name=\"XlrTemplate\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplate)" +
                "\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplat" +
                "e\" />\r\n      </Function>\r\n      <Function Name=\"XlrTemplateFile_DefaultCopy\" IsBound=\"true\">\r" +
                "\n        <Parameter Name=\"XlrTemplateFile\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTempl" +
                "ateFile\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportEx" +
                "ecutionHandler.XlrTemplateFileCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExec" +
                "utionHandler.XlrTemplateFile\" />\r\n      </Function>\r\n      <Function Name=\"XlrTemplateFile_Defau" +
                "ltCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrTemplateFile\" Type=\"Collection(WeltadorApp.BrCli" +
                "entReportExecutionHandler.XlrTemplateFile)\" Nullable=\"false\" />\r\n        <Parameter Name=\"Cop" +
                "yValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFileCopyValues\" />\r\n        <Re" +
                "turnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile\" />\r\n      </Function>\r\n " +
                "     <Function Name=\"XlrTemplateFile_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrTemp" +
                "lateFile\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile)\" Nullable=\"fa" +
                "lse\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile\" />\r\n  " +
                "    </Function>\r\n      <Function Name=\"XlrTemplateParameter_DefaultCopy\" IsBound=\"true\">\r\n      " +
                "  <Parameter Name=\"XlrTemplateParameter\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateP" +
                "arameter\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientRepor" +
                "tExecutionHandler.XlrTemplateParameterCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClient" +
                "ReportExecutionHandler.XlrTemplateParameter\" />\r\n      </Function>\r\n      <Function Name=\"XlrTe" +
                "mplateParameter_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrTemplateParameter\" Typ" +
                "e=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParameter)\" Nullable=\"false\" />\r" +
                "\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplatePa" +
                "rameterCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTempl" +
                "ateParameter\" />\r\n      </Function>\r\n      <Function Name=\"XlrTemplateParameter_Default\" IsBound=" +
                "\"true\">\r\n        <Parameter Name=\"XlrTemplateParameter\" Type=\"Collection(WeltadorApp.BrClientReportE" +
                "xecutionHandler.XlrTemplateParameter)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.B" +
                "rClientReportExecutionHandler.XlrTemplateParameter\" />\r\n      </Function>\r\n      <Function Name=" +
                "\"Dsod_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"Dsod\" Type=\"WeltadorApp.BrClientReportExe" +
                "cutionHandler.Dsod\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrCli" +
                "entReportExecutionHandler.DsodCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExe" +
                "cutionHandler.Dsod\" />\r\n      </Function>\r\n      <Function Name=\"Dsod_DefaultCopy\" IsBound=\"true" +
                "\">\r\n        <Parameter Name=\"Dsod\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.Dsod)\" N" +
                "ullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecution" +
                "Handler.DsodCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.Dso" +
                "d\" />\r\n      </Function>\r\n      <Function Name=\"Dsod_Default\" IsBound=\"true\">\r\n        <Para" +
                "meter Name=\"Dsod\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.Dsod)\" Nullable=\"false" +
                "\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.Dsod\" />\r\n      </Function" +
                ">\r\n      <Function Name=\"DsodSet_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodS" +
                "et\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSet\" Nullable=\"false\" />\r\n        <Parameter" +
                " Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSetCopyValues\" />\r\n        <" +
                "ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSet\" />\r\n      </Function>\r\n      <F" +
                "unction Name=\"DsodSet_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodSet\" Type=\"Col" +
                "lection(WeltadorApp.BrClientReportExecutionHandler.DsodSet)\" Nullable=\"false\" />\r\n        <Parameter" +
                " Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSetCopyValues\" />\r\n        <" +
                "ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSet\" />\r\n      </Function>\r\n      <Fu" +
                "nction Name=\"DsodSet_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodSet\" Type=\"Collect" +
                "ion(WeltadorApp.BrClientReportExecutionHandler.DsodSet)\" Nullable=\"false\" />\r\n        <ReturnType Typ" +
                "e=\"WeltadorApp.BrClientReportExecutionHandler.DsodSet\" />\r\n      </Function>\r\n      <Function Nam" +
                "e=\"DsodStructureRequest_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodStructureRe" +
                "quest\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest\" Nullable=\"false\" />" +
                "\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodStruct" +
                "ureRequestCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler." +
                "DsodStructureRequest\" />\r\n      </Function>\r\n      <Function Name=\"DsodStructureRequest_Defau" +
                "ltCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodStructureRequest\" Type=\"Collection(WeltadorAp" +
                "p.BrClientReportExecutionHandler.DsodStructureRequest)\" Nullable=\"false\" />\r\n        <Paramet" +
                "er Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequestCopyVal" +
                "ues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest\"" +
                " />\r\n      </Function>\r\n      <Function Name=\"DsodStructureRequest_Default\" IsBound=\"true\">" +
                "\r\n        <Parameter Name=\"DsodStructureRequest\" Type=\"Collection(WeltadorApp.BrClientReportExecuti" +
                "onHandler.DsodStructureRequest)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClien" +
                "tReportExecutionHandler.DsodStructureRequest\" />\r\n      </Function>\r\n      <Function Name=\"Ds" +
                "odDisplayItem_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodDisplayItem\" Type=\"Weltador" +
                "App.BrClientReportExecutionHandler.DsodDisplayItem\" Nullable=\"false\" />\r\n        <Parameter " +
                "Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItemCopyValues\" />\r\n      " +
                "  <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItem\" />\r\n      </Function" +
                ">\r\n      <Function Name=\"DsodDisplayItem_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter " +
                "Name=\"DsodDisplayItem\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodDisplayItem" +
                ")\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecu" +
                "tionHandler.DsodDisplayItemCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExec" +
                "utionHandler.DsodDisplayItem\" />\r\n      </Function>\r\n      <Function Name=\"DsodDisplayItem_Default" +
                "\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodDisplayItem\" Type=\"Collection(WeltadorApp.BrClientRe" +
                "portExecutionHandler.DsodDisplayItem)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp." +
                "BrClientReportExecutionHandler.DsodDisplayItem\" />\r\n      </Function>\r\n      <Function Name=\"" +
                "DsodCriteria_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodCriteria\" Type=\"WeltadorApp" +
                ".BrClientReportExecutionHandler.DsodCriteria\" Nullable=\"false\" />\r\n        <Parameter Name=\"C" +
                "opyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodCriteriaCopyValues\" />\r\n        <Ret" +
                "urnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodCriteria\" />\r\n      </Function>\r\n      " +
                "<Function Name=\"DsodCriteria_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodCriter" +
                "ia\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodCriteria)\" Nullable=\"false\" />" +
                "\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodCriter" +
                "iaCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodCriteria\" " +
                "/>\r\n      </Function>\r\n      <Function Name=\"DsodCriteria_Default\" IsBound=\"true\">\r\n        <P" +
                "arameter Name=\"DsodCriteria\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.DsodCrite" +
                "ria)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodCr" +
                "iteria\" />\r\n      </Function>\r\n      <Function Name=\"DsodGrouping_DefaultCopy\" IsBound=\"true\">\r" +
                "\n        <Parameter Name=\"DsodGrouping\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodGroupi" +
                "ng\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecut" +
                "ionHandler.DsodGroupingCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionH" +
                "andler.DsodGrouping\" />\r\n      </Function>\r\n      <Function Name=\"DsodGrouping_DefaultCopy\" IsBo" +
                "und=\"true\">\r\n        <Parameter Name=\"DsodGrouping\" Type=\"Collection(WeltadorApp.BrClientReportExecutio" +
                "nHandler.DsodGrouping)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp" +
                ".BrClientReportExecutionHandler.DsodGroupingCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrC" +
                "lientReportExecutionHandler.DsodGrouping\" />\r\n      </Function>\r\n      <Function Name=\"DsodGrou" +
                "ping_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodGrouping\" Type=\"Collection(WeltadorApp.Br" +
                "ClientReportExecutionHandler.DsodGrouping)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"Weltador" +
                "App.BrClientReportExecutionHandler.DsodGrouping\" />\r\n      </Function>\r\n      <Function Name=\"Ds" +
                "odSorting_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodSorting\" Type=\"WeltadorApp.BrClien" +
                "tReportExecutionHandler.DsodSorting\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type" +
                "=\"WeltadorApp.BrClientReportExecutionHandler.DsodSortingCopyValues\" />\r\n        <ReturnType Type=\"Weltador" +
                "App.BrClientReportExecutionHandler.DsodSorting\" />\r\n      </Function>\r\n      <Function Name=\"Ds" +
                "odSorting_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodSorting\" Type=\"Collection(WeltadorApp" +
                ".BrClientReportExecutionHandler.DsodSorting)\" Nullable=\"false\" />\r\n        <Parameter Name=\"Copy" +
                "Values\" Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSortingCopyValues\" />\r\n        <ReturnTy" +
                "pe Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSorting\" />\r\n      </Function>\r\n      <Functi" +
                "on Name=\"DsodSorting_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"DsodSorting\" Type=\"Col" +
                "lection(WeltadorApp.BrClientReportExecutionHandler.DsodSorting)\" Nullable=\"false\" />\r\n        <Retu" +
                "rnType Type=\"WeltadorApp.BrClientReportExecutionHandler.DsodSorting\" />\r\n      </Function>\r\n      <" +
                "Function Name=\"XlrReportStructure_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrRep" +
                "ortStructure\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportStructure\" Nullable=\"false\" " +
                "/>\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReport" +
                "StructureCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportSt" +
                "ructure\" />\r\n      </Function>\r\n      <Function Name=\"XlrReportStructure_DefaultCopy\" IsBound=\"" +
                "true\">\r\n        <Parameter Name=\"XlrReportStructure\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler." +
                "XlrReportStructure)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportEx" +
                "ecutionHandler.XlrReportStructureCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExec" +
                "utionHandler.XlrReportStructure\" />\r\n      </Function>\r\n      <Function Name=\"XlrReportStructure_Def" +
                "ault\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrReportStructure\" Type=\"Collection(WeltadorApp.BrClientReportExecu" +
                "tionHandler.XlrReportStructure)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandl" +
                "er.XlrReportStructure\" />\r\n      </Function>\r\n      <Function Name=\"XlrReportResult_DefaultCopy\" IsBound=\"" +
                "true\">\r\n        <Parameter Name=\"XlrReportResult\" Type=\"WeltadorApp.BrClientReportExecutionHandler." +
                "XlrReportResult\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExe" +
                "cutionHandler.XlrReportResultCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutio" +
                "nHandler.XlrReportResult\" />\r\n      </Function>\r\n      <Function Name=\"XlrReportResult_DefaultCop" +
                "y\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrReportResult\" Type=\"Collection(WeltadorApp.BrClientRepo" +
                "rtExecutionHandler.XlrReportResult)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValu" +
                "es\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportResultCopyValues\" />\r\n        <Return" +
                "Type Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportResult\" />\r\n      </Function>\r\n      <" +
                "Function Name=\"XlrReportResult_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrReportResu" +
                "lt\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrReportResult)\" Nullable=\"false\"" +
                " />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportResult\" />\r\n      </" +
                "Function>\r\n      <Function Name=\"XlrStructRequest_DefaultCopy\" IsBound=\"true\">\r\n        <Param" +
                "eter Name=\"XlrStructRequest\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest\" Nul" +
                "lable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutio" +
                "nHandler.XlrStructRequestCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHan" +
                "dler.XlrStructRequest\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructRequest_DefaultCopy" +
                "\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructRequest\" Type=\"Collection(WeltadorApp.BrClientRepo" +
                "rtExecutionHandler.XlrStructRequest)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValu" +
                "es\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestCopyValues\" />\r\n        <Return" +
                "Type Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest\" />\r\n      </Function>\r\n      <" +
                "Function Name=\"XlrStructRequest_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructReq" +
                "uest\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest)\" Nullable=\"false" +
                "\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequest\" />\r\n      <" +
                "/Function>\r\n      <Function Name=\"XlrStructRequestParent_DefaultCopy\" IsBound=\"true\">\r\n        <P" +
                "arameter Name=\"XlrStructRequestParent\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRe" +
                "questParent\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientRepor" +
                "tExecutionHandler.XlrStructRequestParentCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClient" +
                "ReportExecutionHandler.XlrStructRequestParent\" />\r\n      </Function>\r\n      <Function Name=\"Xlr" +
                "StructRequestParent_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructRequestParent" +
                "\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent)\" Nullable=\"fals" +
                "e\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStr" +
                "uctRequestParentCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.Xlr" +
                "StructRequestParent\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructRequestParent_Default" +
                "\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructRequestParent\" Type=\"Collection(WeltadorApp.BrClient" +
                "ReportExecutionHandler.XlrStructRequestParent)\" Nullable=\"false\" />\r\n        <ReturnType Type=" +
                "\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent\" />\r\n      </Function>\r\n      <Fun" +
                "ction Name=\"XlrStructResponse_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructRespo" +
                "nse\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse\" Nullable=\"false\" />\r\n       " +
                " <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseCopyVa" +
                "lues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse\" />\r" +
                "\n      </Function>\r\n      <Function Name=\"XlrStructResponse_DefaultCopy\" IsBound=\"true\">\r\n        <Para" +
                "meter Name=\"XlrStructResponse\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStru" +
                "ctResponse)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientRepo" +
                "rtExecutionHandler.XlrStructResponseCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientRep" +
                "ortExecutionHandler.XlrStructResponse\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructRes" +
                "ponse_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructResponse\" Type=\"Collection(WeltadorApp.B" +
                "rClientReportExecutionHandler.XlrStructResponse)\" Nullable=\"false\" />\r\n        <ReturnType Type" +
                "=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse\" />\r\n      </Function>\r\n      <Functi" +
                "on Name=\"XlrStructResponseNode_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructRe" +
                "sponseNode\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode\" Nullable=\"false\"" +
                " />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStruct" +
                "ResponseNodeCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.Xlr" +
                "StructResponseNode\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructResponseNode_DefaultCopy" +
                "\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructResponseNode\" Type=\"Collection(WeltadorApp.BrClient" +
                "ReportExecutionHandler.XlrStructResponseNode)\" Nullable=\"false\" />\r\n        <Parameter Name=\"" +
                "CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNodeCopyValues\" />\r\n        <" +
                "ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode\" />\r\n      </Function>" +
                "\r\n      <Function Name=\"XlrStructResponseNode_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"" +
                "XlrStructResponseNode\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode)\" Null" +
                "able=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode\"" +
                " />\r\n      </Function>\r\n      <Function Name=\"XlrStructResponseLevel_DefaultCopy\" IsBound=\"true\">\r" +
                "\n        <Parameter Name=\"XlrStructResponseLevel\" Type=\"WeltadorApp.BrClientReportExecutionHandler.X" +
                "lrStructResponseLevel\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrCli" +
                "entReportExecutionHandler.XlrStructResponseLevelCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp" +
                ".BrClientReportExecutionHandler.XlrStructResponseLevel\" />\r\n      </Function>\r\n      <Function N" +
                "ame=\"XlrStructResponseLevel_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructRes" +
                "ponseLevel\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLevel)\" Nullable=\"f" +
                "alse\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStr" +
                "uctResponseLevelCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.Xlr" +
                "StructResponseLevel\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructResponseLevel_Default\"" +
                " IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructResponseLevel\" Type=\"Collection(WeltadorApp.BrClientReportExe" +
                "cutionHandler.XlrStructResponseLevel)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportE" +
                "xecutionHandler.XlrStructResponseLevel\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructRe" +
                "sponseLeaf_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructResponseLeaf\" Type=\"Weltador" +
                "App.BrClientReportExecutionHandler.XlrStructResponseLeaf\" Nullable=\"false\" />\r\n        <Param" +
                "eter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeafCopyValue" +
                "s\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf\" />\r" +
                "\n      </Function>\r\n      <Function Name=\"XlrStructResponseLeaf_DefaultCopy\" IsBound=\"true\">\r\n       " +
                " <Parameter Name=\"XlrStructResponseLeaf\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrStru" +
                "ctResponseLeaf)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportE" +
                "xecutionHandler.XlrStructResponseLeafCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportE" +
                "xecutionHandler.XlrStructResponseLeaf\" />\r\n      </Function>\r\n      <Function Name=\"XlrStructResp" +
                "onseLeaf_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrStructResponseLeaf\" Type=\"Collection(" +
                "WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf)\" Nullable=\"false\" />\r\n        <Return" +
                "Type Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf\" />\r\n      </Function>\r\n  " +
                "    <Function Name=\"XlrTemplateExportInsFile_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"X" +
                "lrTemplateExportInsFile\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplateExportInsFile)\"" +
                " Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateExportInsFile\" />\r" +
                "\n      </Function>\r\n      <Function Name=\"XlrLovProperty_Default\" IsBound=\"true\">\r\n        <Parameter Na" +
                "me=\"XlrLovProperty\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLovProperty)\" Nullable=" +
                "\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovProperty\" />\r\n      </Function>\r" +
                "\n      <Function Name=\"XlrLovDisplayItem_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrLovDispl" +
                "ayItem\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLovDisplayItem)\" Nullable=\"false\"" +
                " />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovDisplayItem\" />\r\n      </Fu" +
                "nction>\r\n      <Function Name=\"XlrLovSortItem_Default\" IsBound=\"true\">\r\n        <Parameter Name=" +
                "\"XlrLovSortItem\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLovSortItem)\" Nullable=\"f" +
                "alse\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovSortItem\" />\r\n      " +
                "</Function>\r\n      <Function Name=\"XlrLovParentItem_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"Xl" +
                "rLovParentItem\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLovParentItem)\" Nullable=\"false\"" +
                " />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovParentItem\" />\r\n      </Func" +
                "tion>\r\n      <Function Name=\"XlrLovRequest_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"Xlr" +
                "LovRequest\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrLovRequest)\" Nullable=\"false" +
                "\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovRequest\" />\r\n      </Funct" +
                "ion>\r\n      <Function Name=\"XlrTemplateParamInput_Default\" IsBound=\"true\">\r\n        <Parameter " +
                "Name=\"XlrTemplateParamInput\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrTemplatePara" +
                "mInput)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTempl" +
                "ateParamInput\" />\r\n      </Function>\r\n      <Function Name=\"XlrTemplateParamValue_Default\" IsBou" +
                "nd=\"true\">\r\n        <Parameter Name=\"XlrTemplateParamValue\" Type=\"Collection(WeltadorApp.BrClientRep" +
                "ortExecutionHandler.XlrTemplateParamValue)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorAp" +
                "p.BrClientReportExecutionHandler.XlrTemplateParamValue\" />\r\n      </Function>\r\n      <Function Na" +
                "me=\"XlrReportPublishRequest_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrReportPubli" +
                "shRequest\" Type=\"Collection(WeltadorApp.BrClientReportExecutionHandler.XlrReportPublishRequest)\" Nullable=\"false" +
                "\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportPublishRequest\" />\r\n   " +
                "   </Function>\r\n      <EntityContainer Name=\"DefaultContainer\">\r\n        <EntitySet Name=\"Refere" +
                "nce_XlrTemplateExportInsFile\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateEx" +
                "portInsFile\" />\r\n        <EntitySet Name=\"Reference_XlrLovProperty\" EntityType=\"WeltadorApp.BrClientR" +
                "eportExecutionHandler.XlrLovProperty\">\r\n          <NavigationPropertyBinding Path=\"LovDisplayI" +
                "tems\" Target=\"Reference_XlrLovDisplayItem\" />\r\n          <NavigationPropertyBinding Path=\"LovSortI" +
                "tems\" Target=\"Reference_XlrLovSortItem\" />\r\n          <NavigationPropertyBinding Path=\"LovParentI" +
                "tems\" Target=\"Reference_XlrLovParentItem\" />\r\n        </EntitySet>\r\n        <EntitySet Name=\"Refe" +
                "rence_XlrLovDisplayItem\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovDisplayItem\"" +
                " />\r\n        <EntitySet Name=\"Reference_XlrLovSortItem\" EntityType=\"WeltadorApp.BrClientReportExecuti" +
                "onHandler.XlrLovSortItem\" />\r\n        <EntitySet Name=\"Reference_XlrLovParentItem\" EntityType=\"Weltador" +
                "App.BrClientReportExecutionHandler.XlrLovParentItem\" />\r\n        <EntitySet Name=\"Reference_Xlr" +
                "LovRequest\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovRequest\" />\r\n        <Entit" +
                "ySet Name=\"Reference_XlrTemplateParamInput\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.X" +
                "lrTemplateParamInput\">\r\n          <NavigationPropertyBinding Path=\"ParamValue\" Target=\"Reference_Xl" +
                "rTemplateParamValue\" />\r\n        </EntitySet>\r\n        <EntitySet Name=\"Reference_XlrTemplateParam" +
                "Value\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParamValue\" />\r\n        <Ent" +
                "itySet Name=\"Reference_XlrReportPublishRequest\" EntityType=\"WeltadorApp.BrClientReportExecutionHandl" +
                "er.XlrReportPublishRequest\" />\r\n        <EntitySet Name=\"Reference_XlrTemplateFile\" EntityType=\"" +
                "WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile\" />\r\n        <EntitySet Name=\"Reference_Xlr" +
                "TemplateParameter\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParameter\" />\r\n  " +
                "      <EntitySet Name=\"Reference_Dsod\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.Dsod\">\r\n    " +
                "      <NavigationPropertyBinding Path=\"Sets\" Target=\"Reference_DsodSet\" />\r\n          <Navigati" +
                "onPropertyBinding Path=\"StructureRequests\" Target=\"Reference_DsodStructureRequest\" />\r\n        </EntitySet>" +
                "\r\n        <EntitySet Name=\"Reference_DsodSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodS" +
                "et\">\r\n          <NavigationPropertyBinding Path=\"DisplayItems\" Target=\"Reference_DsodDisplayItem\" />\r" +
                "\n          <NavigationPropertyBinding Path=\"Criterias\" Target=\"Reference_DsodCriteria\" />\r\n          <N" +
                "avigationPropertyBinding Path=\"Groupings\" Target=\"Reference_DsodGrouping\" />\r\n          <NavigationPropertyBin" +
                "ding Path=\"Sortings\" Target=\"Reference_DsodSorting\" />\r\n        </EntitySet>\r\n        <EntitySet Name=" +
                "\"Reference_DsodStructureRequest\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest" +
                "\" />\r\n        <EntitySet Name=\"Reference_DsodDisplayItem\" EntityType=\"WeltadorApp.BrClientReportExecutio" +
                "nHandler.DsodDisplayItem\" />\r\n        <EntitySet Name=\"Reference_DsodCriteria\" EntityType=\"WeltadorApp.BrCl" +
                "ientReportExecutionHandler.DsodCriteria\" />\r\n        <EntitySet Name=\"Reference_DsodGrouping\" E" +
                "ntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodGrouping\" />\r\n        <EntitySet Name=\"Refe" +
                "rence_DsodSorting\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodSorting\" />\r\n        <E" +
                "ntitySet Name=\"Reference_XlrStructRequestParent\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler" +
                ".XlrStructRequestParent\" />\r\n        <EntitySet Name=\"Reference_XlrStructResponseNode\" EntityType" +
                "=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseNode\">\r\n          <NavigationPropertyBin" +
                "ding Path=\"Leaves\" Target=\"Reference_XlrStructResponseLeaf\" />\r\n        </EntitySet>\r\n        <Ent" +
                "itySet Name=\"Reference_XlrStructResponseLevel\" EntityType=\"WeltadorApp.BrClientReportExecutionHandle" +
                "r.XlrStructResponseLevel\" />\r\n        <EntitySet Name=\"Reference_XlrStructResponseLeaf\" EntityType=" +
                "\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLeaf\" />\r\n        <EntitySet Name=\"Xlr" +
                "TemplateSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplate\">\r\n          <Navigatio" +
                "nPropertyBinding Path=\"TemplateFile\" Target=\"Reference_XlrTemplateFile\" />\r\n          <NavigationPropert" +
                "yBinding Path=\"Dsods\" Target=\"Reference_Dsod\" />\r\n          <NavigationPropertyBinding Path=\"Paramet" +
                "ers\" Target=\"Reference_XlrTemplateParameter\" />\r\n        </EntitySet>\r\n        <EntitySet Name=\"Xlr" +
                "TemplateFileSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateFile\" />\r\n        <E" +
                "ntitySet Name=\"XlrTemplateParameterSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTempla" +
                "teParameter\" />\r\n        <EntitySet Name=\"DsodSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.D" +
                "sod\">\r\n          <NavigationPropertyBinding Path=\"Sets\" Target=\"Reference_DsodSet\" />\r\n          <Navi" +
                "gationPropertyBinding Path=\"StructureRequests\" Target=\"Reference_DsodStructureRequest\" />\r\n        </EntitySet" +
                ">\r\n        <EntitySet Name=\"DsodSetSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodSet\">" +
                "\r\n          <NavigationPropertyBinding Path=\"DisplayItems\" Target=\"Reference_DsodDisplayItem\" />\r\n    " +
                "      <NavigationPropertyBinding Path=\"Criterias\" Target=\"Reference_DsodCriteria\" />\r\n          <Navi" +
                "gationPropertyBinding Path=\"Groupings\" Target=\"Reference_DsodGrouping\" />\r\n          <NavigationPropertyBin" +
                "ding Path=\"Sortings\" Target=\"Reference_DsodSorting\" />\r\n        </EntitySet>\r\n        <EntitySet Name=" +
                "\"DsodStructureRequestSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodStructureRequest\" />" +
                "\r\n        <EntitySet Name=\"DsodDisplayItemSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.DsodD" +
                "isplayItem\" />\r\n        <EntitySet Name=\"DsodCriteriaSet\" EntityType=\"WeltadorApp.BrClientReportExecutionH" +
                "andler.DsodCriteria\" />\r\n        <EntitySet Name=\"DsodGroupingSet\" EntityType=\"WeltadorApp.BrClientRepor" +
                "tExecutionHandler.DsodGrouping\" />\r\n        <EntitySet Name=\"DsodSortingSet\" EntityType=\"WeltadorApp.BrClient" +
                "ReportExecutionHandler.DsodSorting\" />\r\n        <EntitySet Name=\"XlrReportStructureSet\" EntityType=" +
                "\"WeltadorApp.BrClientReportExecutionHandler.XlrReportStructure\" />\r\n        <EntitySet Name=\"XlrLovProp" +
                "ertySet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovProperty\">\r\n          <Navigati" +
                "onPropertyBinding Path=\"LovDisplayItems\" Target=\"Reference_XlrLovDisplayItem\" />\r\n          <NavigationProper" +
                "tyBinding Path=\"LovSortItems\" Target=\"Reference_XlrLovSortItem\" />\r\n          <NavigationPropertyB" +
                "inding Path=\"LovParentItems\" Target=\"Reference_XlrLovParentItem\" />\r\n        </EntitySet>\r\n        <E" +
                "ntitySet Name=\"XlrLovDisplayItemSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovDisp" +
                "layItem\" />\r\n        <EntitySet Name=\"XlrLovSortItemSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHa" +
                "ndler.XlrLovSortItem\" />\r\n        <EntitySet Name=\"XlrLovParentItemSet\" EntityType=\"WeltadorApp.BrClient" +
                "ReportExecutionHandler.XlrLovParentItem\" />\r\n        <EntitySet Name=\"XlrLovRequestSet\" EntityTy" +
                "pe=\"WeltadorApp.BrClientReportExecutionHandler.XlrLovRequest\" />\r\n        <EntitySet Name=\"XlrTemplate" +
                "ParamInputSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateParamInput\">\r\n        " +
                "  <NavigationPropertyBinding Path=\"ParamValue\" Target=\"Reference_XlrTemplateParamValue\" />\r" +
                "\n        </EntitySet>\r\n        <EntitySet Name=\"XlrTemplateParamValueSet\" EntityType=\"WeltadorApp.BrCli" +
                "entReportExecutionHandler.XlrTemplateParamValue\" />\r\n        <EntitySet Name=\"XlrReportResultSet" +
                "\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportResult\" />\r\n        <EntitySet Name=" +
                "\"XlrReportPublishRequestSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrReportPublish" +
                "Request\" />\r\n        <EntitySet Name=\"XlrStructRequestSet\" EntityType=\"WeltadorApp.BrClientReportExecution" +
                "Handler.XlrStructRequest\">\r\n          <NavigationPropertyBinding Path=\"Parents\" Target=\"Reference_XlrStructR" +
                "equestParent\" />\r\n        </EntitySet>\r\n        <EntitySet Name=\"XlrStructRequestParentSet\" EntityTy" +
                "pe=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructRequestParent\" />\r\n        <EntitySet Name=\"" +
                "XlrStructResponseSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponse\">\r" +
                "\n          <NavigationPropertyBinding Path=\"Nodes\" Target=\"Reference_XlrStructResponseNode\" />\r\n   " +
                "       <NavigationPropertyBinding Path=\"Levels\" Target=\"Reference_XlrStructResponseLevel\" />\r\n   " +
                "     </EntitySet>\r\n        <EntitySet Name=\"XlrStructResponseNodeSet\" EntityType=\"WeltadorApp.BrClientR" +
                "eportExecutionHandler.XlrStructResponseNode\">\r\n          <NavigationPropertyBinding Path=\"Leaves" +
                "\" Target=\"Reference_XlrStructResponseLeaf\" />\r\n        </EntitySet>\r\n        <EntitySet Name=\"Xlr" +
                "StructResponseLevelSet\" EntityType=\"WeltadorApp.BrClientReportExecutionHandler.XlrStructResponseLevel" +
                "\" />\r\n        <EntitySet Name=\"XlrStructResponseLeafSet\" EntityType=\"WeltadorApp.BrClientReportExecutio" +
                "nHandler.XlrStructResponseLeaf\" />\r\n        <EntitySet Name=\"XlrTemplateExportInsFileSet\" Entity" +
                "Type=\"WeltadorApp.BrClientReportExecutionHandler.XlrTemplateExportInsFile\" />\r\n        <ActionImpor" +
                "t Name=\"Execute\" Action=\"WeltadorApp.BrClientReportExecutionHandler.Execute\" />\r\n        <ActionImpo" +
                "rt Name=\"DeleteTemplate\" Action=\"WeltadorApp.BrClientReportExecutionHandler.DeleteTemplate\" />\r\n       " +
                " <ActionImport Name=\"ExecuteLov\" Action=\"WeltadorApp.BrClientReportExecutionHandler.ExecuteLov\" />" +
                "\r\n        <ActionImport Name=\"ExecuteZoomIn\" Action=\"WeltadorApp.BrClientReportExecutionHandler.Ex" +
                "ecuteZoomIn\" />\r\n        <ActionImport Name=\"ExecuteDrillDown\" Action=\"WeltadorApp.BrClientReportExe" +
                "cutionHandler.ExecuteDrillDown\" />\r\n        <ActionImport Name=\"CreateXlrTemplateParamInputVirtual\"" +
                " Action=\"WeltadorApp.BrClientReportExecutionHandler.CreateXlrTemplateParamInputVirtual\" />\r\n        <Acti" +
                "onImport Name=\"BuildStructureResponse\" Action=\"WeltadorApp.BrClientReportExecutionHandler.BuildStru" +
                "ctureResponse\" />\r\n        <ActionImport Name=\"GenerateExportInsFile\" Action=\"WeltadorApp.BrClientRepo" +
                "rtExecutionHandler.GenerateExportInsFile\" />\r\n        <FunctionImport Name=\"GetNewTemplateId\" F" +
                "unction=\"WeltadorApp.BrClientReportExecutionHandler.GetNewTemplateId\" IncludeInServiceDocument=\"true\" />" +
                "\r\n        <FunctionImport Name=\"GetNewStructureRequestId\" Function=\"WeltadorApp.BrClientReportExecuti" +
                "onHandler.GetNewStructureRequestId\" IncludeInServiceDocument=\"true\" />\r\n      </EntityContainer>\r\n" +
                "    </Schema>\r\n  </edmx:DataServices>\r\n</edmx:Edmx>";
            
            /// <summary>
            /// Static field initializer: it runs LoadModelFromString once, at some point before
            /// ParsedModel is first read. If parsing throws, the runtime wraps the error in a
            /// TypeInitializationException, and every later access fails the same way for the rest
            /// of the process.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();
            /// <summary>
            /// Returns the shared model; every DefaultContainer receives the same IEdmModel object.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static global::Microsoft.OData.Edm.IEdmModel GetInstance()
            {
                // No parsing happens here; the static initializer has already done that work.
                return ParsedModel;
            }
            /// <summary>
            /// Parses the Edmx constant into an IEdmModel. On failure it throws an
            /// InvalidOperationException whose message joins every parse error, and in all cases it
            /// disposes the reader.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel LoadModelFromString()
            {
                // The reader works over the in-memory constant, so no file or network access is
                // involved.
                global::System.Xml.XmlReader reader = CreateXmlReader(Edmx);
                // try/finally so the reader is disposed whether parsing succeeds, reports errors
                // or throws.
                try
                {
                    // Filled by TryParse with the problems found; read only when parsing fails.
                    global::System.Collections.Generic.IEnumerable<global::Microsoft.OData.Edm.Validation.EdmError> errors;
                    global::Microsoft.OData.Edm.IEdmModel edmModel;
                    // Passing false means unexpected elements or attributes in the CSDL are
                    // reported as errors instead of being skipped, so any stray markup in Edmx
                    // makes the load fail.
                    if ((global::Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out edmModel, out errors) == false))
                    {
                        // Collects all errors into one message so a single exception shows every
                        // problem at once.
                        global::System.Text.StringBuilder errorMessageBuilder = new global::System.Text.StringBuilder();
                        foreach (global::Microsoft.OData.Edm.Validation.EdmError edmError in errors)
                        {
                            errorMessageBuilder.Append(edmError.ErrorMessage);
                            // Each message is followed by "; ", so two errors A and B give "A; B;
                            // ", with a trailing separator.
                            errorMessageBuilder.Append("; ");
                        }
                        // Thrown from within the static initializer's call, it reaches callers
                        // wrapped in a TypeInitializationException.
                        throw new global::System.InvalidOperationException(errorMessageBuilder.ToString());
                    }
                    // Reached only when TryParse reported success.
                    return edmModel;
                }
                finally
                {
                    ((global::System.IDisposable)(reader)).Dispose();
                }
            }
            /// <summary>
            /// Wraps the string in a StringReader and an XmlReader with default settings; the
            /// caller owns the returned reader and must dispose it.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::System.Xml.XmlReader CreateXmlReader(string edmxToParse)
            {
                return global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(edmxToParse));
            }
        }
    }
}
