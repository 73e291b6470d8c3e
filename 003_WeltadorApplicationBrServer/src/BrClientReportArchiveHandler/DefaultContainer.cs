/*
 * Client context for an OData V4 service whose entity sets hold XlrBaClientArchive entries and
 * their XlrBaClientArchiveDist rows, users, user groups, and ReportAccess records with their
 * members. The constructor installs two name resolvers so that type names are translated in both
 * directions between the local namespace and the schema namespace. It then attaches the embedded
 * schema and switches the payload format to JSON. Each entity set is reached through a query
 * property that is created on first read and cached for the life of the context instance. New
 * entities are queued through the matching add method and sent when the context saves changes. The
 * schema text is parsed once by a nested static holder, and that single model is shared by every
 * context instance.
 */
namespace Weltador.Application.Br.Server.BrClientReportArchiveHandler
{
    
    /// <summary>
    /// There are no comments for WeltadorApp.BrClientReportArchiveHandler.DefaultContainer in the schema.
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
            // The resolvers are installed before the model loader so that both directions of the
            // name mapping are in place before any query or save is issued; without them the
            // client would send CLR names under the Weltador.Application namespace, which the
            // server schema does not define.
            this.ResolveName = new global::System.Func<global::System.Type, string>(this.ResolveNameFromType);
            // ResolveType is consulted when responses are read: the server type name carried in a
            // payload is passed to ResolveTypeFromName, which chooses the local class to
            // materialize.
            this.ResolveType = new global::System.Func<string, global::System.Type>(this.ResolveTypeFromName);
            // LoadServiceModel holds a delegate rather than a model, so the context calls
            // GetInstance whenever it needs the schema. Every call returns the same parsed object,
            // so each new context avoids parsing the text again. The parse happens no later than
            // the first call, and a schema error surfaces at that point.
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            // This line must come after the previous one. UseJson without an argument obtains the
            // model through the LoadServiceModel delegate set just above, so swapping the two
            // lines would leave the JSON format without a model to read and write against.
            this.Format.UseJson();
        }
        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected global::System.Type ResolveTypeFromName(string typeName)
        {
            // DefaultResolveType takes the schema namespace first and the local namespace second.
            // When typeName starts with the schema namespace, it swaps that prefix for the local
            // one and looks up the resulting class. A name in the schema namespace ending in
            // .XlrBaClientArchive therefore maps to the local XlrBaClientArchive class. A name in
            // any other namespace, or one with no matching local class, yields null.
            global::System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientReportArchiveHandler", "Weltador.Application.Br.Server.BrClientReportArchiveHandler");
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            // Reached only when the lookup found no local class; the null is handed back to the
            // library as it is.
            return null;
        }
        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(global::System.Type clientType)
        {
            // The comparison is ordinal and exact, so only types declared directly in the local
            // namespace are renamed. A type in a nested namespace such as one ending in .Sub fails
            // the match and falls through to the line below.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientReportArchiveHandler", global::System.StringComparison.Ordinal))
            {
                // A local type named User becomes the server name
                // WeltadorApp.BrClientReportArchiveHandler.User, which is the form the embedded
                // schema declares.
                return ("WeltadorApp.BrClientReportArchiveHandler." + clientType.Name);
            }
            // Types from any other namespace, such as system types, go out under their full local
            // name without translation.
            return clientType.FullName;
        }
        /// <summary>
        /// There are no comments for Reference_ReportAccess in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<ReportAccess> Reference_ReportAccess
        {
            // The query is built on the first read and kept in the backing field, so every later
            // read on this context returns that same DataServiceQuery object rather than a fresh
            // one.
            get
            {
                if ((this._Reference_ReportAccess == null))
                {
                    // CreateQuery binds the query to the entity set named by the string, which
                    // must match an EntitySet name in the embedded schema. This set holds
                    // ReportAccess entities, and its ReportAccessMembers navigation is bound to
                    // Reference_ReportAccessMember.
                    this._Reference_ReportAccess = base.CreateQuery<ReportAccess>("Reference_ReportAccess");
                }
                return this._Reference_ReportAccess;
            }
        }
        /// <summary>
        /// Backing cache for the property above: it is null until the first read, and nothing in
        /// this class resets it afterwards.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<ReportAccess> _Reference_ReportAccess;
        /// <summary>
        /// There are no comments for Reference_ReportAccessMember in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<ReportAccessMember> Reference_ReportAccessMember
        {
            // Same build-once pattern. The entity set named below is the target that both
            // ReportAccess sets name for their ReportAccessMembers navigation.
            get
            {
                if ((this._Reference_ReportAccessMember == null))
                {
                    // Because of that binding, members reached by navigating from either
                    // ReportAccess set are addressed in this set and not in ReportAccessMemberSet.
                    this._Reference_ReportAccessMember = base.CreateQuery<ReportAccessMember>("Reference_ReportAccessMember");
                }
                return this._Reference_ReportAccessMember;
            }
        }
        /// <summary>
        /// Cache for Reference_ReportAccessMember; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<ReportAccessMember> _Reference_ReportAccessMember;
        /// <summary>
        /// There are no comments for Reference_XlrBaClientArchiveDist in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchiveDist> Reference_XlrBaClientArchiveDist
        {
            // Same build-once pattern, for the set that is the navigation target of Distribution
            // on XlrBrClientArchiveSet.
            get
            {
                if ((this._Reference_XlrBaClientArchiveDist == null))
                {
                    // Rows in this set are keyed by the pair InstanceId and Username. One archive
                    // entry can therefore have one row per user name, linked to its parent through
                    // InstanceId.
                    this._Reference_XlrBaClientArchiveDist = base.CreateQuery<XlrBaClientArchiveDist>("Reference_XlrBaClientArchiveDist");
                }
                return this._Reference_XlrBaClientArchiveDist;
            }
        }
        /// <summary>
        /// Cache for Reference_XlrBaClientArchiveDist; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchiveDist> _Reference_XlrBaClientArchiveDist;
        /// <summary>
        /// There are no comments for XlrBrClientArchiveSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchive> XlrBrClientArchiveSet
        {
            // Same build-once pattern. The set name spells Br while the entity type spells Ba, and
            // both spellings come from the schema as they stand.
            get
            {
                if ((this._XlrBrClientArchiveSet == null))
                {
                    // The string is the set name used in the request path, and the type argument
                    // is the entity type used for mapping. Aligning either spelling with the other
                    // would break the path or the mapping.
                    this._XlrBrClientArchiveSet = base.CreateQuery<XlrBaClientArchive>("XlrBrClientArchiveSet");
                }
                return this._XlrBrClientArchiveSet;
            }
        }
        /// <summary>
        /// Cache for XlrBrClientArchiveSet; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchive> _XlrBrClientArchiveSet;
        /// <summary>
        /// There are no comments for XlrBrClientArchiveDistSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchiveDist> XlrBrClientArchiveDistSet
        {
            // Same build-once pattern, for the second set that holds XlrBaClientArchiveDist.
            get
            {
                if ((this._XlrBrClientArchiveDistSet == null))
                {
                    // This set holds the same entity type as Reference_XlrBaClientArchiveDist, but
                    // no navigation binding in the schema points at it. Which of the two sets a
                    // query reaches depends only on the name passed here.
                    this._XlrBrClientArchiveDistSet = base.CreateQuery<XlrBaClientArchiveDist>("XlrBrClientArchiveDistSet");
                }
                return this._XlrBrClientArchiveDistSet;
            }
        }
        /// <summary>
        /// Cache for XlrBrClientArchiveDistSet; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchiveDist> _XlrBrClientArchiveDistSet;
        /// <summary>
        /// There are no comments for UserSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<User> UserSet
        {
            // Same build-once pattern, for users keyed by Identity, a string of at most 30
            // characters in the schema.
            get
            {
                if ((this._UserSet == null))
                {
                    // A single user is addressed in this set by that Identity string.
                    this._UserSet = base.CreateQuery<User>("UserSet");
                }
                return this._UserSet;
            }
        }
        /// <summary>
        /// Cache for UserSet; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<User> _UserSet;
        /// <summary>
        /// There are no comments for UserGroupSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<UserGroup> UserGroupSet
        {
            // Same build-once pattern, for user groups keyed by the string UserGroupId.
            get
            {
                if ((this._UserGroupSet == null))
                {
                    // This set has no navigation binding, so groups are reached only by querying
                    // it directly.
                    this._UserGroupSet = base.CreateQuery<UserGroup>("UserGroupSet");
                }
                return this._UserGroupSet;
            }
        }
        /// <summary>
        /// Cache for UserGroupSet; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<UserGroup> _UserGroupSet;
        /// <summary>
        /// There are no comments for ReportAccessMemberSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<ReportAccessMember> ReportAccessMemberSet
        {
            // Same build-once pattern. This set holds the same type as
            // Reference_ReportAccessMember, but neither ReportAccess set binds its navigation
            // here.
            get
            {
                if ((this._ReportAccessMemberSet == null))
                {
                    // Queries through this set reach members directly, independent of any parent
                    // ReportAccess.
                    this._ReportAccessMemberSet = base.CreateQuery<ReportAccessMember>("ReportAccessMemberSet");
                }
                return this._ReportAccessMemberSet;
            }
        }
        /// <summary>
        /// Cache for ReportAccessMemberSet; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<ReportAccessMember> _ReportAccessMemberSet;
        /// <summary>
        /// There are no comments for ReportAccessSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<ReportAccess> ReportAccessSet
        {
            // Same build-once pattern, for the second set of ReportAccess entities.
            get
            {
                if ((this._ReportAccessSet == null))
                {
                    // Like Reference_ReportAccess, this set binds ReportAccessMembers to
                    // Reference_ReportAccessMember. Navigating from either ReportAccess set
                    // therefore ends in the same member set.
                    this._ReportAccessSet = base.CreateQuery<ReportAccess>("ReportAccessSet");
                }
                return this._ReportAccessSet;
            }
        }
        /// <summary>
        /// Cache for ReportAccessSet; it is null until first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<ReportAccess> _ReportAccessSet;
        /// <summary>
        /// There are no comments for ReportAccess in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_ReportAccess(ReportAccess reportAccess)
        {
            // AddObject only starts tracking the entity as Added under this set name. Nothing
            // reaches the server until the context saves changes, and the insert is then posted to
            // this set. Passing an instance the context already tracks makes AddObject throw.
            base.AddObject("Reference_ReportAccess", reportAccess);
        }
        /// <summary>
        /// There are no comments for ReportAccessMember in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_ReportAccessMember(ReportAccessMember reportAccessMember)
        {
            // Queues a member for insertion into the navigation-target set shared by both
            // ReportAccess sets.
            base.AddObject("Reference_ReportAccessMember", reportAccessMember);
        }
        /// <summary>
        /// There are no comments for XlrBaClientArchiveDist in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrBaClientArchiveDist(XlrBaClientArchiveDist xlrBaClientArchiveDist)
        {
            // This method and AddToXlrBrClientArchiveDistSet take the same type but target
            // different sets. The set name alone decides where the insert is posted.
            base.AddObject("Reference_XlrBaClientArchiveDist", xlrBaClientArchiveDist);
        }
        /// <summary>
        /// There are no comments for XlrBrClientArchiveSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBrClientArchiveSet(XlrBaClientArchive xlrBaClientArchive)
        {
            // Takes an XlrBaClientArchive even though the set name spells Br; only the set name
            // string appears in the request.
            base.AddObject("XlrBrClientArchiveSet", xlrBaClientArchive);
        }
        /// <summary>
        /// There are no comments for XlrBrClientArchiveDistSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBrClientArchiveDistSet(XlrBaClientArchiveDist xlrBaClientArchiveDist)
        {
            // This is the counterpart of AddToReference_XlrBaClientArchiveDist, posting to the set
            // that no navigation binding targets.
            base.AddObject("XlrBrClientArchiveDistSet", xlrBaClientArchiveDist);
        }
        /// <summary>
        /// There are no comments for UserSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToUserSet(User user)
        {
            // The schema key of User is Identity, a string of at most 30 characters, which
            // addresses the new entity once it has been saved.
            base.AddObject("UserSet", user);
        }
        /// <summary>
        /// There are no comments for UserGroupSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToUserGroupSet(UserGroup userGroup)
        {
            // Queues the group under UserGroupSet, the only set for this type.
            base.AddObject("UserGroupSet", userGroup);
        }
        /// <summary>
        /// There are no comments for ReportAccessMemberSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReportAccessMemberSet(ReportAccessMember reportAccessMember)
        {
            // Queues the member under the set that holds the same type as
            // Reference_ReportAccessMember but that no navigation binding targets.
            base.AddObject("ReportAccessMemberSet", reportAccessMember);
        }
        /// <summary>
        /// There are no comments for ReportAccessSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReportAccessSet(ReportAccess reportAccess)
        {
            // This is the second add path for ReportAccess, alongside AddToReference_ReportAccess;
            // each posts to its own set.
            base.AddObject("ReportAccessSet", reportAccess);
        }
        /// <summary>
        /// Abstract and holding only static members, this class is never instantiated. It owns the
        /// schema text and the single model parsed from it, which GetInstance hands to every
        /// context.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel
        {
            /// <summary>
            /// The schema text defines, in one namespace, two enum types, six entity types, seven
            /// complex types, one bound action, ten bound functions and a container of nine entity
            /// sets. XlrBaClientArchiveDist has the two-part key InstanceId plus Username, while
            /// every other entity type has one key property. Distribution links entries to
            /// distribution rows through InstanceId, and ReportAccessMembers links Objkey to
            /// ParentObjkey. Two function names occur twice, once bound to a single entity and once
            /// to a collection. The set names must match the strings used by the query properties
            /// above.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = "<edmx:Edmx Version=\"4.0\" xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\">\r\n" +
                "  <edmx:DataServices>\r\n" +
                "    <Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"WeltadorApp.BrClientReportArchiveHandler\">\r\n" +
                "      <EnumType Name=\"ElredorUserType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"SystemUser\" Value=\"0\" />\r\n" +
                "        <Member Name=\"ServiceUser\" Value=\"1\" />\r\n" +
                "        <Member Name=\"EndUser\" Value=\"2\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EnumType Name=\"ElredorUserTypeUsersSubset\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">\r\n" +
                "        <Member Name=\"ServiceUser\" Value=\"0\" />\r\n" +
                "        <Member Name=\"EndUser\" Value=\"1\" />\r\n" +
                "      </EnumType>\r\n" +
                "      <EntityType Name=\"XlrBaClientArchive\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"InstanceId\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"InstanceId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n" +
                "        <Property Name=\"FileName\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"Description\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"CreatedDate\" Type=\"Edm.DateTimeOffset\" />\r\n" +
                "        <Property Name=\"Owner\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n" +
                "        <Property Name=\"ExpireDate\" Type=\"Edm.Date\" />\r\n" +
                "        <Property Name=\"TemplateId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "        <Property Name=\"OfflineExportFileName\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"OfflineExportPath\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"OfflineExportMachineId\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"ReportFile\" Type=\"Edm.Stream\" />\r\n" +
                "        <Property Name=\"ExcelVersion\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "        <Property Name=\"ClientFileObjKey\" Type=\"Edm.String\" />\r\n" +
                "        <NavigationProperty Name=\"Distribution\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist)\">\r\n" +
                "          <ReferentialConstraint Property=\"InstanceId\" ReferencedProperty=\"InstanceId\" />\r\n" +
                "        </NavigationProperty>\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"XlrBaClientArchiveDist\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"InstanceId\" />\r\n" +
                "          <PropertyRef Name=\"Username\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"InstanceId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n" +
                "        <Property Name=\"Username\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n" +
                "        <Property Name=\"ExpireDate\" Type=\"Edm.Date\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"UserGroup\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"UserGroupId\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"UserGroupId\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "        <Property Name=\"Name\" Type=\"Edm.String\" MaxLength=\"200\" />\r\n" +
                "        <Property Name=\"CreatedDate\" Type=\"Edm.Date\" />\r\n" +
                "        <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxLength=\"100\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"User\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"Identity\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "        <Property Name=\"Identity\" Type=\"Edm.String\" MaxLength=\"30\" />\r\n" +
                "        <Property Name=\"Description\" Type=\"Edm.String\" MaxLength=\"2000\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"ReportAccess\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"Objkey\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n" +
                "        <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <NavigationProperty Name=\"ReportAccessMembers\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.ReportAccessMember)\">\r\n" +
                "          <ReferentialConstraint Property=\"Objkey\" ReferencedProperty=\"ParentObjkey\" />\r\n" +
                "        </NavigationProperty>\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"ReportAccessMember\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"Objkey\" />\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />\r\n" +
                "        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />\r\n" +
                "        <Property Name=\"Objkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"ParentObjkey\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"Objmodified\" Type=\"Edm.Date\" />\r\n" +
                "        <Property Name=\"ObjCreatedBy\" Type=\"Edm.String\" MaxLength=\"50\" />\r\n" +
                "        <Property Name=\"Member\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Action\" Type=\"Edm.String\" />\r\n" +
                "      </EntityType>\r\n" +
                "      <ComplexType Name=\"XlrBaClientArchiveCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"XlrBaClientArchiveDistCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"UserGroupCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportArchiveHandler.UserGroup\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"UserCopyValues\">\r\n" +
                "        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportArchiveHandler.User\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"StreamInfoRec\">\r\n" +
                "        <Property Name=\"FileName\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"MimeType\" Type=\"Edm.String\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"EntityDec\">\r\n" +
                "        <Property Name=\"ETag\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Info\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Attr\" Type=\"Edm.String\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ConfigEntityDec\">\r\n" +
                "        <Property Name=\"ETag\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Info\" Type=\"Edm.String\" />\r\n" +
                "        <Property Name=\"Attr\" Type=\"Edm.String\" />\r\n" +
                "      </ComplexType>\r\n" +
                "      <Action Name=\"ReportAccess_PerformPermissionModification\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"ReportAccess\" Type=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccess\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"ReportInstanceId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />\r\n" +
                "      </Action>\r\n" +
                "      <Function Name=\"XlrBaClientArchive_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrBaClientArchive\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrBaClientArchive_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrBaClientArchive\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive)\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrBaClientArchive_Default\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrBaClientArchive\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive)\" Nullable=\"false\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrBaClientArchiveDist_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrBaClientArchiveDist\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDistCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrBaClientArchiveDist_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrBaClientArchiveDist\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist)\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDistCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"XlrBaClientArchiveDist_Default\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"XlrBaClientArchiveDist\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist)\" Nullable=\"false\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"UserGroup_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"UserGroup\" Type=\"WeltadorApp.BrClientReportArchiveHandler.UserGroup\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportArchiveHandler.UserGroupCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.UserGroup\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"User_DefaultCopy\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"User\" Type=\"WeltadorApp.BrClientReportArchiveHandler.User\" Nullable=\"false\" />\r\n" +
                "        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportArchiveHandler.UserCopyValues\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.User\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"ReportAccess_Default\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"ReportAccess\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.ReportAccess)\" Nullable=\"false\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccess\" />\r\n" +
                "      </Function>\r\n" +
                "      <Function Name=\"ReportAccessMember_Default\" IsBound=\"true\">\r\n" +
                "        <Parameter Name=\"ReportAccessMember\" Type=\"Collection(WeltadorApp.BrClientReportArchiveHandler.ReportAccessMember)\" Nullable=\"false\" />\r\n" +
                "        <ReturnType Type=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccessMember\" />\r\n" +
                "      </Function>\r\n" +
                "      <EntityContainer Name=\"DefaultContainer\">\r\n" +
                "        <EntitySet Name=\"Reference_ReportAccess\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccess\">\r\n" +
                "          <NavigationPropertyBinding Path=\"ReportAccessMembers\" Target=\"Reference_ReportAccessMember\" />\r\n" +
                "        </EntitySet>\r\n" +
                "        <EntitySet Name=\"Reference_ReportAccessMember\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccessMember\" />\r\n" +
                "        <EntitySet Name=\"Reference_XlrBaClientArchiveDist\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" />\r\n" +
                "        <EntitySet Name=\"XlrBrClientArchiveSet\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchive\">\r\n" +
                "          <NavigationPropertyBinding Path=\"Distribution\" Target=\"Reference_XlrBaClientArchiveDist\" />\r\n" +
                "        </EntitySet>\r\n" +
                "        <EntitySet Name=\"XlrBrClientArchiveDistSet\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.XlrBaClientArchiveDist\" />\r\n" +
                "        <EntitySet Name=\"UserSet\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.User\" />\r\n" +
                "        <EntitySet Name=\"UserGroupSet\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.UserGroup\" />\r\n" +
                "        <EntitySet Name=\"ReportAccessMemberSet\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccessMember\" />\r\n" +
                "        <EntitySet Name=\"ReportAccessSet\" EntityType=\"WeltadorApp.BrClientReportArchiveHandler.ReportAccess\">\r\n" +
                "          <NavigationPropertyBinding Path=\"ReportAccessMembers\" Target=\"Reference_ReportAccessMember\" />\r\n" +
                "        </EntitySet>\r\n" +
                "      </EntityContainer>\r\n" +
                "    </Schema>\r\n" +
                "  </edmx:DataServices>\r\n" +
                "</edmx:Edmx>"
            ;
            
            /// <summary>
            /// Initialized once, when the nested class is first used, so every context receives
            /// this one instance. If parsing throws, callers see the exception wrapped in
            /// TypeInitializationException. Every later access throws again, because a failed
            /// static initializer is not retried.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();
            /// <summary>
            /// Fits the parameterless delegate shape that LoadServiceModel expects.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static global::Microsoft.OData.Edm.IEdmModel GetInstance()
            {
                // Does no work beyond returning the cached model, so repeated calls from many
                // contexts cost nothing.
                return ParsedModel;
            }
            /// <summary>
            /// Turns the schema text into a model, or throws with every parse error joined into one
            /// message.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel LoadModelFromString()
            {
                // The reader is created before the try block, so the finally clause only disposes
                // a reader that exists.
                global::System.Xml.XmlReader reader = CreateXmlReader(Edmx);
                try
                {
                    System.Collections.Generic.IEnumerable<Microsoft.OData.Edm.Validation.EdmError> errors;
                    global::Microsoft.OData.Edm.IEdmModel edmModel;
                    // The false argument keeps parsing strict: unexpected elements or attributes
                    // in the text are reported as errors instead of being skipped. When parsing
                    // fails, only the error list is used.
                    if ((global::Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out edmModel, out errors) == false))
                    {
                        // Collects every error so the thrown message lists all problems at once
                        // rather than just the first.
                        System.Text.StringBuilder errorMessagesBuilder = new System.Text.StringBuilder();
                        foreach (global::Microsoft.OData.Edm.Validation.EdmError error in errors)
                        {
                            // Each message is followed by a separator. Errors A and B therefore
                            // produce "A; B; ", including the trailing separator.
                            errorMessagesBuilder.Append(error.ErrorMessage);
                            errorMessagesBuilder.Append("; ");
                        }
                        // The exception carries only the joined messages and propagates out
                        // through the static initializer of ParsedModel.
                        throw new System.InvalidOperationException(errorMessagesBuilder.ToString());
                    }
                    // Reached only on a successful parse. The finally clause still runs, so the
                    // reader is disposed before the caller receives the model.
                    return edmModel;
                }
                finally
                {
                    ((global::System.IDisposable)(reader)).Dispose();
                }
            }
            /// <summary>
            /// Wraps the schema string for reading; the returned reader is owned and disposed by
            /// LoadModelFromString.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::System.Xml.XmlReader CreateXmlReader(string edmxToParse)
            {
                // Uses default XmlReader settings over an in-memory StringReader, so no file or
                // network access is involved.
                return global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(edmxToParse));
            }
        }
    }
}
