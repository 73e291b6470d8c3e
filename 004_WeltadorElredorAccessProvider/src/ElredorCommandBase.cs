namespace Weltador.Elredor.AccessProvider
{
  using System;
  using System.ComponentModel;
  using Weltador.Elredor.AccessProvider.Activity;

  /// <summary>
  /// Base of the activity and PL/SQL commands: the command text and where the command is sent,
  /// either a connection of its own or the connection of an activity context.
  /// </summary>
  public abstract class ElredorCommandBase : Component
  {
    private ElredorConnection connection;
    private ElredorActivityContext activityContext;
    private string commandText;
    private bool deployedOnIntegrationGateway;

    protected ElredorCommandBase()
    {
    }

    protected ElredorCommandBase(ElredorConnection connection)
    {
      this.connection = connection;
    }

    protected ElredorCommandBase(ElredorActivityContext activityContext)
    {
      this.activityContext = activityContext;
    }

    protected ElredorCommandBase(ElredorConnection connection, string commandText) : this(connection)
    {
      CommandText = commandText;
    }

    protected ElredorCommandBase(ElredorActivityContext activityContext, string commandText) : this(activityContext)
    {
      CommandText = commandText;
    }

    /// <summary>
    /// A service command is one deployed on the integration gateway.
    /// </summary>
    protected ElredorCommandBase(ElredorActivityContext activityContext, string commandText, bool isService) : this(activityContext, commandText)
    {
      deployedOnIntegrationGateway = isService;
    }

    protected ElredorCommandBase(string commandText)
    {
      CommandText = commandText;
    }

    public virtual string CommandText
    {
      get { return commandText; }
      set { commandText = value; }
    }

    [Browsable(false)]
    public ElredorActivityContext ActivityContext
    {
      get { return activityContext; }
      set { activityContext = value; }
    }

    [Browsable(false)]
    public bool DeployedOnIntegrationGateway
    {
      get { return deployedOnIntegrationGateway; }
      set { deployedOnIntegrationGateway = value; }
    }

    /// <summary>
    /// The command's own connection, else the connection of its activity context.
    /// </summary>
    protected ElredorConnection GetConnection()
    {
      if (connection != null)
        return connection;
      return activityContext == null ? null : activityContext.Connection;
    }

    protected virtual void CheckConnection()
    {
      if (GetConnection() == null)
        throw new InvalidOperationException("Connection property not set on " + GetType().ToString());
    }
  }
}
