using System.ComponentModel;
using System;
using System.Windows.Input;

using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Represents the panel displayed in Explorer manged by ApplicationForms Engine (AFE)
  /// Covers AFE Pages (A0-A3)
  /// </summary>
  public interface IElredorCompositePageDataSourceDesigner
  {
    /// <summary>
    /// True while the data source has changes that are not saved.
    /// </summary>
    bool DSDirty { get; }
    event EventHandler TitleChanged;

    /// <summary>
    /// This is called before activation, together with the activity context.
    /// </summary>
    void DSActivating(ElredorActivityContext activityContext);

    void DSDeactivated();

    /// <summary>
    /// The URL parameters can select the data source to open.
    /// </summary>
    void DSActivated(ElredorUrlParameterCollection parameters);

    /// <summary>
    /// Copies all the contents of the current data source to a new one.
    /// </summary>
    void DSDuplicate();

    /// <summary>
    /// True when a data source is currently loaded.
    /// </summary>
    bool DSHasDataSource { get; }

    bool DSHasBrowserDataSource { get; }

    /// <summary>
    /// Creates a new data source which should be stored as UserDefined.
    /// </summary>
    /// <returns>Whether a new data source was created or not.</returns>
    bool DSNew();

    string DSTitle { get; }
    /// <summary>
    /// Populates the data source into ApF fields.
    /// </summary>
    /// <param name="dataSourceId">The id of the data source which should be opened.</param>
    void DSPopulate(string dataSourceId);

    /// <summary>
    /// Commits the current data source to Data Source Maintenance if the current one is SystemDefined.
    /// If the current one is UserDefined, the data is saved without commit.
    /// </summary>
    void DSSave();

    /// <summary>
    /// Validates all mandatory fields on the Data Source before an event occurs (eg: commiting to DB).
    /// </summary>
    /// <returns>If all mandatory fields are entered it returns true. Otherwise false.</returns>
    bool DSValidateBeforeSave();

    /// <summary>
    /// Deletes the current data source after confirmation.
    /// </summary>
    void DSDelete();

    /// <summary>
    /// Reads all properties of the current data source and puts the relevant data in a string.
    /// </summary>
    /// <returns>A string containing the properties passed in as a data source filter.</returns>
    string GetDataSourceBrowserFilter();

    /// <summary>
    /// This returns the ID of the current data source.
    /// </summary>
    string GetDataSourceId();

    /// <summary>
    /// This event is raised when a key is pressed in active form.
    /// </summary>
    event KeyEventHandler AltKeyPressed;

    event EventHandler FilterChanged;

    void DSChangeTheme();
    /// <summary>
    /// The caller subscribes to property changes here and must detach with the same handler.
    /// </summary>
    void AttachEventHandler(PropertyChangedEventHandler pceHandler);
    void DetachEventHandler(PropertyChangedEventHandler pceHandler);
  }
}
