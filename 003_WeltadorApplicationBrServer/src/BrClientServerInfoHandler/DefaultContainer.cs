/*
 * Wraps an OData V4 client context whose type resolvers translate between local classes and server
 * type names in both directions, so JSON payloads can be read back into BrbaseProperty. The
 * constructor installs both resolvers before any query is built. The property set query is created
 * once and cached. Each server function call returns a new single-string query. BrbaseProperty
 * raises PropertyChanged on every assignment.
 */
namespace Weltador.Application.Br.Server.BrClientServerInfoHandler
{
    /// <summary>
    /// Client container of the BrClientServerInfoHandler projection: server properties and the
    /// version and user functions.
    /// </summary>
    public class DefaultContainer : Microsoft.OData.Client.DataServiceContext
    {
        private Microsoft.OData.Client.DataServiceQuery<BrbaseProperty> _BrbasePropertySet;

        public DefaultContainer(System.Uri serviceRoot) :
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            // Both resolvers are set here so that every later query and materialization uses the
            // namespace mapping below.
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.UseJson();
        }

        protected System.Type ResolveTypeFromName(string typeName)
        {
            // Maps a server type name back to a local type by swapping the server namespace prefix
            // for the local one.
            return this.DefaultResolveType(typeName, "WeltadorApp.BrClientServerInfoHandler", "Weltador.Application.Br.Server.BrClientServerInfoHandler");
        }

        protected string ResolveNameFromType(System.Type clientType)
        {
            // Ordinal comparison: only types in exactly this namespace are renamed. For example,
            // BrbaseProperty becomes "WeltadorApp.BrClientServerInfoHandler.BrbaseProperty", and
            // any other type keeps its full CLR name.
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientServerInfoHandler", System.StringComparison.Ordinal))
            {
                return ("WeltadorApp.BrClientServerInfoHandler." + clientType.Name);
            }
            return clientType.FullName;
        }

        public Microsoft.OData.Client.DataServiceQuery<BrbaseProperty> BrbasePropertySet
        {
            get
            {
                // The query object is built on first access, and later gets return the same cached
                // instance.
                if ((this._BrbasePropertySet == null))
                {
                    this._BrbasePropertySet = base.CreateQuery<BrbaseProperty>("BrbasePropertySet");
                }
                return this._BrbasePropertySet;
            }
        }

        public Microsoft.OData.Client.DataServiceQuerySingle<string> GetServerVersion()
        {
            // The false argument marks the function as not composable. A new query object is
            // returned on each call.
            return base.CreateFunctionQuerySingle<string>("", "GetServerVersion", false);
        }

        public Microsoft.OData.Client.DataServiceQuerySingle<string> GetCurrentUserDescription()
        {
            return base.CreateFunctionQuerySingle<string>("", "GetCurrentUserDescription", false);
        }

        public Microsoft.OData.Client.DataServiceQuerySingle<string> GetCurrentUsername()
        {
            return base.CreateFunctionQuerySingle<string>("", "GetCurrentUsername", false);
        }
    }

    /// <summary>
    /// One named property of the reporting base on the server, e.g. WELTADOR_BR_VERSION.
    /// </summary>
    [Microsoft.OData.Client.KeyAttribute("Name")]
    [Microsoft.OData.Client.EntitySetAttribute("BrbasePropertySet")]
    public class BrbaseProperty : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        private string _luname;
        private string _keyref;
        private string _Name;
        private string _Value;

        public string luname
        {
            get { return this._luname; }
            set { this._luname = value; this.OnPropertyChanged("luname"); }
        }

        public string keyref
        {
            get { return this._keyref; }
            set { this._keyref = value; this.OnPropertyChanged("keyref"); }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; this.OnPropertyChanged("Name"); }
        }

        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; this.OnPropertyChanged("Value"); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass their names explicitly, so CallerMemberName only applies when this is
        /// called without an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string property = null)
        {
            // When there are no subscribers, the event is simply not raised.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
