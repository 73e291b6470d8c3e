using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// The targets a dynamic menu applies to.
  /// </summary>
  [Flags]
  public enum DynamicMenuTarget
  {
    /// <summary>
    /// Flags: one menu can apply to several targets when values are combined with OR.
    /// </summary>
    None = 0,
    /// <summary>
    /// Powers of two keep each target a separate bit.
    /// </summary>
    QuickReport = 1,
    Page = 2,
    CustomPage = 4
  }

  /// <summary>
  /// A dynamic menu.
  /// </summary>
  public interface IAPFDynamicMenu
  {
    /// <summary>
    /// The context menu of the dynamic menu.
    /// </summary>
    ContextMenuStrip ContextMenuStrip { get; }

    /// <summary>
    /// The control owning the menu.
    /// </summary>
    Control Owner { set; }
  }

  /// <summary>
  /// A container of dynamic menus.
  /// </summary>
  public interface IAPFDynamicMenuContainer
  {
    /// <summary>
    /// The target type of the container.
    /// </summary>
    DynamicMenuTarget DynamicMenuContainerType { get; }
  }

  /// <summary>
  /// Provides dynamic menus.
  /// </summary>
  public interface IAPFDynamicMenuServiceProvider
  {
    /// <summary>
    /// Registers a dynamic menu.
    /// </summary>
    /// <param name="dynamicMenu"></param>
    void RegisterDynamicMenu(IAPFDynamicMenu dynamicMenu);

    /// <summary>
    /// Enumerates the dynamic menus for quick reports of a logical unit.
    /// </summary>
    /// <param name="logicalUnit"></param>
    /// <returns></returns>
    ISet<IAPFDynamicMenu> EnumDynamicMenusForQuickReport(string logicalUnit);

    /// <summary>
    /// Enumerates the dynamic menus for custom pages of a logical unit.
    /// </summary>
    /// <param name="logicalUnit"></param>
    /// <returns></returns>
    ISet<IAPFDynamicMenu> EnumDynamicMenusForCustomPage(string logicalUnit);

    /// <summary>
    /// Enumerates the dynamic menus for a page.
    /// </summary>
    /// <param name="page"></param>
    /// <param name="version"></param>
    /// <returns></returns>
    ISet<IAPFDynamicMenu> EnumDynamicMenusForPage(string page, string version = "");
  }
}
