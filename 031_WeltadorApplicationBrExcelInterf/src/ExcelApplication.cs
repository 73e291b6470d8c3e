using System;
using System.Collections.Generic;
using System.Linq;
using ExcelVsto = Microsoft.Office.Interop.Excel;
using Vsto = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using System.Threading;
using System.Reflection;
using Weltador.Application.Br.Util;
using Weltador.Application.Br.ExcelInterface.Vsto.Enumerations;
using Weltador.Application.Br.ExcelInterface.Enumerations;
using Weltador.Application.Br.Expansion;
using System.Drawing;
using Color = System.Drawing.Color;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelApplication : IExcelApplication
   {
      #region Private Fields

      private readonly ExcelVsto._Application vstoObject;
		private static ThreadLocal<ExcelVsto.Workbook> execWb = new ThreadLocal<ExcelVsto.Workbook>();
      #endregion  //Private Fields

      #region Constructors

      public ExcelApplication( ExcelVsto._Application application )
      {
         vstoObject = application;
      }

      #endregion  // Constructors

      #region Public Properties

      public RenderingMode RenderingMode
      {
      get
         {
#if RENDERING_MODE_VSTO
         return RenderingMode.CopySource;
#else
         return RenderingMode.Both;
#endif
         }
      }

      public Weltador.Application.Br.ExcelInterface.Enumerations.XlMousePointer Cursor
      {
         get
         {
            try
            {
					return EnumUtil.ToInterfaceXlMousePointer(vstoObject.Cursor);
            }
            catch (COMException e)
            {
               throw new ExcelException(e);
            }
         }
         set
         {
            try
            {
					vstoObject.Cursor = EnumUtil.ToVstoXlMousePointer(value);
            }
            catch (COMException e)
            {
               throw new ExcelException(e);
            }
         }
      }

      public bool FreezePanes
      {
			get
			{
				return vstoObject.ActiveWindow.FreezePanes;
			}

			set
			{
				vstoObject.ActiveWindow.FreezePanes = value;
			}
      }

      public bool Split
      {
			get
			{
				return vstoObject.ActiveWindow.Split;
			}

			set
			{
				vstoObject.ActiveWindow.Split = value;
			}
      }

   		public IExcelWorkbook ExecWb
      {
         get
         {
				try
				{
					if (execWb.Value == null)
						execWb.Value = vstoObject.ActiveWorkbook;
					return new ExcelWorkbook(execWb.Value);
				}
				catch (COMException e)
				{
					throw new ExcelException(e);
				}
         }
			set
			{
				execWb.Value = ((ExcelWorkbook)value).Workbook;
			}
      }

      #endregion  //Public Properties

      #region Public Methods

	  /// <summary>
	  /// This methods will activate the first visible sheet in the template.
	  /// </summary>
	  public void ActivateFirstVisibleSheet()
	  {
		  try
		  {
			  for (int i = 1; i <= vstoObject.Worksheets.Count; i++)
			  {
				  ExcelVsto._Worksheet aSheet = (ExcelVsto.Worksheet)vstoObject.Worksheets[i];
				  if (aSheet.Visible == ExcelVsto.XlSheetVisibility.xlSheetVisible)
				  {
					  aSheet.Activate();
					  break;
				  }
			  }
		  }
		  catch (COMException e)
		  {
			  throw new ExcelException(e);
		  }
	  }

	  /// <summary>
	  /// This methods will get the name of the first visible sheet in the workbook.
	  /// If no visible sheets are found, an empty string is returned.
	  /// </summary>
	  public string GetFirstVisibleSheetName()
	  {
		  try
		  {
			  for (int i = 1; i <= vstoObject.Worksheets.Count; i++)
			  {
				  ExcelVsto._Worksheet aSheet = (ExcelVsto.Worksheet)vstoObject.Worksheets[i];
				  if (aSheet.Visible == ExcelVsto.XlSheetVisibility.xlSheetVisible)
					  return aSheet.Name;
			  }
		  }
		  catch (COMException e)
		  {
			  throw new ExcelException(e);
		  }

		  return string.Empty;
	  }

	  public void Copy(IExcelWorksheet src, ref IExcelWorksheet dest)
	  {
		  try
		  {
			  ExcelVsto.Range source;
			  int rowToCopy;
			  int colToCopy;
			  ExcelVsto.Range usedRange;
			  usedRange = ((ExcelVsto.Worksheet)src.ContextObject).UsedRange;
			  rowToCopy = usedRange.Row + usedRange.Rows.Count - 1;
			  colToCopy = usedRange.Column + usedRange.Columns.Count - 1;

			  bool displayAlert = vstoObject.DisplayAlerts;
			  vstoObject.DisplayAlerts = false;

			  if (BrDesignTemplate.Instance.ReportBook.OptimizeExpansion)
			  {
				  //we need to consider charts included within this sheet as well
				  ReportChartManager reportChartManager = new ReportChartManager();
				  reportChartManager.IncreaseLastRowCol(src, ref rowToCopy, ref colToCopy);
				  source = ((ExcelVsto.Worksheet)src.ContextObject).get_Range(((ExcelVsto.Worksheet)src.ContextObject).Cells[1, 1],
							  ((ExcelVsto.Worksheet)src.ContextObject).Cells[rowToCopy + 1, colToCopy + 1]);
			  }
			  else
			  {
				  source = ((ExcelVsto.Worksheet)src.ContextObject).get_Range(((ExcelVsto.Worksheet)src.ContextObject).Cells[1, 1],
						  ((ExcelVsto.Worksheet)src.ContextObject).Cells[src.Rows.Count, src.Columns.Count]);
			  }
			  
			  var destTopLeft = ((ExcelVsto.Worksheet)dest.ContextObject).get_Range(((ExcelVsto.Worksheet)dest.ContextObject).Cells[1, 1],
						   ((ExcelVsto.Worksheet)dest.ContextObject).Cells[1, 1]);
			  source.Copy(destTopLeft);
			  Marshal.ReleaseComObject(usedRange);
			  usedRange = null;
			  Marshal.ReleaseComObject(destTopLeft);
			  destTopLeft = null;
			  Marshal.ReleaseComObject(source);
			  source = null;
			  GC.Collect();
			  vstoObject.DisplayAlerts = displayAlert;
		  }
		  catch (COMException e)
		  {
			  throw new ExcelException(e);
		  }
	  }

	  /// <summary>
	  /// Deletes generated sheets for sheet repeaters
	  /// </summary>
	  public void DeleteGeneratedSheetsForSheetRepeaters()
	  {
		  bool displayAlerts = vstoObject.DisplayAlerts;
		  bool enableEvents = vstoObject.EnableEvents;
		  try
		  {
			  vstoObject.DisplayAlerts = false;
			  vstoObject.EnableEvents = false;
			  foreach (IReportSheet repeatedSheet in BrDesignTemplate.Instance.ReportBook.ReportSheets.Where(d => d.IsRepeatingSheet == true && d.IsOriginalSheet == true).ToArray())
			  {
				  foreach (IReportSheet generatedReportSheet in repeatedSheet.GeneratedSheetList)
				  {
					  IExcelWorksheet reportSheet = BrSystemTemplate.Instance.ExcelApplication.ExecWb.GetWorkSheet(generatedReportSheet.SheetName);
					  try
					  {
						  if (reportSheet.Visible == XlSheetVisibility.xlSheetVeryHidden)
							  reportSheet.Visible = XlSheetVisibility.xlSheetVisible;
						  reportSheet.Delete();
						  if (BrDesignTemplate.Instance.ReportBook.ReportSheets.Contains(generatedReportSheet))
							  BrDesignTemplate.Instance.ReportBook.ReportSheets.Remove(generatedReportSheet);
					  }
					  catch (ExcelException) //added to catch some cases where sheet could not be deleted
					  {
					  }
					  finally
					  {
						  reportSheet.ReleaseComObject();
					  }
				  }
			  }
		  }
		  catch (COMException e)
		  {
			  throw new ExcelException(e);
		  }
		  finally
		  {
			  vstoObject.DisplayAlerts = displayAlerts;
			  vstoObject.EnableEvents = enableEvents;
		  }
	  }

	  public void RemoveGeneratedExcelSheetsInRemoveList()
	  {
		  try
		  {
			  bool displayAlerts = vstoObject.DisplayAlerts;
			  bool enableEvents = vstoObject.EnableEvents;
			  vstoObject.DisplayAlerts = false;
			  vstoObject.EnableEvents = false;
			  foreach (IExcelWorksheet excelSheets in BrExecutionTemplate.Instance.ExcelSheetsToBeDeleted)
			  {
				  try
				  {

					  if (excelSheets.Visible == XlSheetVisibility.xlSheetVeryHidden)
						  excelSheets.Visible = XlSheetVisibility.xlSheetVisible;
					  excelSheets.Delete();
				  }
				  catch (Exception) { }
				  finally
				  {
					  if (excelSheets != null && Marshal.IsComObject(excelSheets))
						  Marshal.ReleaseComObject(excelSheets);
				  }

			  }
			  vstoObject.DisplayAlerts = displayAlerts;
			  vstoObject.EnableEvents = enableEvents;
		  }
		  catch (COMException e)
		  {
			  throw new ExcelException(e);
		  }
	  }

      /// <summary>
      /// Get / Sets Excel EnableEvents property
      /// </summary>
      public bool EnableEvents
      {
         get
         {
            try
            {
               return vstoObject.EnableEvents;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
         set
         {
            try
            {
               vstoObject.EnableEvents = value;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
      }
      public bool DisplayStatusBar
      {
         get
         {
            try
            {
               return vstoObject.DisplayStatusBar;
            }
            catch (COMException e)
            {
               throw new ExcelException(e);
            }
         }
         set
         {
            try
            {
               vstoObject.DisplayStatusBar = value;
            }
            catch (COMException e)
            {
               throw new ExcelException(e);
            }
         }
      }
      /// <summary>
      /// Get / Set Excel Calculation settings
      /// </summary>
      public Weltador.Application.Br.ExcelInterface.Enumerations.XlCalculation Calculation
      {
         get
         {
            try
            {
					return EnumUtil.ToInterfaceXlCalculation(vstoObject.Calculation);
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
         set
         {
            try
            {
					vstoObject.Calculation = EnumUtil.ToVstoXlCalculation(value);
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
      }

      /// <summary>
      /// Returns specified range object
      /// </summary>
      /// <param name="cell1"></param>
      /// <returns></returns>
      public IExcelRange GetRange( string cell1 )
      {
         try
         {
            return new ExcelRange( vstoObject[cell1, Type.Missing] );
         }
         catch (COMException e)
         {
            throw new ExcelException( e );
         }
      }

      /// <summary>
      /// Get worksheet object
      /// </summary>
      /// <param name="name"></param>
      /// <returns></returns>
      public IExcelWorksheet GetExcelSheet(string name)
      {
		 try
		 {
			 if (execWb.Value == null)
				 execWb.Value = vstoObject.ActiveWorkbook;
			 foreach (ExcelVsto.Worksheet item in execWb.Value.Worksheets)
			 {
				 if (item.Name.Equals(name))
				 {
					 return new ExcelWorksheet(item);
				 }
			 }
			 return null;
		 }
		 catch ( COMException e )
		 {
			 throw new ExcelException( e );
		 }
      }

      public void DeleteWeltadorRangeRanges()
      {
			List<IExcelName> toBeDeleted = new List<IExcelName>();
			ReportTimer.Instance.Start("Delete Ranges", "LogRender");
			foreach (IExcelName name in ExecWb.Names)
			{
				if (name.Name.StartsWith("ifsrange") ||  name.Name.StartsWith("ifsprint"))
				{
					toBeDeleted.Add( name );
				}
			}

			foreach (IExcelName name in toBeDeleted)
			{
				name.Delete();
			}
			ReportTimer.Instance.ReportTime();
      }

	  public void PrintWarningMessageToEndUser(bool tooManyRowsAtServer, bool baPivotDetected)
	  {
		  if (tooManyRowsAtServer | baPivotDetected)
		  {
			  try
			  {
				  ExcelVsto.Range range;
				  foreach (ExcelVsto.Worksheet worksheet in vstoObject.Worksheets)
				  {
					  if (worksheet.Visible == ExcelVsto.XlSheetVisibility.xlSheetVisible)
					  {
						  range = worksheet.Range["A1", "A1"];

						  if (baPivotDetected)
						  {
							  range = worksheet.Range["A1", "A3"];
							  worksheet.Cells[1, 1] = Translations.Instance.MSGBAPIVOTNOTSUPPORTED1;
							  worksheet.Cells[2, 1] = Translations.Instance.MSGBAPIVOTNOTSUPPORTED2;
							  worksheet.Cells[3, 1] = Translations.Instance.MSGBAPIVOTNOTSUPPORTED3;
							  range.Font.Size = 12;
						  }
						  else
						  {
							  worksheet.Cells[1, 1] = Translations.Instance.MSGSERVERROWLIMITREACHED;
							  range.Font.Size = 16;
						  }
						  range.Interior.Color = ColorTranslator.ToOle(Color.White);
						  range.Font.Color = ColorTranslator.ToOle(Color.Red);

						  range.EntireColumn.Hidden = false;
						  range.EntireRow.Hidden = false;
						  range.WrapText = false;
					  }
				  }
			  }
			  catch (COMException e)
			  {
				  throw new ExcelException(e);
			  }
		  }
	  }

	  public int ReleaseComObject()
      {
         try
         {
            return ExcelUtilVsto.ReleaseComObject( vstoObject );
         }
         catch (COMException e)
         {
            throw new ExcelException( e );
         }
      }
      public bool IsComObject()
      {
         try
         {
            return ExcelUtilVsto.IsComObject(vstoObject);
         }
         catch (COMException e)
         {
            throw new ExcelException(e);
         }
      }
      /// <summary>
      /// Turns on and off message prompts that ask for user input.
      /// </summary>
      public bool DisplayAlerts
      {
         get {
            
            try
            {
               return vstoObject.DisplayAlerts;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
         set {
            
            try
            {
               vstoObject.DisplayAlerts = value;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
      }
      public IExcelWorkbook ActiveWorkbook
      {
         get
         {
            try
            {
               return new ExcelWorkbook( vstoObject.ActiveWorkbook );
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
      }

      /// <summary>
      /// A value that determines if Excel screen updates the screen when rows or columns are inserted or deleted 
      /// (and anything else that changes the screen).
      /// true if Excel updates the screen; false if Excel doesn't update the screen until the ScreenUpdating property is set to true. 
      /// Use this property to prevent screen flicker if you need to change the sheet in a way that will be visible on the screen.
      /// </summary>
      public bool ScreenUpdating
      {
         get 
         {
            
            try
            {
               return vstoObject.ScreenUpdating;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
         set 
         {
            
            try
            {
               vstoObject.ScreenUpdating = value;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
      }
      public object ContextObject
      {
         get 
         {
            try
            {
               return vstoObject;
            }
            catch (COMException e)
            {
               throw new ExcelException( e );
            }
         }
      }


      public void SetSheetVisibility( IExcelWorksheet worksheet, XlSheetVisibility visibility, IExcelWorkbook workbook = null )
      {
         try
         {
            if (workbook != null && workbook.ContextObject != null)
                ((ExcelVsto._Workbook)workbook.ContextObject).Activate();
            else
                ((ExcelVsto._Workbook)ExecWb.ContextObject).Activate();
            
            ((ExcelVsto._Worksheet)worksheet.ContextObject).Activate();
            worksheet.Visible = visibility;
         }
         catch (Exception) { }
      }
      /// <summary>
      /// In certain cases we need to remove links to BA in the generated file.
      /// </summary>
      public void RemoveBaConnection()
      {
         ExcelVsto.Workbook workbook = ExecWb.ContextObject as ExcelVsto.Workbook;
         foreach (ExcelVsto.Worksheet sheet in workbook.Worksheets)
         {
            if (sheet.Visible == ExcelVsto.XlSheetVisibility.xlSheetVeryHidden)
            {
               try
               {
                  sheet.Unprotect(Type.Missing);
                  this.SetSheetVisibility(new ExcelWorksheet(sheet), EnumUtil.ToInterfaceXlSheetVisibility(ExcelVsto.XlSheetVisibility.xlSheetHidden));
                  sheet.Delete();
               }
               catch (Exception) { }
            }
         }
         //check whether the current sheet is going to be deleted and activate the first sheet in that case
         try
         {
            ActivateFirstVisibleSheet();
            object customProp = GetPropertyValue(workbook.CustomDocumentProperties, "Item", "WELTADOR BA Client Version");
            if (customProp != null)
               InvokeMethod(customProp, "Delete");
            customProp = GetPropertyValue(workbook.CustomDocumentProperties, "Item", "Solution ID");
            if (customProp != null)
            {
               string customVal = GetPropertyValue(customProp, "Value") as string;
               if (customVal != null && Constants.SolutionIdParamValues.Contains(customVal.ToUpper()))
                  InvokeMethod(customProp, "Delete");
            }
         }
         catch (Exception) { }
      }
      internal static object GetPropertyValue(object source, string name, params object[] parameters)
      {
         try
         {
            return source.GetType().InvokeMember(name, BindingFlags.GetProperty, null, source, parameters);
         }
         catch
         {
            return null;
         }
      }
      private static void InvokeMethod(object source, string name, params object[] parameters)
      {
         try
         {
            source.GetType().InvokeMember(
                         name,
                         BindingFlags.InvokeMethod,
                         null,
                         source,
                         parameters);
         }
         catch
         {
         }
      }

      public IExcelRange Union( IExcelRange r0, IExcelRange r1 )
      {
         return new ExcelRange(vstoObject.Union(r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, r24.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, r24.ContextObject as ExcelVsto.Range, r25.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, r24.ContextObject as ExcelVsto.Range, r25.ContextObject as ExcelVsto.Range, r26.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, r24.ContextObject as ExcelVsto.Range, r25.ContextObject as ExcelVsto.Range, r26.ContextObject as ExcelVsto.Range, r27.ContextObject as ExcelVsto.Range, Type.Missing, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27, IExcelRange r28 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, r24.ContextObject as ExcelVsto.Range, r25.ContextObject as ExcelVsto.Range, r26.ContextObject as ExcelVsto.Range, r27.ContextObject as ExcelVsto.Range, r28.ContextObject as ExcelVsto.Range, Type.Missing ) );
      }
      public IExcelRange Union( IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27, IExcelRange r28, IExcelRange r29 )
      {
         return new ExcelRange( vstoObject.Union( r0.ContextObject as ExcelVsto.Range, r1.ContextObject as ExcelVsto.Range, r2.ContextObject as ExcelVsto.Range, r3.ContextObject as ExcelVsto.Range, r4.ContextObject as ExcelVsto.Range, r5.ContextObject as ExcelVsto.Range, r6.ContextObject as ExcelVsto.Range, r7.ContextObject as ExcelVsto.Range, r8.ContextObject as ExcelVsto.Range, r9.ContextObject as ExcelVsto.Range, r10.ContextObject as ExcelVsto.Range, r11.ContextObject as ExcelVsto.Range, r12.ContextObject as ExcelVsto.Range, r13.ContextObject as ExcelVsto.Range, r14.ContextObject as ExcelVsto.Range, r15.ContextObject as ExcelVsto.Range, r16.ContextObject as ExcelVsto.Range, r17.ContextObject as ExcelVsto.Range, r18.ContextObject as ExcelVsto.Range, r19.ContextObject as ExcelVsto.Range, r20.ContextObject as ExcelVsto.Range, r21.ContextObject as ExcelVsto.Range, r22.ContextObject as ExcelVsto.Range, r23.ContextObject as ExcelVsto.Range, r24.ContextObject as ExcelVsto.Range, r25.ContextObject as ExcelVsto.Range, r26.ContextObject as ExcelVsto.Range, r27.ContextObject as ExcelVsto.Range, r28.ContextObject as ExcelVsto.Range, r29.ContextObject as ExcelVsto.Range ) );
      }

      public Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion GetExcelApplicationVersion()
      {
         try
         {
            if (vstoObject != null && !string.IsNullOrEmpty(vstoObject.Version))
            {
               Version vstVersion = new Version(vstoObject.Version);
               if (vstVersion.Major == 11)
               {
                  return Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2003;
               }
               if (vstVersion.Major == 12)
               {
                  return Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2007;
               }
               if (vstVersion.Major == 14)
               {
                  return Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2010;
               }
               if (vstVersion.Major == 15)
               {
                  return Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2013;
               }
               if (vstVersion.Major == 16)
               {
                  return Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Excel2016;
               }
            }
            return Weltador.Application.Br.ExcelInterface.Enumerations.ExcelApplicationVersion.Unknown;
         }
         catch (COMException e)
         {
            throw new ExcelException(e);
         }
      }

      public string ReFormatAddressForLocalLanguage(string sourceDataIn)
      {
         string sourceData = sourceDataIn;
         string worksheetName = sourceData.IndexOf('!') != -1 ? sourceData.Substring(0, sourceData.IndexOf('!')) : string.Empty;
         string rcPortionOfSourceData = sourceData.IndexOf('!') != -1 ? sourceData.Substring(sourceData.IndexOf('!')) : sourceData;
         char[] rcNotationCharArry = Core.DesignModel.NameManager.GetLocalizedExcelRcNotations(worksheetName);
         rcPortionOfSourceData = rcPortionOfSourceData.Replace('R', rcNotationCharArry[0]);
         rcPortionOfSourceData = rcPortionOfSourceData.Replace('C', rcNotationCharArry[1]);
         sourceData = worksheetName + rcPortionOfSourceData;
         return sourceData;
      }

      public string FormatSourceDataForLocalLanguage(string sourceDataIn)
      {
         string sourceData = sourceDataIn;
         string worksheetName = sourceData.IndexOf('!') != -1 ? sourceData.Substring(0, sourceData.IndexOf('!')) : string.Empty;
         string rcPortionOfSourceData = sourceData.IndexOf('!') != -1 ? sourceData.Substring(sourceData.IndexOf('!')) : sourceData;
         char[] rcNotationCharArry = Core.DesignModel.NameManager.GetLocalizedExcelRcNotations(worksheetName);
         rcPortionOfSourceData = rcPortionOfSourceData.Replace(rcNotationCharArry[0], 'R');
         rcPortionOfSourceData = rcPortionOfSourceData.Replace(rcNotationCharArry[1], 'C');
         sourceData = worksheetName + rcPortionOfSourceData;
         return sourceData;
      }

        public string ConvertFormula(string formula, Weltador.Application.Br.ExcelInterface.Enumerations.XlReferenceStyle fromReferenceStyle, Weltador.Application.Br.ExcelInterface.Enumerations.XlReferenceStyle toReferenceStyle, Weltador.Application.Br.ExcelInterface.Enumerations.XlReferenceType referenceType)
        {
            try
            {
                return vstoObject.ConvertFormula(formula, EnumUtil.ToVstoXlReferenceStyle(fromReferenceStyle), EnumUtil.ToVstoXlReferenceStyle(toReferenceStyle), EnumUtil.ToVstoXlReferenceType(referenceType));
            }
            catch (COMException e)
            {
                throw new ExcelException(e);
            }
        }

      public string GetDataTableFunctionName()
      {
         string funcName = "=TABLE(";
         try
         {
            if (BrDesignTemplate.Instance.TemporaryDataTableSheet != null)
            {
               ExcelVsto.Worksheet tempDataTableSheet = BrDesignTemplate.Instance.TemporaryDataTableSheet.ContextObject as ExcelVsto.Worksheet;
               tempDataTableSheet.Cells[2, 2] = "100";
               tempDataTableSheet.Cells[2, 3] = "1";
               tempDataTableSheet.Cells[3, 3] = "=B2*C2";
               tempDataTableSheet.Cells[4, 2] = "1";
               ExcelVsto.Range rangeToPerform = tempDataTableSheet.Range["B3", "C4"];
               rangeToPerform.Table(Type.Missing, tempDataTableSheet.Cells[2, 3]);
               funcName = (string)rangeToPerform.Formula[2, 2];
               funcName = funcName.Substring(0, funcName.IndexOf('(') + 1);
            }
         }
         catch (COMException)
         {
            return funcName;
         }
         return funcName;
      }


      public void ChangeToDesignMode()
      {
         try
         {
            ExcelVsto.XlCalculation defaultCalculationMode = vstoObject.Calculation;
            bool scrUpdating = vstoObject.ScreenUpdating;

            try
            {
               vstoObject.Calculation = ExcelVsto.XlCalculation.xlCalculationManual;
               // Turn off screen updates
               vstoObject.ScreenUpdating = false;

               System.Collections.ArrayList alPivots = new System.Collections.ArrayList(BrDesignTemplate.Instance.ReportBook.PivotCollection.Values);
               alPivots.Sort();
            }
            catch (Exception exp)
            {
               ErrorManager.Report( exp );
            }

            // Restore calc mode
            vstoObject.Calculation = defaultCalculationMode;
            // Restore screen updating
            vstoObject.ScreenUpdating = scrUpdating;
         }
         catch (COMException e)
         {
            throw new ExcelException(e);
         }

      }

      public void EnableCalculation(bool value)
      {
         foreach (IExcelWorksheet item in ExecWb.WorkSheets)
         {
            ((ExcelVsto.Worksheet)item.ContextObject).EnableCalculation = value;
         }
      }

      /// <summary>
      /// Copies the specified source sheet to the specified destination sheet. 
      /// The destination sheet is overwritten with the contents from the source sheet.
      /// </summary>
      /// <param name="src">Sheet to be copied</param>
      /// <param name="dest">Sheet to be overwritten with the contents copied</param>
      public void CopySheetContent(IExcelWorksheet src, ref IExcelWorksheet dest)
      {
         Copy(src, ref dest);

      }

         /// <summary>
      /// Release the memory 
      /// </summary>
      public void ReleaseMemory()
      {
            execWb.Value = null;
		  Marshal.FinalReleaseComObject( vstoObject );
      }
		#endregion  //Public Methods
	}
}
