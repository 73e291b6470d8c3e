/*
 * Wraps the list item whose group is being expanded; the item cannot be replaced after
 * construction.
 */
using System;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListGroupExpandEventArgs : EventArgs
   {
      private ElredorIndexListItem item;

      public ElredorIndexListGroupExpandEventArgs(ElredorIndexListItem item)
      {
         this.item = item;
      }

      public ElredorIndexListItem Item
      {
         get {return item;}
      }
   }
}
