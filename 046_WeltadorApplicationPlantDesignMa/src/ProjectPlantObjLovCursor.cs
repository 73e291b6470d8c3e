/*
 * Gives typed access to the ProjectPlantObjLov rows held by the base cursor's CurrencyManager:
 * Current reads or moves the current position, and the indexer reads a row by its list index
 * without moving that position.
 */
using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class ProjectPlantObjLovCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public ProjectPlantObjLov Current
      {
         get { return (ProjectPlantObjLov) this.CurrencyManager.Current; }
         // IndexOf compares by equality, and a row that is not in the list gives -1, which is then
         // assigned to Position.
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public ProjectPlantObjLov this[int index]
      {
         get
         {
            return (ProjectPlantObjLov) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(ProjectPlantObjLov row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
