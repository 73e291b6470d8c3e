/*
 * Event data for a click on a cell's icon, carrying the column's display member, the data row and
 * its image resource; a handler may assign a new resource.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorIndexListIconClickedEventArgs : EventArgs
   {     
      private string              displayMember; 
      private ElredorDataRow          dataRow;
      private string              imageResource;

      private bool                imageChanged;

      public ElredorIndexListIconClickedEventArgs(string displayMember, ElredorDataRow dataRow, string imgResource)
      {
         this.displayMember   = displayMember;
         this.dataRow         = dataRow;
         imageResource        = imgResource;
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
         set
         {
            // Only an assignment that differs from the current resource sets imageChanged, which
            // then stays true; setting the same string back leaves it false.
            if (!value.Equals(imageResource))
            {
               imageResource  = value;
               imageChanged   = true;
            }
         }
      }

      /// <summary>
      /// Internal, so handlers can change the image but only this library reads whether they did.
      /// </summary>
      internal bool ImageChanged
      {
         get {return imageChanged;}
      }
   }
}
