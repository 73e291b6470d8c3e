using System.Windows.Forms;

namespace Weltador.Elredor.Feature
{
   /// <summary>
   /// The shortcut text a menu item shows beside its caption, such as "Ctrl+S".
   /// </summary>
   internal static class ToolStripMenuItemTextHelper
   {
      public static string GetShortcutText(ToolStripMenuItem menuItem)
      {
         if (!string.IsNullOrEmpty(menuItem.ShortcutKeyDisplayString))
            return menuItem.ShortcutKeyDisplayString;
         return new KeysConverter().ConvertToString(menuItem.ShortcutKeys);
      }
   }
}
