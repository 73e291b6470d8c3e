/*
 * Cursor over ContextSubstitutionVariable rows that exposes the base class's CurrencyManager with
 * ContextSubstitutionVariable typing for the current row and for indexed access.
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
   internal class ContextSubstitutionVariableCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
      public ContextSubstitutionVariable Current
      {
         get
         {
            return (ContextSubstitutionVariable)CurrencyManager.Current;
         }
         set
         {
            // Selection works by finding the row's index in the bound list, so the row must
            // already be in that list to become current.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }
      public new ContextSubstitutionVariable this[int index]
      {
         get
         {
            return (ContextSubstitutionVariable)CurrencyManager.List[index];
         }
      }

      /// <summary>
      /// Appends directly to the bound list rather than through
      /// ContextSubstitutionVariableTable.Add.
      /// </summary>
      private void Add(ContextSubstitutionVariable contextSubstitutionVariable)
      {
         CurrencyManager.List.Add (contextSubstitutionVariable);
      }
   }
}
