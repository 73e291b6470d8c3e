/*
 * Gives the three slicer item sort orders the fixed numbers 1 to 3, and reaches each one under
 * several names.
 */
namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   public enum XlSlicerSort
   {
      xlSlicerSortDataSourceOrder = 1,
      xlSlicerSortAscending = 2,
      xlSlicerSortDescending = 3,

      // Other spellings of the same values, as callers use them.
      XlSlicerSortDataSourceOrder = xlSlicerSortDataSourceOrder,
      XlSlicerSortAscending = xlSlicerSortAscending,
      XlSlicerSortDescending = xlSlicerSortDescending,
      /// <summary>
      /// These short names hold the same numbers as the members above, so comparisons and casts
      /// treat either spelling as the same value.
      /// </summary>
      DataSourceOrder = xlSlicerSortDataSourceOrder,
      ItemsAscending = xlSlicerSortAscending,
      ItemsDescending = xlSlicerSortDescending
   }
}
