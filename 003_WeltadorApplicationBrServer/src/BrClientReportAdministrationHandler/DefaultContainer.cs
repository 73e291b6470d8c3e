/*
 * Sets up an OData V4 client context over JSON that exposes no operations of its own. Its only
 * work is the two-way name mapping between this client namespace and the service's WeltadorApp
 * namespace, which the constructor installs.
 */
namespace Weltador.Application.Br.Server.BrClientReportAdministrationHandler
{
    /// <summary>
    /// Client container of the BrClientReportAdministrationHandler projection; the service opens it
    /// but calls nothing on it yet.
    /// </summary>
    public class DefaultContainer : Microsoft.OData.Client.DataServiceContext
    {
        public DefaultContainer(System.Uri serviceRoot) :
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.UseJson();
        }

        protected System.Type ResolveTypeFromName(string typeName)
        {
            return this.DefaultResolveType(typeName, "WeltadorApp.BrClientReportAdministrationHandler", "Weltador.Application.Br.Server.BrClientReportAdministrationHandler");
        }

        protected string ResolveNameFromType(System.Type clientType)
        {
            // For example, a class Foo here is sent as
            // WeltadorApp.BrClientReportAdministrationHandler.Foo, while a class from any other
            // namespace goes out under its full CLR name.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientReportAdministrationHandler", System.StringComparison.Ordinal))
            {
                return ("WeltadorApp.BrClientReportAdministrationHandler." + clientType.Name);
            }
            return clientType.FullName;
        }
    }
}
