/*
 * Wraps an Excel interop SlicerCache and exposes its slicers, its connected pivot tables, its
 * source name and its item sort settings through the interface types. Each member forwards to the
 * held cache in a try block and turns any COMException into an ExcelException. The Slicers and
 * PivotTables getters wrap the interop collections in new ExcelSlicers and ExcelSlicerPivotTables
 * objects on every read. SortItems translates between the interface and interop XlSlicerSort enums
 * through EnumUtil in both directions.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelSlicerCache : IExcelSlicerCache
   {
      /// <summary>
      /// Assigned only in the constructor, and the same interop cache backs every member.
      /// </summary>
      private readonly SlicerCache vstoObject;

      public ExcelSlicerCache(SlicerCache slicerCache)
      {
         vstoObject = slicerCache;
      }

      public object ContextObject
      {
         get { return vstoObject; }
      }

      public int ReleaseComObject()
      {
         try
         {
            return ExcelUtilVsto.ReleaseComObject(vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      public bool IsComObject()
      {
         try
         {
            return ExcelUtilVsto.IsComObject(vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Each read wraps the cache's Slicers collection in a new ExcelSlicers. Its Add method is
      /// how a slicer is placed on a worksheet for this cache.
      /// </summary>
      public IExcelSlicers Slicers
      {
         get
         {
            try
            {
               return new ExcelSlicers(vstoObject.Slicers);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// After Delete the field still references the deleted cache. Any COM failure raised by a
      /// later member call surfaces as an ExcelException.
      /// </summary>
      public void Delete()
      {
         try
         {
            vstoObject.Delete();
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Each read wraps the cache's PivotTables collection in a new ExcelSlicerPivotTables,
      /// through which pivot tables are linked to or unlinked from this cache.
      /// </summary>
      public IExcelSlicerPivotTables PivotTables
      {
         get
         {
            try
            {
               return new ExcelSlicerPivotTables(vstoObject.PivotTables);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }

      }

      /// <summary>
      /// Read-only here, and forwarded unchanged from the interop cache.
      /// </summary>
      public string SourceName
      {
         get
         {
            try
            {
               return vstoObject.SourceName;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public bool ShowAllItems
      {
         get
         {
            try
            {
               return vstoObject.ShowAllItems;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.ShowAllItems = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// The getter maps the interop value with EnumUtil.ToInterfaceXlSlicerSort, and the setter
      /// maps back with ToVstoXlSlicerSort. Only a COMException is translated, so any other
      /// exception from those helpers passes through unchanged.
      /// </summary>
      public Weltador.Application.Br.ExcelInterface.Enumerations.XlSlicerSort SortItems
      {
         get
         {
            try
            {
               return EnumUtil.ToInterfaceXlSlicerSort(vstoObject.SortItems);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.SortItems = EnumUtil.ToVstoXlSlicerSort(value);
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// The boolean is forwarded both ways with no conversion.
      /// </summary>
      public bool SortUsingCustomLists
      {
         get
         {
            try
            {
               return vstoObject.SortUsingCustomLists;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.SortUsingCustomLists = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

   }

}
