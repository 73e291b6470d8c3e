using System;
using System.Collections.Generic;
using System.Windows.Input;

using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{

  /// <summary>
  /// Represents the panel displayed in Explorer manged by Explorer
  /// Covers Composite Pages (C0-C5)
  /// </summary>
  public interface IElredorCompositePage
  {
    /// <summary>
    /// This title is what TitleChanged announces.
    /// </summary>
    string PageTitle { get; }
    bool Dirty { get; }
    event EventHandler TitleChanged;

    /// <summary>
    /// This is called before activation, together with the activity context the page should use.
    /// </summary>
    void PageActivating(ElredorActivityContext activityContext);
    /// <summary>
    /// Should perform all necessary operations when the page will be removed
    /// (not cached)
    /// </summary>
    void PageDeactivated();

    /// <summary>
    /// Should perform all necessary operations so that the page will be
    /// cached and reactivated within Explorer
    /// </summary>
    void PageActivated();

    /// <summary>
    /// Should perform all necessary operations so that the page (re)populate
    /// its controls
    /// </summary>
    void PagePopulate();

    /// <summary>
    /// This returns the custom help entries that the page contributes.
    /// </summary>
    List<IElredorCustomHelp> GetCustomHelps();

    /// <summary>
    /// Should save the page content ... if it supports it
    /// </summary>
    void Save();

    /// <summary>
    /// When pressing alt key in native desktop client, the menu accelerators are reset and
    /// access keys are shown for each menu item instead. When displaying access keys user
    /// can select the corresponding accelerator key to execute the menu item.
    /// This event is raised when the explorer controller receives alt key pressed event. 
    /// It contains the same event args as the key pressed event in path level child form control.
    /// </summary>
    event KeyEventHandler AltKeyPressed;


    /// <summary>
    /// Event raised when the current element has changed in the element browser.
    /// </summary>
    event EventHandler ElementBrowserCurrentElementChanged;

    /// <summary>
    /// Changes the theme in the context layout to the new selected one.
    /// </summary>
    void ChangeTheme();

    /// <summary>
    /// Resizes the context layout when Explorer changes size.
    /// </summary>
    void OnResize();
  }
}
