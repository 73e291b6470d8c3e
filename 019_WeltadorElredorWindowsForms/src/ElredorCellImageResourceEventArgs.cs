/*
 * Carries a data row and a column name to event handlers, which may fill in ImageResource; it
 * starts unset and is read back as the handler left it.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorCellImageResourceEventArgs : EventArgs
   {
      private ElredorDataRow dataRow;
      private string     displayMember;
      private string     imageResource;

      /// <summary>
      /// The column name is stored and exposed as DisplayMember.
      /// </summary>
      public ElredorCellImageResourceEventArgs(ElredorDataRow dataRow, string columnName)
      {
         this.dataRow      = dataRow;
         this.displayMember = columnName;
      }

      public ElredorDataRow DataRow
      {
         get {return dataRow;}
      }
      public string DisplayMember
      {
         get {return displayMember;}
      }
      public string ImageResource
      {
         get {return imageResource;}
         set {imageResource = value;}
      }
   }
}
