/*
 * Layout and sort state for one column header: caption, outer and text rectangles, a flag for
 * whether the full caption is shown, and a sort direction starting at Ascending.
 */
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms
{
   internal class ElredorIndexListHeaderItem
   {
      public string                 Caption        = string.Empty;
      public Rectangle              Bounds         = Rectangle.Empty;
      public Rectangle              TextBounds     = Rectangle.Empty;
      public bool                   FullTextShown  = false;
      public ElredorIndexListSortOrder  SortDirection  = ElredorIndexListSortOrder.Ascending;

      public ElredorIndexListHeaderItem (string caption)
      {
         Caption  = caption;
      }
   }
}
