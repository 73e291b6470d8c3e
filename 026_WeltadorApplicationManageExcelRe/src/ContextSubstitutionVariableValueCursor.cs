/*
 * Cursor over ContextSubstitutionVariableValue rows that exposes the base class's CurrencyManager
 * with typed access to the current row and to rows by index.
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
   internal class ContextSubstitutionVariableValueCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
      public ContextSubstitutionVariableValue Current
      {
         get
         {
            return (ContextSubstitutionVariableValue)CurrencyManager.Current;
         }
         set
         {
            // Selection works by looking up the row's index in the bound list, so the row must
            // already be in that list to become current.
            CurrencyManager.Position = CurrencyManager.List.IndexOf(value);
         }
      }
      public new ContextSubstitutionVariableValue this[int index]
      {
         get
         {
            return (ContextSubstitutionVariableValue)CurrencyManager.List[index];
         }
      }

      /// <summary>
      /// Appends straight to the bound list rather than going through
      /// ContextSubstitutionVariableValueTable.Add.
      /// </summary>
      private void Add(ContextSubstitutionVariableValue contextSubstitutionVariableValue)
      {
         CurrencyManager.List.Add (contextSubstitutionVariableValue);
      }
   }
}
