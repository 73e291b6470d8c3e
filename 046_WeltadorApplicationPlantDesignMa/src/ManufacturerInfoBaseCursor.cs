/*
 * Provides typed access to ManufacturerInfoBase rows through the base class's CurrencyManager.
 * Reads cast list items, and setting Current moves the position to the given row's index.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class ManufacturerInfoBaseCursor : ElredorDataTableCursorBase
   {
      /// <summary>
      /// Keeps Current out of the property grid and out of designer-written initialization code.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public ManufacturerInfoBase Current
      {
         get { return (ManufacturerInfoBase) this.CurrencyManager.Current; }
         // A row missing from the list turns into IndexOf -1, passed straight to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public ManufacturerInfoBase this[int index]
      {
         get
         {
            return (ManufacturerInfoBase) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(ManufacturerInfoBase row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
