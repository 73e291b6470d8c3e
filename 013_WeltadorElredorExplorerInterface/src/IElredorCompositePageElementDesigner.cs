using System;
using System.Windows.Input;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Core;


namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Represents the panel displayed in Explorer manged by ApplicationForms Engine (AFE)
  /// Covers AFE Pages (A0-A3)
  /// </summary>
  public interface IElredorCompositePageElementDesigner
  {
    /// <summary>
    /// True while the element has changes that are not saved; DirtyChanged is raised when this
    /// changes.
    /// </summary>
    bool EDDirty { get; }
    bool EDIsValid { get; }
    event EventHandler TitleChanged;

    /// <summary>
    /// This event is raised when the dirty state changes.
    /// </summary>
    event EventHandler DirtyChanged;

    /// <summary>
    /// This event is raised to check whether the element should be saved.
    /// </summary>
    event EventHandler CheckIfSave;

    /// <summary>
    /// This is declared directly on the interface, not by implementing IDisposable.
    /// </summary>
    void Dispose();

    void EDActivating(ElredorActivityContext activityContext);

    void EDDeativated();

    /// <summary>
    /// The URL parameters can select the element to open.
    /// </summary>
    void EDActivated(ElredorUrlParameterCollection parameters);

    void EDSave();

    /// <summary>
    /// Creates a new element.
    /// </summary>
    /// <remarks>
    /// Actually just presents an editable form including the edit button bar and sets edit mode to New.
    /// For all other forms an existing form is opened in browseonly mode until edit button is selected or eventually some edit action.
    /// </remarks>
    void EDNew();

    void EDDelete();

    void EDDuplicate();

    event EventHandler FilterChanged;
    /// <summary>
    /// This event is raised when the current element id is changed in the element designer.
    /// </summary>
    event EventHandler CurrentElementChanged;

    /// <summary>
    /// Write-only: tells the designer that the user cancelled a browser selection.
    /// </summary>
    bool BrowserSelectionCanceled { set; }

    string GetElementBrowserFilter();

    void ClearElementBrowserSelection();

    /// <summary>
    /// This loads the element with the given ID into the designer.
    /// </summary>
    void EDPopulate(string elementId);

    bool HasCurrentElement { get; }

    void RemovePropertyChangedOnCurrentElement();

    /// <summary>
    /// This returns the element ID after it is updated.
    /// </summary>
    string UpdateElementId();

    string CurrentElementId { get; }

    string CurrentElementTitle { get; }

    /// <summary>
    /// Validates all mandatory fields of the current element editor
    /// </summary>
    void EDValidate();

    string EDTitle { get; }

    /// <summary>
    /// This event is raised when a key is pressed in active form.
    /// </summary>
    event KeyEventHandler AltKeyPressed;
    void EDChangeTheme();
    void ClearElementsInWhatPages();
    }
}
