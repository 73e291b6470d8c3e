using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// This class incapsulates all data that is needed when using the ElredorDataGridCustomFormatter
   /// you can obtain a reference to the grid being painted, including various information about
   /// the grids state (mouse over/selected rows etc) together with all values of the currently
   /// painting cell
   /// </summary>
   public class ElredorDataGridCustomFormatterArgs
   {
      private ElredorDataGridCell cell;
      private object cellValue;

      /// <summary>
      /// internal constructor (used by the ElredorDataGridCell class)
      /// </summary>
      internal ElredorDataGridCustomFormatterArgs()
      {
      }
      /// <summary>
      /// internal constructor (used by the ElredorDataGridCell class)
      /// </summary>
      internal ElredorDataGridCustomFormatterArgs(ElredorDataGridCell cell, object cellValue)
      {
         this.Init(cell, cellValue);
      }

      /// <summary>
      /// Internally used method to set all data needed for the Args object
      /// </summary>
      /// <param name="cell"></param>
      /// <param name="cellValue"></param>
      internal void Init(ElredorDataGridCell cell, object cellValue)
      {
         this.cell = cell;
         this.cellValue = cellValue;
      }

      /// <summary>
      /// Returns a reference to the embraced DataGridCell object
      /// </summary>
      public ElredorDataGridCell Cell
      {
         get { return cell; }
      }

      /// <summary>
      /// Gets the cell contents (which are currently drawed).
      /// the class type returned here is the same as that returned from the
      /// DataGridCell class' Value property
      /// </summary>
      public object CellValue
      {
         get { return cellValue; }
      }
    
   }//class ElredorDataGridCustomFormatterArgs
}
