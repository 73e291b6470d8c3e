/*
 * Gives a typed OData V4 client context for the writeback service. The constructor points the base
 * DataServiceContext at a service root, maps client classes to and from the schema's type names,
 * and supplies a parsed schema model so that payloads use JSON. Entities are read through eleven
 * lazily created queries, one per entity set, and queued for insert through the matching AddTo
 * methods. Nothing reaches the service until the base context executes a query or saves changes.
 * The schema is an embedded EDMX document, parsed once into a static model that every container
 * instance shares. Warning 1591, about public members without XML comments, is off for the whole
 * file and restored at its end.
 */
#pragma warning disable 1591

namespace Weltador.Application.Br.Server.BrClientWritebackHandler
{
    /// <summary>
    /// There are no comments for WeltadorApp.BrClientWritebackHandler.DefaultContainer in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
    public class DefaultContainer : global::Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// Cache for the Reference_XlrWbFact query. It stays null until the property getter first
        /// runs, then holds that one query object for the life of the container. In the schema's
        /// entity container, a collection's Facts navigation is bound to this set, so facts reached
        /// from XlrWbCollectionSet are addressed here and not in XlrWbFactSet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact> _Reference_XlrWbFact;

        /// <summary>
        /// Cache for the Reference_XlrWbSet query. The schema binds the Sets navigation of both
        /// fact-typed entity sets to this set. Each XlrWbSet is keyed by CollectionId, MasterId and
        /// SetId together.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet> _Reference_XlrWbSet;
        
        /// <summary>
        /// Cache for the Reference_XlrWbRow query. This set is the target of the Rows navigation
        /// bound in both set-typed entity sets. Row keys add RowNo to the three set key parts, so
        /// addressing one row takes four values.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow> _Reference_XlrWbRow;
        
        /// <summary>
        /// Cache for the Reference_XlrWbItem query, the target of the Items navigation. Items are
        /// keyed by CollectionId, MasterId, SetId and the string ItemId, which the schema caps at
        /// 100 characters.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem> _Reference_XlrWbItem;
        
        /// <summary>
        /// Cache for the Reference_XlrWbContent query, the target of a collection's Contents
        /// navigation. Content parts are keyed by CollectionId plus PartNo.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent> _Reference_XlrWbContent;

        /// <summary>
        /// Cache for the XlrWbCollectionSet query. It is the only set typed XlrWbCollection, keyed
        /// by CollectionId alone, and it sits at the top of the navigation chain: collection to
        /// facts and contents, fact to sets, set to rows and items.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbCollection> _XlrWbCollectionSet;
        
        /// <summary>
        /// Cache for the XlrWbFactSet query. It holds the same entity type as Reference_XlrWbFact
        /// but under its own set name, so reads and inserts through one address a different URL
        /// from the other.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact> _XlrWbFactSet;
        
        /// <summary>
        /// Cache for the XlrWbSetSet query, the second set of type XlrWbSet. Like
        /// Reference_XlrWbSet, its Rows and Items navigations are bound to the Reference_ row and
        /// item sets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet> _XlrWbSetSet;
        
        /// <summary>
        /// Cache for the XlrWbRowSet query. The schema binds no navigation from any set to this
        /// one, so rows are reached here only by direct query or key.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow> _XlrWbRowSet;
        
        /// <summary>
        /// Cache for the XlrWbItemSet query, which, like XlrWbRowSet, no navigation binding in the
        /// schema targets.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem> _XlrWbItemSet;
        
        /// <summary>
        /// Cache for the XlrWbContentSet query, a second set for XlrWbContent alongside
        /// Reference_XlrWbContent.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent> _XlrWbContentSet;
        
        /// <summary>
        /// Initialize a new DefaultContainer object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public DefaultContainer(global::System.Uri serviceRoot) : 
                base(serviceRoot, global::Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            // With this hook, entity types of this client namespace are written into payloads and
            // URLs under the schema's namespace. Without it, the context would send full CLR
            // names, which the schema does not declare.
            this.ResolveName = new global::System.Func<global::System.Type, string>(this.ResolveNameFromType);
            // This is the reverse mapping, used while reading responses: a type name found in a
            // payload is turned back into a client class, so results materialize as XlrWbRow,
            // XlrWbFact and so on.
            this.ResolveType = new global::System.Func<string, global::System.Type>(this.ResolveTypeFromName);
            // This must be set before UseJson on the next line, because the parameterless UseJson
            // gets the model through LoadServiceModel. GetInstance returns the static model parsed
            // once, so building more containers does not parse the schema again.
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            // Switches reads and writes to JSON. The library needs the service model for this
            // format, which is why the previous line comes first.
            this.Format.UseJson();
        }
        
        /// <summary>
        /// The context calls this while materializing response payloads. The inline comment below
        /// shows the namespace swap. A null result means no client class matched the given name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected global::System.Type ResolveTypeFromName(string typeName)
        {
            // The service namespace prefix is swapped for the client namespace, and the matching
            // client type is looked up. For example,
            // "WeltadorApp.BrClientWritebackHandler.XlrWbRow" resolves to the XlrWbRow class in
            // this namespace.
            global::System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientWritebackHandler", "Weltador.Application.Br.Server.BrClientWritebackHandler");
            // A match is returned as found. Otherwise null goes back to the context, leaving the
            // name unresolved by this container.
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            return null;
        }
        
        /// <summary>
        /// The context calls this for each client type whose name it must write, in payloads or in
        /// URL type segments. The namespace test decides between the schema name and the plain CLR
        /// full name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(global::System.Type clientType)
        {
            // An ordinal comparison is exact and case-sensitive. A namespace that differs only in
            // letter case, or a nested child namespace, does not match and falls through to the
            // full CLR name.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientWritebackHandler", global::System.StringComparison.Ordinal))
            {
                // For example, the XlrWbFact class is sent as
                // "WeltadorApp.BrClientWritebackHandler.XlrWbFact"; only the simple class name is
                // kept.
                return "WeltadorApp.BrClientWritebackHandler." + clientType.Name;
            }
            // A type from any other namespace keeps its CLR full name. For example, a class
            // Other.Ns.Thing is written as "Other.Ns.Thing", a name the embedded schema does not
            // declare.
            return clientType.FullName;
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbFact in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact> Reference_XlrWbFact
        {
            get
            {
                // The query is created on first access and reused afterwards. LINQ operators such
                // as Where or Expand return new query objects, so composing on this cached
                // instance leaves it unchanged for later callers.
                if ((this._Reference_XlrWbFact == null))
                {
                    // CreateQuery only builds a query whose URI is the service root plus the set
                    // name "Reference_XlrWbFact". The GET is sent when the query is enumerated or
                    // executed, not here.
                    this._Reference_XlrWbFact = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact>("Reference_XlrWbFact");
                }
                return this._Reference_XlrWbFact;
            }
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet> Reference_XlrWbSet
        {
            get
            {
                // The same lazy pattern applies as for the fact query. A single set is addressed
                // by its three key parts, for example
                // Reference_XlrWbSet(CollectionId=5,MasterId=1,SetId=2).
                if ((this._Reference_XlrWbSet == null))
                {
                    this._Reference_XlrWbSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet>("Reference_XlrWbSet");
                }
                return this._Reference_XlrWbSet;
            }
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbRow in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow> Reference_XlrWbRow
        {
            get
            {
                // The first read creates and caches the query. Later reads return that cached
                // object, so per-container state on it is shared by every caller of this property.
                if ((this._Reference_XlrWbRow == null))
                {
                    // Rows here need four key values to address one entry, for example
                    // Reference_XlrWbRow(CollectionId=5,MasterId=1,SetId=2,RowNo=3).
                    this._Reference_XlrWbRow = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow>("Reference_XlrWbRow");
                }
                return this._Reference_XlrWbRow;
            }
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbItem in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem> Reference_XlrWbItem
        {
            get
            {
                if ((this._Reference_XlrWbItem == null))
                {
                    // Item keys mix decimal parts with the string ItemId. In a key URL the string
                    // part is quoted, as in ItemId='A1', while the decimal parts are not.
                    this._Reference_XlrWbItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem>("Reference_XlrWbItem");
                }
                return this._Reference_XlrWbItem;
            }
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbContent in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent> Reference_XlrWbContent
        {
            get
            {
                if ((this._Reference_XlrWbContent == null))
                {
                    // Content entries are addressed by CollectionId and PartNo, for example
                    // Reference_XlrWbContent(CollectionId=5,PartNo=1).
                    this._Reference_XlrWbContent = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent>("Reference_XlrWbContent");
                }
                return this._Reference_XlrWbContent;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrWbCollectionSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbCollection> XlrWbCollectionSet
        {
            get
            {
                // Created on first use, then reused for the life of the container.
                if ((this._XlrWbCollectionSet == null))
                {
                    // This is the root set. Its queries can be widened with Expand("Facts") or
                    // Expand("Contents"), whose targets the schema binds to the Reference_ fact
                    // and content sets.
                    this._XlrWbCollectionSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbCollection>("XlrWbCollectionSet");
                }
                return this._XlrWbCollectionSet;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrWbFactSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact> XlrWbFactSet
        {
            get
            {
                if ((this._XlrWbFactSet == null))
                {
                    // This uses the set name XlrWbFactSet, so it addresses a different URL than
                    // Reference_XlrWbFact even though both materialize XlrWbFact objects.
                    this._XlrWbFactSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact>("XlrWbFactSet");
                }
                return this._XlrWbFactSet;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrWbSetSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet> XlrWbSetSet
        {
            get
            {
                if ((this._XlrWbSetSet == null))
                {
                    // The set name passed here must match an EntitySet name in the embedded
                    // schema, or the service will not recognize the URL.
                    this._XlrWbSetSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet>("XlrWbSetSet");
                }
                return this._XlrWbSetSet;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrWbRowSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow> XlrWbRowSet
        {
            get
            {
                if ((this._XlrWbRowSet == null))
                {
                    // XlrWbRowSet is queried directly. The schema gives it no navigation bindings
                    // of its own, since XlrWbRow declares no navigation properties.
                    this._XlrWbRowSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow>("XlrWbRowSet");
                }
                return this._XlrWbRowSet;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrWbItemSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem> XlrWbItemSet
        {
            get
            {
                if ((this._XlrWbItemSet == null))
                {
                    // Like the row set, XlrWbItemSet is a leaf, because XlrWbItem declares no
                    // navigation properties in the schema.
                    this._XlrWbItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem>("XlrWbItemSet");
                }
                return this._XlrWbItemSet;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrWbContentSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent> XlrWbContentSet
        {
            get
            {
                if ((this._XlrWbContentSet == null))
                {
                    // This is the last of the eleven lazily built queries. Each of them depends
                    // only on its own backing field, so their order of first use does not matter.
                    this._XlrWbContentSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent>("XlrWbContentSet");
                }
                return this._XlrWbContentSet;
            }
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbFact in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrWbFact(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact xlrWbFact)
        {
            // Starts tracking the fact in Added state under Reference_XlrWbFact. Nothing is sent
            // until the base context saves, and then the fact is posted to that set. Adding an
            // object the context already tracks throws.
            base.AddObject("Reference_XlrWbFact", xlrWbFact);
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrWbSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet xlrWbSet)
        {
            // Queues the set for insert into Reference_XlrWbSet on the next save. Its
            // CollectionId, MasterId and SetId values travel in the request body exactly as they
            // are on the object.
            base.AddObject("Reference_XlrWbSet", xlrWbSet);
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbRow in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrWbRow(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow xlrWbRow)
        {
            // Queues a row for insert into Reference_XlrWbRow. The set name given here decides the
            // URL of the later POST, not the object's type.
            base.AddObject("Reference_XlrWbRow", xlrWbRow);
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbItem in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrWbItem(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem xlrWbItem)
        {
            // Queues an item for Reference_XlrWbItem. The schema limits DataType to 20 characters
            // and ItemId and WriteBackIdentity to 100 characters, so longer values may be refused
            // when the service receives them.
            base.AddObject("Reference_XlrWbItem", xlrWbItem);
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrWbContent in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrWbContent(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent xlrWbContent)
        {
            // Queues a content part for Reference_XlrWbContent, to be posted on the next save.
            base.AddObject("Reference_XlrWbContent", xlrWbContent);
        }
        
        /// <summary>
        /// There are no comments for XlrWbCollectionSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrWbCollectionSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbCollection xlrWbCollection)
        {
            // Queues a collection for insert into XlrWbCollectionSet, the only set of that type.
            // Its key, CollectionId, is whatever value the object holds when saved.
            base.AddObject("XlrWbCollectionSet", xlrWbCollection);
        }
        
        /// <summary>
        /// There are no comments for XlrWbFactSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrWbFactSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbFact xlrWbFact)
        {
            // Queues a fact for XlrWbFactSet, the non-reference set of the same type, so the POST
            // goes to a different URL than AddToReference_XlrWbFact uses.
            base.AddObject("XlrWbFactSet", xlrWbFact);
        }
        
        /// <summary>
        /// There are no comments for XlrWbSetSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrWbSetSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbSet xlrWbSet)
        {
            // Queues a set entity for XlrWbSetSet on the next save.
            base.AddObject("XlrWbSetSet", xlrWbSet);
        }
        
        /// <summary>
        /// There are no comments for XlrWbRowSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrWbRowSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbRow xlrWbRow)
        {
            // Queues a row for XlrWbRowSet. Each row's four key parts, CollectionId, MasterId,
            // SetId and RowNo, come from the object as set by the caller.
            base.AddObject("XlrWbRowSet", xlrWbRow);
        }
        
        /// <summary>
        /// There are no comments for XlrWbItemSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrWbItemSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbItem xlrWbItem)
        {
            // Queues an item for XlrWbItemSet on the next save.
            base.AddObject("XlrWbItemSet", xlrWbItem);
        }
        
        /// <summary>
        /// There are no comments for XlrWbContentSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrWbContentSet(global::Weltador.Application.Br.Server.BrClientWritebackHandler.XlrWbContent xlrWbContent)
        {
            // Queues a content part for XlrWbContentSet, the last of the eleven insert helpers,
            // each of which passes a fixed set name to AddObject.
            base.AddObject("XlrWbContentSet", xlrWbContent);
        }
        /// <summary>
        /// There are no comments for GetNewCollectionId in the schema.
        /// </summary>
        public global::Microsoft.OData.Client.DataServiceQuerySingle<decimal?> GetNewCollectionId()
        {
            // Builds a call to the unbound GetNewCollectionId function. The empty path places it
            // at the service root, false makes it non-composable, and the empty parameter array
            // matches the schema function, which takes no parameters. The request is sent only
            // when GetValue or GetValueAsync runs. The schema's Edm.Decimal return is not marked
            // non-nullable, so the result type is decimal?.
            return this.CreateFunctionQuerySingle<decimal?>("", "GetNewCollectionId", false, global::System.Array.Empty<global::Microsoft.OData.Client.UriOperationParameter>());
        }
        /// <summary>
        /// Class containing the Edm Model that describes this context.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel
        {
            /// <summary>
            /// This is the schema document the context parses into its model. It declares two
            /// enums, among them XlrWriteBackStatus with Posted 0, Processed 1 and
            /// ProcessedWithError 2, the six entity types with their keys and navigations,
            /// copy-value complex types, bound and unbound operations, and the entity container.
            /// The type names here must match what ResolveNameFromType produces, and the set names
            /// must match the strings passed to CreateQuery and AddObject.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = "<edmx:Edmx Version=\"4.0\" xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\">\r\n  <e" +
                "dmx:DataServices>\r\n    <Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"" +
                "WeltadorApp.BrClientWritebackHandler\">\r\n      <EnumType Name=\"ElredorBoolean\" IsFlags=\"false\" Underl" +
                "yingType=\"Edm.Int32\">\r\n        <Member Name=\"False\" Value=\"0\" />\r\n        <Member Name" +
                "=\"True\" Value=\"1\" />\r\n      </EnumType>\r\n      <EnumType Name=\"XlrWriteBackStatus\" IsFla" +
                "gs=\"false\" UnderlyingType=\"Edm.Int32\">\r\n        <Member Name=\"Posted\" Value=\"0\" />\r\n    " +
                "    <Member Name=\"Processed\" Value=\"1\" />\r\n        <Member Name=\"ProcessedWithError\" Value" +
                "=\"2\" />\r\n      </EnumType>\r\n      <EntityType Name=\"XlrWbCollection\">\r\n        <Key>\r\n   " +
                "       <PropertyRef Name=\"CollectionId\" />\r\n        </Key>\r\n        <Property Name=\"luname" +
                "\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" Max" +
                "Length=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r" +
                "\n        <Property Name=\"CollectionId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
                "\r\n        <Property Name=\"ProcessStatus\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWri" +
                "teBackStatus\" />\r\n        <Property Name=\"IsModifiedWb\" Type=\"WeltadorApp.BrClientWritebackH" +
                "andler.ElredorBoolean\" />\r\n        <Property Name=\"ClientFile\" Type=\"Edm.String\" />\r\n       " +
                " <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"C" +
                "reatedDate\" Type=\"Edm.DateTimeOffset\" />\r\n        <Property Name=\"WbContent\" Type=\"Edm.St" +
                "ring\" />\r\n        <Property Name=\"ClientFileObjKey\" Type=\"Edm.String\" />\r\n        <Proper" +
                "ty Name=\"WbContentObjKey\" Type=\"Edm.String\" />\r\n        <NavigationProperty Name=\"Facts\" " +
                "Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbFact)\">\r\n          <ReferentialConstr" +
                "aint Property=\"CollectionId\" ReferencedProperty=\"CollectionId\" />\r\n        </NavigationPr" +
                "operty>\r\n        <NavigationProperty Name=\"Contents\" Type=\"Collection(WeltadorApp.BrClientWriteb" +
                "ackHandler.XlrWbContent)\">\r\n          <ReferentialConstraint Property=\"CollectionId\" Refe" +
                "rencedProperty=\"CollectionId\" />\r\n        </NavigationProperty>\r\n      </EntityType>\r\n      " +
                "<EntityType Name=\"XlrWbFact\">\r\n        <Key>\r\n          <PropertyRef Name=\"CollectionId" +
                "\" />\r\n          <PropertyRef Name=\"MasterId\" />\r\n        </Key>\r\n        <Property Name=\"lu" +
                "name\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.Str" +
                "ing\" MaxLength=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=" +
                "\"2000\" />\r\n        <Property Name=\"CollectionId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=" +
                "\"0\" />\r\n        <Property Name=\"MasterId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" " +
                "/>\r\n        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Prop" +
                "erty Name=\"WbStatus\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWriteBackStatus\" />\r\n        <" +
                "Property Name=\"WbMessage\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <NavigationPropert" +
                "y Name=\"Sets\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbSet)\">\r\n          <Refere" +
                "ntialConstraint Property=\"CollectionId\" ReferencedProperty=\"CollectionId\" />\r\n          <Re" +
                "ferentialConstraint Property=\"MasterId\" ReferencedProperty=\"MasterId\" />\r\n        </Navigatio" +
                "nProperty>\r\n      </EntityType>\r\n      <EntityType Name=\"XlrWbSet\">\r\n        <Key>\r\n         " +
                " <PropertyRef Name=\"CollectionId\" />\r\n          <PropertyRef Name=\"MasterId\" />\r\n         " +
                " <PropertyRef Name=\"SetId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.S" +
                "tring\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000" +
                "\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <" +
                "Property Name=\"CollectionId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Pr" +
                "operty Name=\"MasterId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property " +
                "Name=\"SetId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"S" +
                "etStatus\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWriteBackStatus\" />\r\n        <Property Na" +
                "me=\"StatusMessage\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <NavigationProperty Name=" +
                "\"Rows\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbRow)\">\r\n          <Referential" +
                "Constraint Property=\"CollectionId\" ReferencedProperty=\"CollectionId\" />\r\n          <Referen" +
                "tialConstraint Property=\"MasterId\" ReferencedProperty=\"MasterId\" />\r\n          <Referentia" +
                "lConstraint Property=\"SetId\" ReferencedProperty=\"SetId\" />\r\n        </NavigationProperty>" +
                "\r\n        <NavigationProperty Name=\"Items\" Type=\"Collection(WeltadorApp.BrClientWritebackHandle" +
                "r.XlrWbItem)\">\r\n          <ReferentialConstraint Property=\"CollectionId\" ReferencedProperty=" +
                "\"CollectionId\" />\r\n          <ReferentialConstraint Property=\"MasterId\" ReferencedProperty" +
                "=\"MasterId\" />\r\n          <ReferentialConstraint Property=\"SetId\" ReferencedProperty=\"SetId\" />" +
                "\r\n        </NavigationProperty>\r\n      </EntityType>\r\n      <EntityType Name=\"XlrWbRow\">\r" +
                "\n        <Key>\r\n          <PropertyRef Name=\"CollectionId\" />\r\n          <PropertyRef Name" +
                "=\"MasterId\" />\r\n          <PropertyRef Name=\"SetId\" />\r\n          <PropertyRef Name=\"RowN" +
                "o\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" " +
                "/>\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Prop" +
                "erty Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property Name=\"Collec" +
                "tionId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"MasterId\" T" +
                "ype=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"SetId\" Type=\"Edm.Decima" +
                "l\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"RowNo\" Type=\"Edm.Decimal\" Precisio" +
                "n=\"130\" Scale=\"0\" />\r\n        <Property Name=\"RowStatus\" Type=\"WeltadorApp.BrClientWritebackHan" +
                "dler.XlrWriteBackStatus\" />\r\n        <Property Name=\"ValueAttrOne\" Type=\"Edm.String\" MaxLen" +
                "gth=\"4000\" />\r\n        <Property Name=\"ValueAttrTwo\" Type=\"Edm.String\" MaxLength=\"4000\" />\r" +
                "\n        <Property Name=\"OldValueAttrOne\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        " +
                "<Property Name=\"OldValueAttrTwo\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n        <Property" +
                " Name=\"StatusMessage\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n      </EntityType>\r\n      <" +
                "EntityType Name=\"XlrWbItem\">\r\n        <Key>\r\n          <PropertyRef Name=\"CollectionId\" " +
                "/>\r\n          <PropertyRef Name=\"MasterId\" />\r\n          <PropertyRef Name=\"SetId\" />\r\n  " +
                "        <PropertyRef Name=\"ItemId\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Typ" +
                "e=\"Edm.String\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLengt" +
                "h=\"4000\" />\r\n        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n " +
                "       <Property Name=\"CollectionId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n      " +
                "  <Property Name=\"MasterId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Proper" +
                "ty Name=\"SetId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=" +
                "\"ItemId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n        <Property Name=\"DataType\" Type=\"Ed" +
                "m.String\" MaxLength=\"20\" />\r\n        <Property Name=\"IsFactItem\" Type=\"Edm.Boolean\" />\r\n " +
                "       <Property Name=\"IsUniqueItem\" Type=\"Edm.Boolean\" />\r\n        <Property Name=\"WriteBac" +
                "kIdentity\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n      </EntityType>\r\n      <EntityType Nam" +
                "e=\"XlrWbContent\">\r\n        <Key>\r\n          <PropertyRef Name=\"CollectionId\" />\r\n          <P" +
                "ropertyRef Name=\"PartNo\" />\r\n        </Key>\r\n        <Property Name=\"luname\" Type=\"Edm.String" +
                "\" MaxLength=\"80\" />\r\n        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n " +
                "       <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n        <Property " +
                "Name=\"CollectionId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name" +
                "=\"PartNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />\r\n        <Property Name=\"WbFile\" " +
                "Type=\"Edm.String\" />\r\n        <Property Name=\"WbFileObjKey\" Type=\"Edm.String\" />\r\n      </" +
                "EntityType>\r\n      <ComplexType Name=\"XlrWbCollectionCopyValues\">\r\n        <Property Name=" +
                "\"ModifiedSource\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollection\" />\r\n      </ComplexT" +
                "ype>\r\n      <ComplexType Name=\"XlrWbFactCopyValues\">\r\n        <Property Name=\"ModifiedSo" +
                "urce\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\" />\r\n      </ComplexType>\r\n      <Comp" +
                "lexType Name=\"XlrWbSetCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.Br" +
                "ClientWritebackHandler.XlrWbSet\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"XlrWbRo" +
                "wCopyValues\">\r\n        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientWritebackHand" +
                "ler.XlrWbRow\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"XlrWbItemCopyValues\">\r\n      " +
                "  <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItem\" />\r\n      " +
                "</ComplexType>\r\n      <ComplexType Name=\"XlrWbContentCopyValues\">\r\n        <Property Name=\"" +
                "ModifiedSource\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbContent\" />\r\n      </ComplexType>" +
                "\r\n      <ComplexType Name=\"StreamInfoRec\">\r\n        <Property Name=\"FileName\" Type=\"Edm.Str" +
                "ing\" />\r\n        <Property Name=\"MimeType\" Type=\"Edm.String\" />\r\n      </ComplexType>\r\n   " +
                "   <ComplexType Name=\"EntityDec\">\r\n        <Property Name=\"ETag\" Type=\"Edm.String\" />\r\n  " +
                "      <Property Name=\"Info\" Type=\"Edm.String\" />\r\n        <Property Name=\"Attr\" Type=\"Edm" +
                ".String\" />\r\n      </ComplexType>\r\n      <ComplexType Name=\"ConfigEntityDec\">\r\n        <" +
                "Property Name=\"ETag\" Type=\"Edm.String\" />\r\n        <Property Name=\"Info\" Type=\"Edm.String\" " +
                "/>\r\n        <Property Name=\"Attr\" Type=\"Edm.String\" />\r\n      </ComplexType>\r\n      <Action" +
                " Name=\"XlrWbCollection_PerformWriteback\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrWbColl" +
                "ection\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollection\" Nullable=\"false\" />\r\n        <" +
                "Parameter Name=\"Dummy\" Type=\"Edm.String\" />\r\n        <ReturnType Type=\"Edm.Boolean\" />\r\n    " +
                "  </Action>\r\n      <Function Name=\"GetNewCollectionId\">\r\n        <ReturnType Type=\"Edm.Decim" +
                "al\" Precision=\"130\" Scale=\"0\" />\r\n      </Function>\r\n      <Function Name=\"XlrWbCollection_De" +
                "faultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrWbCollection\" Type=\"WeltadorApp.BrClientWr" +
                "itebackHandler.XlrWbCollection\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Ty" +
                "pe=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollectionCopyValues\" />\r\n        <ReturnType Type" +
                "=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollection\" />\r\n      </Function>\r\n      <Function Name" +
                "=\"XlrWbCollection_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrWbCollection\" " +
                "Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbCollection)\" Nullable=\"false\" />\r\n       " +
                " <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollectionCopyValue" +
                "s\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollection\" />\r\n      " +
                "</Function>\r\n      <Function Name=\"XlrWbCollection_Default\" IsBound=\"true\">\r\n        <Parame" +
                "ter Name=\"XlrWbCollection\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbCollection)" +
                "\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbCollecti" +
                "on\" />\r\n      </Function>\r\n      <Function Name=\"XlrWbFact_DefaultCopy\" IsBound=\"true\">\r\n     " +
                "   <Parameter Name=\"XlrWbFact\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\" Nullable=\"false" +
                "\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFactCopy" +
                "Values\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\" />\r\n      </" +
                "Function>\r\n      <Function Name=\"XlrWbFact_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter" +
                " Name=\"XlrWbFact\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbFact)\" Nullable=\"false\"" +
                " />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFactCopyV" +
                "alues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\" />\r\n      </Fu" +
                "nction>\r\n      <Function Name=\"XlrWbFact_Default\" IsBound=\"true\">\r\n        <Parameter Name=" +
                "\"XlrWbFact\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbFact)\" Nullable=\"false\" />" +
                "\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\" />\r\n      </Function>" +
                "\r\n      <Function Name=\"XlrWbSet_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"Xlr" +
                "WbSet\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbSet\" Nullable=\"false\" />\r\n        <Paramete" +
                "r Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbSetCopyValues\" />\r\n        <Re" +
                "turnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbSet\" />\r\n      </Function>\r\n      <Functio" +
                "n Name=\"XlrWbSet_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrWbSet\" Type=\"Coll" +
                "ection(WeltadorApp.BrClientWritebackHandler.XlrWbSet)\" Nullable=\"false\" />\r\n        <Parameter Name=" +
                "\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbSetCopyValues\" />\r\n        <ReturnType T" +
                "ype=\"WeltadorApp.BrClientWritebackHandler.XlrWbSet\" />\r\n      </Function>\r\n      <Function Name=\"Xl" +
                "rWbSet_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrWbSet\" Type=\"Collection(WeltadorApp.Br" +
                "ClientWritebackHandler.XlrWbSet)\" Nullable=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClie" +
                "ntWritebackHandler.XlrWbSet\" />\r\n      </Function>\r\n      <Function Name=\"XlrWbRow_DefaultCopy" +
                "\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrWbRow\" Type=\"WeltadorApp.BrClientWritebackHandler" +
                ".XlrWbRow\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWri" +
                "tebackHandler.XlrWbRowCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandle" +
                "r.XlrWbRow\" />\r\n      </Function>\r\n      <Function Name=\"XlrWbRow_DefaultCopy\" IsBound=\"true" +
                "\">\r\n        <Parameter Name=\"XlrWbRow\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWb" +
                "Row)\" Nullable=\"false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWriteba" +
                "ckHandler.XlrWbRowCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.Xl" +
                "rWbRow\" />\r\n      </Function>\r\n      <Function Name=\"XlrWbRow_Default\" IsBound=\"true\">\r\n      " +
                "  <Parameter Name=\"XlrWbRow\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbRow)\" Nullab" +
                "le=\"false\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbRow\" />\r\n      <" +
                "/Function>\r\n      <Function Name=\"XlrWbItem_DefaultCopy\" IsBound=\"true\">\r\n        <Paramete" +
                "r Name=\"XlrWbItem\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItem\" Nullable=\"false\" />\r\n      " +
                "  <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItemCopyValues\" />" +
                "\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItem\" />\r\n      </Functio" +
                "n>\r\n      <Function Name=\"XlrWbItem_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"" +
                "XlrWbItem\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbItem)\" Nullable=\"false\" />\r" +
                "\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItemCopyValu" +
                "es\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItem\" />\r\n      </Fun" +
                "ction>\r\n      <Function Name=\"XlrWbItem_Default\" IsBound=\"true\">\r\n        <Parameter Name=\"X" +
                "lrWbItem\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbItem)\" Nullable=\"false\" />\r\n  " +
                "      <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbItem\" />\r\n      </Function>\r\n   " +
                "   <Function Name=\"XlrWbContent_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter Name=\"XlrW" +
                "bContent\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbContent\" Nullable=\"false\" />\r\n        <P" +
                "arameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbContentCopyValues\" />" +
                "\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbContent\" />\r\n      </Funct" +
                "ion>\r\n      <Function Name=\"XlrWbContent_DefaultCopy\" IsBound=\"true\">\r\n        <Parameter N" +
                "ame=\"XlrWbContent\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbContent)\" Nullable=\"" +
                "false\" />\r\n        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbConte" +
                "ntCopyValues\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbContent\" />\r\n  " +
                "    </Function>\r\n      <Function Name=\"XlrWbContent_Default\" IsBound=\"true\">\r\n        <Parameter" +
                " Name=\"XlrWbContent\" Type=\"Collection(WeltadorApp.BrClientWritebackHandler.XlrWbContent)\" Nullable=\"fa" +
                "lse\" />\r\n        <ReturnType Type=\"WeltadorApp.BrClientWritebackHandler.XlrWbContent\" />\r\n      </Functi" +
                "on>\r\n      <EntityContainer Name=\"DefaultContainer\">\r\n        <EntitySet Name=\"Reference_Xl" +
                "rWbFact\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\">\r\n          <NavigationPropert" +
                "yBinding Path=\"Sets\" Target=\"Reference_XlrWbSet\" />\r\n        </EntitySet>\r\n        <EntitySet " +
                "Name=\"Reference_XlrWbSet\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbSet\">\r\n          <" +
                "NavigationPropertyBinding Path=\"Rows\" Target=\"Reference_XlrWbRow\" />\r\n          <Navigation" +
                "PropertyBinding Path=\"Items\" Target=\"Reference_XlrWbItem\" />\r\n        </EntitySet>\r\n        <E" +
                "ntitySet Name=\"Reference_XlrWbRow\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbRow\" />\r" +
                "\n        <EntitySet Name=\"Reference_XlrWbItem\" EntityType=\"WeltadorApp.BrClientWritebackHandler.Xl" +
                "rWbItem\" />\r\n        <EntitySet Name=\"Reference_XlrWbContent\" EntityType=\"WeltadorApp.BrClientWri" +
                "tebackHandler.XlrWbContent\" />\r\n        <EntitySet Name=\"XlrWbCollectionSet\" EntityType=\"Weltador" +
                "App.BrClientWritebackHandler.XlrWbCollection\">\r\n          <NavigationPropertyBinding Path=" +
                "\"Facts\" Target=\"Reference_XlrWbFact\" />\r\n          <NavigationPropertyBinding Path=\"Contents" +
                "\" Target=\"Reference_XlrWbContent\" />\r\n        </EntitySet>\r\n        <EntitySet Name=\"XlrWbFact" +
                "Set\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbFact\">\r\n          <NavigationPropertyBin" +
                "ding Path=\"Sets\" Target=\"Reference_XlrWbSet\" />\r\n        </EntitySet>\r\n        <EntitySet Name" +
                "=\"XlrWbSetSet\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbSet\">\r\n          <NavigationPr" +
                "opertyBinding Path=\"Rows\" Target=\"Reference_XlrWbRow\" />\r\n          <NavigationPropertyBindi" +
                "ng Path=\"Items\" Target=\"Reference_XlrWbItem\" />\r\n        </EntitySet>\r\n        <EntitySet Nam" +
                "e=\"XlrWbRowSet\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbRow\" />\r\n        <EntitySet " +
                "Name=\"XlrWbItemSet\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbItem\" />\r\n        <EntitySe" +
                "t Name=\"XlrWbContentSet\" EntityType=\"WeltadorApp.BrClientWritebackHandler.XlrWbContent\" />\r\n      " +
                "  <FunctionImport Name=\"GetNewCollectionId\" Function=\"WeltadorApp.BrClientWritebackHandler.GetNewCol" +
                "lectionId\" IncludeInServiceDocument=\"true\" />\r\n      </EntityContainer>\r\n    </Schema>\r\n  </e" +
                "dmx:DataServices>\r\n</edmx:Edmx>";

            /// <summary>
            /// This static initializer parses the schema once, no later than the first GetInstance
            /// call, which the constructor triggers through UseJson. If parsing throws, the
            /// exception surfaces wrapped in a TypeInitializationException, and every later access
            /// to this class fails the same way.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();

            /// <summary>
            /// Every container gets this same model instance through its LoadServiceModel delegate,
            /// so the parse cost is paid once per application domain.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static global::Microsoft.OData.Edm.IEdmModel GetInstance()
            {
                return ParsedModel;
            }

            /// <summary>
            /// The string is read from memory through a StringReader, so loading the model involves
            /// no file or network access.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::System.Xml.XmlReader CreateXmlReader(string edmxToParse)
            {
                return global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(edmxToParse));
            }

            /// <summary>
            /// The embedded schema is parsed here. On success the model is returned; on failure one
            /// exception carries every parser message.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel LoadModelFromString()
            {
                // The using block disposes the reader whether parsing succeeds or the method
                // throws.
                using (global::System.Xml.XmlReader reader = CreateXmlReader(Edmx))
                {
                    global::System.Collections.Generic.IEnumerable<global::Microsoft.OData.Edm.Validation.EdmError> errors;
                    global::Microsoft.OData.Edm.IEdmModel model;
                    // False means unexpected elements and attributes are not ignored, so anything
                    // the parser does not recognize becomes an error instead of being skipped.
                    if (!global::Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out model, out errors))
                    {
                        // This runs only when TryParse reports failure; errors holds the collected
                        // problems.
                        global::System.Text.StringBuilder errorMessages = new global::System.Text.StringBuilder();
                        foreach (global::Microsoft.OData.Edm.Validation.EdmError error in errors)
                        {
                            // Messages are joined with a separator after each one. For example,
                            // errors "A" and "B" produce "A; B; ", including a trailing separator.
                            errorMessages.Append(error.ErrorMessage);
                            errorMessages.Append("; ");
                        }
                        // This exception stops the static initializer, so callers see it wrapped
                        // as described at ParsedModel.
                        throw new global::System.InvalidOperationException(errorMessages.ToString());
                    }
                    // The parsed model becomes the single shared instance held in ParsedModel.
                    return model;
                }
            }
        }
    }
}
#pragma warning restore 1591
