namespace Weltador.Application.Br.Server.BrClientUpgradeHandler {
    /// <summary>
    /// There are no comments for Domain on the schema.
    /// </summary>
    public class DefaultContainer : Microsoft.OData.Client.DataServiceContext {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrUpgReport> _Reference_XlrUpgReport;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrUpgradedReport> _Reference_XlrUpgradedReport;
        
        /// <summary>
        /// These sets hold the same entity types as the Reference_ sets. Requests address a set by
        /// name, so choosing one over the other changes the server path. XlrUpgReport is keyed by
        /// SourceTableName and SourceObjid together, and XlrUpgradedReport by Objkey alone.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrUpgReport> _XlrUpgReportSet;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrUpgradedReport> _XlrUpgradedReportSet;
        
        /// <summary>
        /// Initialize a new DefaultContainer object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public DefaultContainer(System.Uri serviceRoot) : 
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4) {
            // Both resolvers are needed. ResolveName maps client types to server type names when
            // writing, and ResolveType maps names read from responses back to client types.
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            // UseJson below reads the model through this delegate, so this must be assigned first.
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            this.Format.UseJson();
        }
        
        /// <summary>
        /// Gets the value of the ResolveType delegate for resolving types from their name.
        /// </summary>
        /// <param name="typeName">The type name used in the URI</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected System.Type ResolveTypeFromName(string typeName) {
            // Maps the server namespace onto the client namespace. For example,
            // WeltadorApp.BrClientUpgradeHandler.XlrUpgReport resolves to the XlrUpgReport class
            // in this namespace. A name that matches no type here gives null.
            System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientUpgradeHandler", "Weltador.Application.Br.Server.BrClientUpgradeHandler");
            if ((resolvedType != null)) {
                return resolvedType;
            }
            return null;
        }
        
        /// <summary>
        /// Gets the value of the ResolveName delegate for resolving name from their type.
        /// </summary>
        /// <param name="clientType">The client type to resolve</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(System.Type clientType) {
            // Uses ordinal comparison, so only an exact, case-sensitive namespace match gets the
            // server prefix. For example, XlrUpgReport becomes
            // WeltadorApp.BrClientUpgradeHandler.XlrUpgReport. Any other type keeps its CLR full
            // name.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientUpgradeHandler", System.StringComparison.Ordinal)) {
                return ("WeltadorApp.BrClientUpgradeHandler." + clientType.Name);
            }
            return clientType.FullName;
        }

        #region Containers
        
        /// <summary>
        /// There are no comments for Reference_XlrUpgReport in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrUpgReport> Reference_XlrUpgReport {
            get {
                // Created on first access and then reused for the life of this context, so every
                // read returns the same query object.
                if ((this._Reference_XlrUpgReport == null)) {
                    this._Reference_XlrUpgReport = base.CreateQuery<XlrUpgReport>("Reference_XlrUpgReport");
                }
                return this._Reference_XlrUpgReport;
            }
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrUpgradedReport in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrUpgradedReport> Reference_XlrUpgradedReport {
            get {
                if ((this._Reference_XlrUpgradedReport == null)) {
                    this._Reference_XlrUpgradedReport = base.CreateQuery<XlrUpgradedReport>("Reference_XlrUpgradedReport");
                }
                return this._Reference_XlrUpgradedReport;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrUpgReportSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrUpgReport> XlrUpgReportSet {
            get {
                if ((this._XlrUpgReportSet == null)) {
                    this._XlrUpgReportSet = base.CreateQuery<XlrUpgReport>("XlrUpgReportSet");
                }
                return this._XlrUpgReportSet;
            }
        }
        
        /// <summary>
        /// There are no comments for XlrUpgradedReportSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrUpgradedReport> XlrUpgradedReportSet {
            get {
                if ((this._XlrUpgradedReportSet == null)) {
                    this._XlrUpgradedReportSet = base.CreateQuery<XlrUpgradedReport>("XlrUpgradedReportSet");
                }
                return this._XlrUpgradedReportSet;
            }
        }
        #endregion

        #region AddTo Methods
        /// <summary>
        /// There are no comments for Reference_XlrUpgReport in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrUpgReport(XlrUpgReport xlrUpgReport) {
            // Only starts tracking the entity as added to this set. Nothing reaches the server
            // until changes are saved on the context.
            base.AddObject("Reference_XlrUpgReport", xlrUpgReport);
        }
        
        /// <summary>
        /// There are no comments for Reference_XlrUpgradedReport in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrUpgradedReport(XlrUpgradedReport xlrUpgradedReport) {
            base.AddObject("Reference_XlrUpgradedReport", xlrUpgradedReport);
        }
        
        /// <summary>
        /// There are no comments for XlrUpgReportSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrUpgReportSet(XlrUpgReport xlrUpgReport) {
            base.AddObject("XlrUpgReportSet", xlrUpgReport);
        }
        
        /// <summary>
        /// There are no comments for XlrUpgradedReportSet in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrUpgradedReportSet(XlrUpgradedReport xlrUpgradedReport) {
            base.AddObject("XlrUpgradedReportSet", xlrUpgradedReport);
        }
        #endregion
        /// <summary>
        /// Represents the model used for interacting with the DefaultContainer service; if parsing fails, this
        /// breaks at runtime.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel {
            /// <summary>
            /// A string representation of the source code for the model.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = @"<edmx:Edmx Version=""4.0"" xmlns:edmx=""http://docs.oasis-open.org/odata/ns/edmx"">
  <edmx:DataServices>
    <Schema xmlns=""http://docs.oasis-open.org/odata/ns/edm"" Namespace=""WeltadorApp.BrClientUpgradeHandler"">
      <EntityType Name=""XlrUpgReport"">
        <Key>
          <PropertyRef Name=""SourceTableName"" />
          <PropertyRef Name=""SourceObjid"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""SourceTableName"" Type=""Edm.String"" />
        <Property Name=""SourceObjid"" Type=""Edm.String"" />
        <Property Name=""FileObject"" Type=""Edm.Stream"" />
        <Property Name=""FileVersion"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""SourceRowVersion"" Type=""Edm.String"" />
        <Property Name=""FileName"" Type=""Edm.String"" />
      </EntityType>
      <EntityType Name=""XlrUpgradedReport"">
        <Key>
          <PropertyRef Name=""Objkey"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objkey"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""ParentObjkey"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""Objmodified"" Type=""Edm.Date"" />
        <Property Name=""ObjCreatedBy"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""SourceType"" Type=""Edm.String"" />
        <Property Name=""UpgRowid"" Type=""Edm.String"" />
        <Property Name=""UpgObjversion"" Type=""Edm.String"" />
        <Property Name=""Result"" Type=""Edm.String"" />
        <Property Name=""FileDataObjKey"" Type=""Edm.String"" />
      </EntityType>
      <ComplexType Name=""StreamInfoRec"">
        <Property Name=""FileName"" Type=""Edm.String"" />
        <Property Name=""MimeType"" Type=""Edm.String"" />
      </ComplexType>
      <ComplexType Name=""EntityDec"">
        <Property Name=""ETag"" Type=""Edm.String"" />
        <Property Name=""Info"" Type=""Edm.String"" />
        <Property Name=""Attr"" Type=""Edm.String"" />
      </ComplexType>
      <ComplexType Name=""ConfigEntityDec"">
        <Property Name=""ETag"" Type=""Edm.String"" />
        <Property Name=""Info"" Type=""Edm.String"" />
        <Property Name=""Attr"" Type=""Edm.String"" />
      </ComplexType>
      <Function Name=""XlrUpgradedReport_Default"" IsBound=""true"">
        <Parameter Name=""XlrUpgradedReport"" Type=""Collection(WeltadorApp.BrClientUpgradeHandler.XlrUpgradedReport)"" Nullable=""false"" />
        <ReturnType Type=""WeltadorApp.BrClientUpgradeHandler.XlrUpgradedReport"" />
      </Function>
      <EntityContainer Name=""DefaultContainer"">
        <EntitySet Name=""Reference_XlrUpgReport"" EntityType=""WeltadorApp.BrClientUpgradeHandler.XlrUpgReport"" />
        <EntitySet Name=""Reference_XlrUpgradedReport"" EntityType=""WeltadorApp.BrClientUpgradeHandler.XlrUpgradedReport"" />
        <EntitySet Name=""XlrUpgReportSet"" EntityType=""WeltadorApp.BrClientUpgradeHandler.XlrUpgReport"" />
        <EntitySet Name=""XlrUpgradedReportSet"" EntityType=""WeltadorApp.BrClientUpgradeHandler.XlrUpgradedReport"" />
      </EntityContainer>
    </Schema>
  </edmx:DataServices>
</edmx:Edmx>";
            
            /// <summary>
            /// Parsed EDM model
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();
            
            /// <summary>
            /// Gets an instance of the model.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static Microsoft.OData.Edm.IEdmModel GetInstance() {
                // ParsedModel is built once, when the nested class initializes. If parsing fails,
                // the first access throws a TypeInitializationException, and every later access
                // throws again.
                return ParsedModel;
            }
            
            /// <summary>
            /// Loads a model from a string.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static Microsoft.OData.Edm.IEdmModel LoadModelFromString() {
                System.Xml.XmlReader reader = CreateXmlReader(Edmx);
                // The finally block disposes the reader on both the success path and the throw.
                try {
                    Microsoft.OData.Edm.IEdmModel model;
                    System.Collections.Generic.IEnumerable<Microsoft.OData.Edm.Validation.EdmError> errors;
                    // Passing false makes unexpected attributes or elements count as errors
                    // instead of being skipped.
                    if (!Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out model, out errors)) {
                        System.Text.StringBuilder errorMessages = new System.Text.StringBuilder();
                        // Messages are joined with a trailing separator, so errors A and B give
                        // the message "A; B; ".
                        foreach (Microsoft.OData.Edm.Validation.EdmError error in errors) {
                            errorMessages.Append(error.ErrorMessage);
                            errorMessages.Append("; ");
                        }
                        throw new System.InvalidOperationException(errorMessages.ToString());
                    }
                    return model;
                }
                finally {
                    ((System.IDisposable)(reader)).Dispose();
                }
            }
            
            /// <summary>
            /// Creates an XmlReader for the string.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static System.Xml.XmlReader CreateXmlReader(string edmxToParse) {
                // Reads only the embedded constant, so loading the model needs no file or network
                // access.
                return System.Xml.XmlReader.Create(new System.IO.StringReader(edmxToParse));
            }
        }
    }
}
