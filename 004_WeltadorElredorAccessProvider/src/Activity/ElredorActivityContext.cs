namespace Weltador.Elredor.AccessProvider.Activity {
  
  using System;
  using System.Collections.Generic;
  using System.Collections;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Windows.Forms;
  using Weltador.Elredor.Core;
  
  /// <summary>
  /// Encapsulation of all server information needed for communication to access the server.  
  /// </summary>
  [Designer("Weltador.Elredor.Data.Design.ElredorActivityContextDesigner, Weltador.Elredor.Data.Design, Version=1.1.0.0, Culture=neutral, PublicKeyToken=ff90f512e10aef0d")]
  public class ElredorActivityContext : Component {
  	private System.ComponentModel.Container components; 
  	private ElredorConnection connection;
    private ElredorUrlAddress urlAddress;
    
    public ElredorActivityContext() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }
    
		public ElredorActivityContext(IContainer container) : this() {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);
		}    
    
    /// <summary>
    /// The url string is wrapped in an ElredorUrlAddress; the empty string from the component base is
    /// passed through the same way.
    /// </summary>
    public ElredorActivityContext(ElredorConnection connection, string url) : this(connection, new ElredorUrlAddress( url)) {
    }
    
    public ElredorActivityContext(ElredorConnection connection, string url, IContainer container) : this(connection, url) {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);
    }
    
    public ElredorActivityContext(ElredorConnection connection, ElredorUrlAddress urlAddress) {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      
      this.connection = connection;
      this.urlAddress = urlAddress;
    }
    
    public ElredorActivityContext(ElredorConnection connection, ElredorUrlAddress urlAddress, IContainer container) 
      : this(connection, urlAddress) {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);      
    }
    
    /// <summary>
    /// Shares the sibling's connection object rather than copying it, so mode and caller changes
    /// affect both contexts.
    /// </summary>
    public ElredorActivityContext(ElredorActivityContext sibling) {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    	
      connection = sibling.Connection;
      urlAddress = sibling.UrlAddress;
    }
    
    public ElredorActivityContext(ElredorActivityContext sibling, IContainer container) : this(sibling) {
			if (container == null) {
				throw new System.ArgumentNullException("container");
			}
			container.Add(this);      
    }
    
    private void InitializeComponent() {
    	  components = new System.ComponentModel.Container();
    }
    
    /// <summary>
    /// The underlying connection object.
    /// </summary>
    internal ElredorConnection Connection {
      get {
        return connection;
      }      
    }
    
    /// <summary>
    /// Url used to locate the host.
    /// </summary>
    [Browsable(false)]
    public string Url {
      // Throws NullReferenceException when the context was built without a url address, as the
      // parameterless constructor does.
      get {
        return urlAddress.Format();
      }
    }

    /// <summary>
    /// The Url object used to locate the host.
    /// </summary>
    [Browsable(false)]
    public ElredorUrlAddress UrlAddress {
      get {
        return urlAddress;
      }
    }
        
    /// <summary>
    /// Gets or sets caller information.
    /// </summary>
    [Browsable(false)]
    public string CallerInformation {
      // Without a connection reads return null and writes are silently ignored, unlike
      // InteractiveMode, which throws.
      get {
        if (connection != null)
          return connection.CallerInformation;
        
        return null;
      }
      set {
        if (connection != null)
          connection.CallerInformation = value;
      }      
    }    

    [Browsable(false)]
    public IDictionary<string, string> ApplicationContext
    {
        get
        {
            if (connection != null)
                return connection.ApplicationContext;

            return null;
        }
    }

    [Browsable(false)]
    public IDictionary<string, string> PlSqlContext
    {
        get
        {
            if (connection != null)
                return connection.PlSqlContext;

            return null;
        }
        set
        {
            if (connection != null)
                connection.PlSqlContext = value;
        }

    }
    
    /// <summary>
    /// Determines whether the interactiv mode should be used for the connection
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public bool InteractiveMode {
      // Throws instead of returning a default, because a mode cannot be stored without a
      // connection.
      get {
      	if (connection != null)
      		return connection.InteractiveMode;
      	
      	throw new ElredorInvalidStateException("Connection object not set on ActivityContext");
      }
      
      set {
      	if (connection != null)
      		connection.InteractiveMode = value;
      	else
      		throw new ElredorInvalidStateException("Connection object not set on ActivityContext");      	      		
      }
    }

    /// <summary>
    /// Determines whether the asynchronous mode should be used for the connection
    /// </summary>
    [EditorBrowsable (EditorBrowsableState.Never)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AsynchronousMode {
      get {
      	if (connection != null)
      		return connection.AsynchronousMode;
      	
      	throw new ElredorInvalidStateException("Connection object not set on ActivityContext");
      }
      
      set {
      	if (connection != null)
      		connection.AsynchronousMode = value;
      	else
      		throw new ElredorInvalidStateException("Connection object not set on ActivityContext");      	      		
      }
    }

    /// <summary>
    /// Copy the state of the provided ActivityContext into this ActivityContext
    /// </summary>
    public void CopyFrom(ElredorActivityContext activityContext) {
      // Shares rather than copies the connection, so both contexts then drive the same connection
      // state.
      connection = activityContext.Connection;
      urlAddress = activityContext.UrlAddress;
    }

    /// <summary>
    /// These invoke methods assume a connection is set; they do no null check of their own.
    /// </summary>
    public void Invoke(string intface, string operation, object body) {
      connection.Invoke(intface, operation, body, body );
    }

    public void Invoke(string intface, string operation, object request, object response) {
      connection.Invoke(intface, operation, request, response );
    }

    /// <summary>
    /// Invokes an integration method
    /// </summary>
		public void InvokeIntegration(string intface, string operation, object body)
		{
			connection.InvokeIntegration(intface, operation, body, body);
		}

    /// <summary>
    /// Invokes an integration method
    /// </summary>
    public void InvokeIntegration(string intface, string operation, object request, object response)
    {
      connection.InvokeIntegration(intface, operation, request, response);
    }

    /// <summary>
    /// RunAs applies only to this call; finally resets it to null even when the invocation throws,
    /// so later calls do not run as that user.
    /// </summary>
    public void Invoke(string intface, string operation, object request, object response, string runAs) {
      connection.RunAs = runAs;
      
      try { 
        connection.Invoke( intface, operation, request, response );     
      }
      finally {
        connection.RunAs = null;
      }
    }
    
    /// <summary>
    /// Invokes an activity synchronously.  Should be used inside a activity also.
    /// Invoking this way will make no update interaction with the client.
    /// </summary>
    public void InvokeSync(string intface, string operation, object body) {
      connection.InvokeSync( intface, operation, body, body );
    }
    
    /// <summary>
    /// Invokes a activity synchronously.  Should be used inside a activity also.
    /// Invoking this way will make no update interaction with the client.
    /// </summary>
    public void InvokeSync(string intface, string operation, object request, object response) {
      connection.InvokeSync( intface, operation, request, response );
    }
    
    public void EnableGenericAspect(string aspect) {
      connection.EnableGenericAspect(aspect);
    }    
    
    protected override void Dispose(bool disposing) {
      if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
      base.Dispose(disposing );
    }
  }
}
