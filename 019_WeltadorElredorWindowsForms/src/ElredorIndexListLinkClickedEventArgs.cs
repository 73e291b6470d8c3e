/*
 * Event data for a click on a link cell, naming the column's display member, the data row and the
 * list item; all three are fixed at construction.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListLinkClickedEventArgs : EventArgs
   {
      private string             displayMember; 
      private ElredorDataRow         dataRow;
      private ElredorIndexListItem   item;

      public ElredorIndexListLinkClickedEventArgs(string displayMember, ElredorDataRow dataRow, ElredorIndexListItem item)
      {
         this.displayMember = displayMember;
         this.dataRow       = dataRow;
         this.item          = item;
      }

      public ElredorDataRow DataRow
      {
         get {return dataRow;}
      }
      public string DisplayMember
      {
         get {return displayMember;}
      }
      public ElredorIndexListItem Item
      {
         get {return item;}
      }
   }
}
