/*
 * Cursor over ActivityGrant rows that exposes the base class's CurrencyManager position and list
 * with ActivityGrant typing.
 */
namespace Weltador.Application.ManageExcelReport
{
   using System;
   using System.ComponentModel;

   using Weltador.Elredor.Feature;
   
   /// <summary>
   /// Represents cursor of table type class.
   /// </summary>
   [DesignTimeVisible(true)]
   internal class ActivityGrantCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
      public ActivityGrant Current
      {
         get
         {
            return (ActivityGrant)CurrencyManager.Current;
         }
         set
         {
            // Selects a row by looking up its index in the bound list, so the row must already be
            // in that list to become current.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }
      public new ActivityGrant this[int index]
      {
         get
         {
            return (ActivityGrant)CurrencyManager.List[index];
         }
      }

      private void Add(ActivityGrant activityGrant)
      {
         CurrencyManager.List.Add (activityGrant);
      }
   }
}
