namespace Weltador.Application.Br.Server.BrClientReportDesignHandler {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    
    /// <summary>
    /// There are no comments for DefaultContainer in the schema.
    /// </summary>
    public partial class DefaultContainer : Microsoft.OData.Client.DataServiceContext {
        /// <summary>
        /// Initialize a new DefaultContainer object.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public DefaultContainer(System.Uri serviceRoot) : 
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4) {
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            this.Format.UseJson();
        }
        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected System.Type ResolveTypeFromName(string typeName) {
            System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientReportDesignHandler", "Weltador.Application.Br.Server.BrClientReportDesignHandler");
            if ((resolvedType != null)) {
                return resolvedType;
            }
            return null;
        }
        
        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(System.Type clientType) {
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientReportDesignHandler", StringComparison.Ordinal)) {
                return ("WeltadorApp.BrClientReportDesignHandler." + clientType.Name);
            }
            return clientType.FullName;
        }
    }
}
