using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Explorer.Interfaces
{

  /// <summary>
  /// Encapsulates a context layout and all operations available.
  /// Covers context layout within Composite Pages (C0-C5)
  /// </summary>
  public interface IElredorCompositePageContextLayout : System.IDisposable
  {
    /// <summary>
    /// Returns the view model for the context layout.
    /// </summary>
    IElredorCompositePageContextLayoutViewModel ViewModel { get; }

    /// <summary>
    /// Changes the theme of the context layout.
    /// </summary>
    void ChangeTheme();

    /// <summary>
    /// Shows or hides the lobby context panel.
    /// </summary>
    /// <param name="visible">True to show the panel.</param>
    void ToggleLobbyContextPanel(bool visible);

    /// <summary>
    /// Updates the element browser.
    /// </summary>
    void UpdateElementBrowser();

    /// <summary>
    /// Closes the configuration dialog.
    /// </summary>
    void CloseConfigurationDialog();
  } 
}
