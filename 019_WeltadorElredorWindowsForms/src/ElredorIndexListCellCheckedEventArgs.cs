/*
 * Event data for a change to a cell's check box: it carries the column's display member, the
 * current and proposed CheckState, the data row and the list item, and a handler may alter
 * NewValue or DisplayMember before the raiser reads them.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListCellCheckedEventArgs : EventArgs
   {
      private string              displayMember; 
      private CheckState          currentValue;
      private CheckState          newValue;
      private ElredorDataRow          dataRow;
      private ElredorIndexListItem    item;

      public ElredorIndexListCellCheckedEventArgs(string displayMember, CheckState currentValue, CheckState newValue, ElredorDataRow row, ElredorIndexListItem item)
      {
         this.displayMember  = displayMember;
         this.currentValue   = currentValue;
         this.newValue       = newValue;
         this.dataRow        = row;
         this.item           = item;
      }

      public string DisplayMember
      {
         get {return displayMember;}
         set {displayMember = value;}
      }
      /// <summary>
      /// Typed as object although it always holds an ElredorDataRow.
      /// </summary>
      public object DataRow
      {
         get {return dataRow;}
      }
      /// <summary>
      /// Read-only, so a handler can compare the old state with the proposed one but cannot rewrite
      /// the old one.
      /// </summary>
      public CheckState CurrentValue
      {
         get {return currentValue;}
      }
      public CheckState NewValue
      {
         get {return newValue;}
         // Only a differing value is written; either way NewValue ends up equal to the value
         // assigned.
         set
         {
            if (value != newValue)
            {
               newValue = value;
            }
         }
      }
      public ElredorIndexListItem Item
      {
         get {return item;}
      }
   }
}
