/*
 * Sets up an OData V4 client context that talks JSON to the given service root and maps client
 * classes to and from service type names. The constructor wires in both name resolvers before any
 * query runs, so names convert the same way in both directions. The publish and unpublish methods
 * only build action queries: each one targets the root plus the action name and carries its
 * arguments in the request body.
 */
namespace Weltador.Application.Br.Server.BrClientOperationalReportAdministrationHandler
{
    /// <summary>
    /// Client container of the BrClientOperationalReportAdministrationHandler projection: the
    /// publish and unpublish actions of a template.
    /// </summary>
    public class DefaultContainer : Microsoft.OData.Client.DataServiceContext
    {
        public DefaultContainer(System.Uri serviceRoot) :
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            // Both resolvers are installed here, so every query and every materialized entity on
            // this context uses the same mapping.
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.UseJson();
        }

        protected System.Type ResolveTypeFromName(string typeName)
        {
            // A service name under the WeltadorApp namespace resolves to the class with the same
            // short name in this client namespace.
            return this.DefaultResolveType(typeName, "WeltadorApp.BrClientOperationalReportAdministrationHandler", "Weltador.Application.Br.Server.BrClientOperationalReportAdministrationHandler");
        }

        protected string ResolveNameFromType(System.Type clientType)
        {
            // The ordinal comparison is exact and case-sensitive, so only classes in this
            // namespace get the service prefix.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientOperationalReportAdministrationHandler", System.StringComparison.Ordinal))
            {
                return ("WeltadorApp.BrClientOperationalReportAdministrationHandler." + clientType.Name);
            }
            return clientType.FullName;
        }

        public Microsoft.OData.Client.DataServiceActionQuery PublishTemplate(string TemplateId, System.Nullable<int> BrPublishOnly)
        {
            // Trim strips slashes from both ends, so a root ending in svc/ gives
            // svc/PublishTemplate with a single separator; nothing is sent until the query is
            // executed.
            return new Microsoft.OData.Client.DataServiceActionQuery(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/PublishTemplate"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId), new Microsoft.OData.Client.BodyOperationParameter("BrPublishOnly", BrPublishOnly));
        }

        public Microsoft.OData.Client.DataServiceActionQuery UnpublishTemplate(string TemplateId)
        {
            return new Microsoft.OData.Client.DataServiceActionQuery(this, (this.BaseUri.OriginalString.Trim(new char[] {
                        '/'}) + "/UnpublishTemplate"), new Microsoft.OData.Client.BodyOperationParameter("TemplateId", TemplateId));
        }
    }
}
