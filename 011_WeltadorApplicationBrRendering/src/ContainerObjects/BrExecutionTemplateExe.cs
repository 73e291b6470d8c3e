/*
 * Runs a report from a cached DSRD in Excel, processes a DSRD before printing, and undoes
 * structure repeaters flagged as auto-added on design sheets. ExecuteWithCachedDsrd suspends
 * Excel's cursor, screen updating, events and calculation around
 * ReportExecutionMgr.RenderCachedDsrd. When rendering returns no exception, it marks the "_DSRD__"
 * sheet as rendered. ExecuteReportOnLoad calls it through Instance only while BrStateUtil reports
 * a cached DSRD that has not been rendered. RestoreFromBackedUpSheetForDynamicStructures deletes
 * the inserted Excel rows, resets repeater ranges and links, then copies the backup sheet back and
 * removes row groupings.
 */
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.Dsod;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Operations;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.ExcelInterface;
using System;
using System.Collections.Generic;
using Weltador.Application.Br.Generation;
using Weltador.Application.Br.Generation.BusinessObjects;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.Rendering.ContainerObjects
{
	/// <summary>
	/// Executable template for rendering and executing framework.
	/// </summary>
	internal class BrExecutionTemplateExe:
		BrExecutionTemplate
	{
		/// <summary>
		/// Executes designer based on the cached DSRD information.
		/// </summary>
		/// <param name="operations">report_loader interface adapter.</param>
		/// <param name="uiCallback">report_loader import/export callback ui.</param>
		public override void ExecuteWithCachedDsrd(IReportLoaderOperations operations,IUiCallback uiCallback)
		{
			IExcelApplication application = BrSystemTemplate.Instance.ExcelApplication;
			// The original cursor is captured before any change so the finally block can put it
			// back whatever happens.
			XlMousePointer mousePointer = application.Cursor;
			try
			{
				// Excel is put into a quiet state for the render. These settings are undone after
				// the try block, which is reached on success and after a caught and reported
				// exception.
				application.Cursor = XlMousePointer.WaitPointer;
				application.ScreenUpdating = false;
				application.EnableEvents = false;
				application.Calculation = XlCalculation.Manual;
				application.EnableCalculation(false);
				BrStateUtil.ReportInProgress = true;

				Exception exception = null;
				// RenderCachedDsrd reports failure through the ref parameter instead of throwing.
				// A null value afterwards means success.
				ReportExecutionMgr.RenderCachedDsrd(ref exception,operations,uiCallback);
				if(exception != null)
				{
					ErrorManager.Report(exception);
				}
				else
				{
					// The DSRD sheet is cleared only after a successful render, so a failed run
					// leaves its contents in place.
					ClearDsrdSheetAndSetToRendered(application);
				}
			}
			catch(Exception exc)
			{
				// Exceptions thrown here are reported rather than rethrown, so the restore steps
				// below still run.
				ErrorManager.Report(exc);
			}
			finally
			{
				application.Cursor = mousePointer;
			}

			// These steps sit outside the finally block and reverse the settings made at the start
			// of the try block.
			application.EnableCalculation(true);
			application.Calculation = XlCalculation.Automatic;
			application.ScreenUpdating = true;
			application.EnableEvents = true;
			BrStateUtil.ReportInProgress = false;
		}

		/// <summary>
		/// Clears the DSRD sheet and sets the _DSRD__ work sheet to rendered.
		/// </summary>
		/// <param name="application">Application container.</param>
		private void ClearDsrdSheetAndSetToRendered(IExcelApplication application)
		{
			foreach(IExcelWorksheet worksheet in application.ExecWb.WorkSheets)
			{
				// Every worksheet in ExecWb is compared by exact, case-sensitive name. Each match
				// is emptied and gets a marker in cell A1.
				if(worksheet.Name.Equals("_DSRD__"))
				{
					worksheet.Cells().Clear();
					worksheet.Cells(1,1).Value2 = "ReportRenderd";
				}
			}
		}
		/// <summary>
		/// Processes the information in DSRD objec and prints to sheet.
		/// </summary>
		/// <param name="exception">Exception if fails.</param>
		/// <param name="operations">report_loader interface adapter.</param>
		/// <param name="dsrd">Dsrd object in which data stored.</param>
		/// <param name="dsodTemplate">Dsod object.</param>
		/// <param name="physicalDatasets">List of physical datasets.</param>
		/// <param name="reportDataSetCount">Number of datasets.</param>
		/// <param name="generator">Report structure generator.</param>
		/// <param name="opearations">IReportLoaderOperations interface adapter.</param>
		/// <returns>True if success.</returns>
		public override bool ProcessDsrdAndPrintReport(ref Exception exception,
											 IReportLoaderOperations operations,
											 Dsrd dsrd,
											 DesignDsodTemplate dsodTemplate,
											 List<IDataSetDefinitionGeneric> physicalDatasets,
											 int reportDataSetCount,
											 ReportGeneratorBase generator,
											 IReportLoaderOperations opearations)
		{			
			// Parameters and source types are read into the dsrd before structure repeaters are
			// generated, and PrintReport then uses the prepared object. The returned bool comes
			// straight from PrintReport, and its error comes back through exception.
			ReportExecutionMgr.ReadParameters(dsrd);

			ReportExecutionMgr.ReadSourceTypes(dsrd);
			StructureControllerUtil.AutoGenerateStructureRepeaters(dsrd);
			return ReportExecutionMgr.PrintReport(dsrd,dsodTemplate,physicalDatasets,
													  ref exception,reportDataSetCount,generator,operations);
		}

		/// <summary>
		/// Executes the report columns in the DSRD first-time loaded in the designer.
		/// </summary>
		/// <param name="uiCallback">Callback ui in report_loader interface.</param>
		/// <param name="operations">report_loader interface adapter.</param>
		public override void ExecuteReportOnLoad(IUiCallback uiCallback,
									   IReportLoaderOperations operations)
		{
			// Nothing runs when no DSRD is cached, and a report that is already rendered is not
			// rendered again.
			if(BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered)
			{
				Instance.ExecuteWithCachedDsrd(operations,uiCallback);
			}
		}

		/// <summary>
		/// Restore from backed up sheet for dynamic structures.
		/// </summary>
		public override void RestoreFromBackedUpSheetForDynamicStructures()
		{
			for(int k = 0;
				k < BrDesignTemplate.Instance.ReportBook.ReportSheets.Count;
				k ++)
			{

				ReportSheet sheet = (ReportSheet)BrDesignTemplate.Instance.ReportBook.ReportSheets[k];
				// Only ordinary sheets and the original of a repeating sheet are restored;
				// repeated copies are skipped.
				if(!sheet.IsRepeatingSheet || sheet.IsOriginalSheet)
				{
					IExcelWorksheet designSheet = sheet.ExcelDesignSheet;
					designSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(designSheet.Name);

					int maxDynamicGroupings = 0;
					bool dynamicStructuresAdded = false;
					// Protection is lifted for the row edits and put back at the end of this
					// sheet's pass.
					ProtectionUtil.ForcedUnprotect(sheet.ExcelDesignSheet);

					for(int drIx = 0;
						drIx < sheet.DesignSectionRows.DesignRows.Count;drIx++)
					{
						DesignRow designRow = (DesignRow)sheet.DesignSectionRows.DesignRows[drIx];
						// Only rows flagged with auto-added structure repeaters need restoring.
						if(!designRow.AutoStructureRepeatersAdded)
						{
							continue;
						}

						dynamicStructuresAdded = true;

						BrDesignTemplate.Instance.DynamicStructuresDesginRestored = true;

						// The loop walks backwards because RemoveAt shrinks the list, which keeps
						// the indices still to visit valid.
						for(int drrIx = designRow.Repeaters.Count - 1;
							drrIx >= 0;drrIx--)
						{
							DesignSectionRepeater designSectionRepeater =
								(DesignSectionRepeater)designRow.Repeaters[drrIx];

							if(designSectionRepeater.AutoAddedStructureRepeater && designSectionRepeater.IsStructureRepeater)
							{
								// The repeater leaves both the row's list and the section's list.
								// The local reference is still used below to undo its inserted
								// rows.
								designRow.Repeaters.RemoveAt(drrIx);

								sheet.DesignSectionRows.Repeaters.Remove(designSectionRepeater);
							}

							if(designSectionRepeater.NumberOfRepeatersAdded > 0)
							{
								BrDesignTemplate.Instance.NumberOfRepeatersAddedAbove(
									designRow,drrIx);

								// The range covers the rows inserted after OriginalFrom. For
								// example, OriginalFrom 10 and NumberOfRepeatersAdded 3 give rows
								// 11 to 13.
								IExcelRange deletedRange = designSheet.GetRange(designSheet.Cells(designSectionRepeater.OriginalFrom + 1,1),
																				designSheet.Cells(designSectionRepeater.OriginalFrom + designSectionRepeater.NumberOfRepeatersAdded,1)).EntireRow;
								
								// The sheet model is shifted by minus the inserted count before
								// Excel deletes the same rows with an upward shift.
								sheet.InsertDeleteExcelLines(deletedRange.Row,designSectionRepeater.NumberOfRepeatersAdded*-1,DesignType.DesignRows,true);

								deletedRange.EntireRow.Delete(XlDeleteShiftDirection.Up);												
								designSectionRepeater.NumberOfRepeatersAdded = 0;
								designSectionRepeater.NodeLevelValue = designSectionRepeater.OriginalNodeLevelVal;
								designSectionRepeater.NodeCriteria = designSectionRepeater.OriginalNodeCriteria;
							}

							// When both bounds are zero, the repeater is treated as having no
							// recorded range and keeps its current lines.
							if(designSectionRepeater.OriginalFrom != 0 ||
								designSectionRepeater.OriginalTo != 0)
							{
								designSectionRepeater.FirstLine = designSectionRepeater.OriginalFrom;
								designSectionRepeater.LastLine = designSectionRepeater.OriginalTo;
							}												
						}

						for(int i = 0;i < designRow.Repeaters.Count;i++)
						{
							DesignSectionRepeater designSectionRepeater = (DesignSectionRepeater)designRow.Repeaters[i];
							// Levels are renumbered from 1 and each repeater is chained to the
							// next. With three repeaters, the levels are 1, 2, 3 and the first two
							// get MNext set. The last keeps whatever MNext it had.
							designSectionRepeater.MLevel = i + 1;
							if(i <= designRow.Repeaters.Count - 2)
							{
								DesignSectionRepeater designSectionRepeaterLast =  
									(DesignSectionRepeater)designRow.Repeaters[i + 1];
								designSectionRepeater.MNext = designSectionRepeaterLast;
							}
						}

						// Clearing the flag makes a repeated call skip this row.
						designRow.AutoStructureRepeatersAdded = false;

						if(maxDynamicGroupings < designRow.TotalNumberOfDynamicGroupings)
						{
							// The largest grouping count on the sheet decides how many ungroup
							// passes run below.
							maxDynamicGroupings = designRow.TotalNumberOfDynamicGroupings;
						}
					}
					if(dynamicStructuresAdded)
					{
						string backupSheetName = "__dy_str_backup_" + sheet.SheetName;
						IExcelWorksheet backupSheet = BrSystemTemplate.Instance.ExcelApplication.GetExcelSheet(backupSheetName);
						// Without a backup sheet, the current design sheet content is kept as is.
						if(backupSheet != null)
						{
							designSheet.ClearSheet();
							BrSystemTemplate.Instance.ExcelApplication.Copy(
								backupSheet,ref designSheet);
						}

						designSheet.ExpandRowGroupings();

						IExcelRange usedRange = designSheet.UsedRange;
						// Each pass removes one outline level. Errors are swallowed, for example
						// once no grouping is left to remove.
						for(int groupingLevel = 0; groupingLevel < maxDynamicGroupings; groupingLevel++)
						{
							try
							{
								usedRange.EntireRow.Ungroup();
							}
							catch{}
						}

						// A very hidden sheet cannot be unhidden from Excel's own interface, so
						// another visible sheet is activated instead.
						designSheet.Visible = XlSheetVisibility.xlSheetVeryHidden;
						BrSystemTemplate.Instance.ExcelApplication.ActivateFirstVisibleSheet();
					}
					ProtectionUtil.ForcedProtect(sheet.ExcelDesignSheet);
				}
			}
		}

	}
}
