/*
 * Lets a handler pick an image index for a data row; Index stays -1 unless a handler sets it.
 */
using System;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorImageIndexEventArgs : EventArgs
   {
      private ElredorDataRow row;
      private int        index = -1;

      public ElredorImageIndexEventArgs(ElredorDataRow row)
      {
         this.row = row;
      }

      public int Index
      {
         get {return index;}
         set {index = value;}
      }
      /// <summary>
      /// Exposes the row typed as object.
      /// </summary>
      public object DataRow
      {
         get {return row;}
      }
   }
}
