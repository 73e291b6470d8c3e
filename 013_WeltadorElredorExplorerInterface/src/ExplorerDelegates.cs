using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Handler for changes of the attachments service contents.
  /// </summary>
  public delegate void AttachmentsServiceContentsChangedDeligate(object sender, AttachmentsServiceContentsChangedEventArgs e);

  /// <summary>
  /// Handler for changes of the context pane control.
  /// </summary>
  public delegate void ContextPaneControlChangedDelegate(object sender, ContextPaneControlChangedEventArgs e);

  /// <summary>
  /// Counts the hits of a client search.
  /// </summary>
  public delegate int CountHitsDelegate(ElredorClientSearch clientSearch);

  /// <summary>
  /// Handler for data record notifications.
  /// </summary>
  public delegate void ElredorDataRecordNotificationEventHandler(object sender, ElredorDataRecordNotificationEventArgs e);

  /// <summary>
  /// Handler for data source notifications.
  /// </summary>
  public delegate void ElredorDataSourceNotificationEventHandler(object sender, ElredorDataSourceNotificationEventArgs e);

  /// <summary>
  /// Handler for navigation errors.
  /// </summary>
  public delegate void ElredorNavigationErrorEventHandler(object sender, ElredorNavigationErrorEventArgs e);

  /// <summary>
  /// Handler for navigation.
  /// </summary>
  public delegate void ElredorNavigationEventHandler(object sender, ElredorNavigationEventArgs e);

  /// <summary>
  /// Handler for enumerating the values of a search explore category.
  /// </summary>
  public delegate void ElredorSearchExploreCategoryValueEnumerationHandler(ElredorSearchExploreCategory category);
}

namespace Weltador.Elredor.ApplicationForms
{
  /// <summary>
  /// Handler for cancelable tree node events.
  /// </summary>
  public delegate void ElredorTreeNodeCancelEventHandler(object sender, ElredorTreeNodeCancelEventArgs e);

  /// <summary>
  /// Handler for tree node events.
  /// </summary>
  public delegate void ElredorTreeNodeEventHandler(object sender, ElredorTreeNodeEventArgs e);

  /// <summary>
  /// Handler for tree node label edit events.
  /// </summary>
  public delegate void ElredorTreeNodeLabelEditEventHandler(object sender, ElredorTreeNodeLabelEditEventArgs e);
}

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Handler for user profile events.
  /// </summary>
  public delegate void ElredorUserProfileEventHandler(object sender, EventArgs e);
}
