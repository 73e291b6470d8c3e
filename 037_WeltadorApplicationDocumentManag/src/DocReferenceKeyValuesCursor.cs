/*
 * Typed view over the base cursor's currency manager: Current reads or moves the position and the
 * indexer reads by list index, each casting elements to DocReferenceKeyValues.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.DocumentManagement
{
   public class DocReferenceKeyValuesCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public DocReferenceKeyValues Current
      {
         get { return (DocReferenceKeyValues) this.CurrencyManager.Current; }
         // Locates the row with IndexOf, so it must be in the bound list.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public DocReferenceKeyValues this[int index]
      {
         get
         {
            return (DocReferenceKeyValues) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(DocReferenceKeyValues row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
