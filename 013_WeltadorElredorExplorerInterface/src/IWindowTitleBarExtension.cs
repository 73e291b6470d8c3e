/*
 * Events a title bar raises to request a window move or a maximize or restore toggle.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface IWindowTitleBarExtension
   {
      event EventHandler WindowMoveRequested;
      event EventHandler WindowMaximizeRestoreRequested;
   }
}
