/*
 * Converts slicer sort orders between the interface's XlSlicerSort enum and the Open XML SDK's
 * TabularSlicerCacheSortOrderValues, in both directions. The two static methods share no state and
 * can be called in any order. The mapping loses information: DataSourceOrder and any unmatched
 * value become Ascending, so DataSourceOrder written out and read back returns as ItemsAscending.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface.Ooxml
{
   public class EnumUtil
   {
		public static ExcelInterface.Enumerations.XlSlicerSort ToInterfaceXlSlicerSort(DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues ooxmlXlSlicerSort)
      {         
		 ExcelInterface.Enumerations.XlSlicerSort retXlSlicerSort = ExcelInterface.Enumerations.XlSlicerSort.ItemsAscending;
         switch (ooxmlXlSlicerSort)
         {
            case DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Ascending:
               retXlSlicerSort = ExcelInterface.Enumerations.XlSlicerSort.ItemsAscending;
               break;
            case DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Descending:
               retXlSlicerSort = ExcelInterface.Enumerations.XlSlicerSort.ItemsDescending;
               break;
            // Any value other than Ascending or Descending falls back to ItemsAscending, so this
            // method always returns one of the two ascending or descending members.
            default:
               retXlSlicerSort = ExcelInterface.Enumerations.XlSlicerSort.ItemsAscending;
               break;
         }
         return retXlSlicerSort;
      }
		public static DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues ToOxmlSlicerSort(ExcelInterface.Enumerations.XlSlicerSort interfaceSlicerSort)
      {          
		 DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues retOxmlXlSlicerSort = DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Ascending;
		 switch (interfaceSlicerSort)
         {
            case ExcelInterface.Enumerations.XlSlicerSort.ItemsAscending:
		       retOxmlXlSlicerSort = DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Ascending;
               break;
			case ExcelInterface.Enumerations.XlSlicerSort.ItemsDescending:
               retOxmlXlSlicerSort = DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Descending;
               break;
			// DataSourceOrder has no match among the two Open XML values used here, so it is
			// written as Ascending.
			case ExcelInterface.Enumerations.XlSlicerSort.DataSourceOrder:
               retOxmlXlSlicerSort = DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Ascending;
               break;
            // Covers values outside the three named cases, such as an integer cast to the enum.
            default:
               retOxmlXlSlicerSort = DocumentFormat.OpenXml.Office2010.Excel.TabularSlicerCacheSortOrderValues.Ascending;
               break;
         }
         return retOxmlXlSlicerSort;
		}
	}
}
