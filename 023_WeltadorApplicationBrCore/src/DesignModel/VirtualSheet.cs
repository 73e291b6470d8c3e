using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel
{
	public class VirtualSheet
	{
		/// <summary>
		/// The number of columns in the virtual sheet
		/// </summary>
		private int mColCount;
		/// <summary>
		/// Index number of the first column
		/// </summary>
		private int mColFirst;
		/// <summary>
		/// The number of rows in the virtual sheet
		/// </summary>
		private int mRowCount;
		/// <summary>
		/// Index number of the first row
		/// </summary>
		private int mRowFirst;
		private object[,] mRows;
		private bool hasFormulaOnlyOnFirstCell;

		/// <summary>
		/// Create an empty virtual sheet model with the number of rows and columns specified
		/// </summary>
		/// <param name="rowCount"></param>
		/// <param name="colCount"></param>
		public VirtualSheet(int rowCount, int colCount)
		{
			mColCount = colCount;
			mRowCount = rowCount;
			// Lower bounds of 1 in both dimensions match the 1-based arrays Excel returns, so Get
			// and Set index alike for every source.
			int[] rowLocs = new int[2] { 1, 1 }; // lowerbound 1,1 for both rows and columns
			int[] colSizes = new int[2] { mRowCount, mColCount };
			mRows = (object[,]) Array.CreateInstance(typeof(Object), colSizes, rowLocs);
			for (int i = 0; i < mRowCount; i++) {
				for (int j = 0; j < mColCount; j++) {
					mRows[i + 1, j + 1] = null;
				}
			}
			mRowFirst = mRows.GetLowerBound(0);
			mColFirst = mRows.GetLowerBound(1);
		}

		/// <summary>
		/// Creates a virtual sheet model from a real existing excel sheet, it will read all values from the sheet and copy them into an array,
		/// it will indexes of the array starting from 1, which is the conventionally used by excel
		/// </summary>
		/// <param name="sheet">The sheet object from  Excel API</param>
		/// <param name="readFormula">whether to read the formula or not</param>
		public VirtualSheet(IExcelWorksheet sheet, bool readFormula, int maxRowCount = -1, int maxColCount = -1, bool replaceWritebackData = false)
		{
			int lastRow = 1;
			int lastColumn = 1;
			List<string> excludedNames = new List<string>();
			// These names are skipped for unprotecting and for removing invalid functions, but
			// their cells are still read.
			excludedNames.Add("_DSRD__");
			excludedNames.Add("_DesignSerializedSheet_");
			excludedNames.Add("_TemporaryDataTableSheet_");
			IExcelRange used = sheet.UsedRange;
			
			if (!excludedNames.Contains(sheet.Name))
			{
				if (sheet.IsProtectionSet() && BrStateUtil.RenderedThroughBars)
					ProtectionUtil.ForcedUnprotect(sheet);
				used.RemoveInvalidWeltadorFunction();
			}
			// Last used row and column in sheet coordinates; a used range starting at row 3 with 5
			// rows ends at row 7.
			lastRow = used.Row + used.GetRowCount() - 1;
			lastColumn = used.Column + used.GetColumnCount() - 1;

			IExcelRange excelRange;
			// A positive size on both axes overrides the used range; the read always starts at A1.
			if (maxRowCount > 0 && maxColCount > 0)
				excelRange = sheet.GetRange(sheet.Cells(1, 1), sheet.Cells(maxRowCount, maxColCount));
			else
				excelRange = sheet.GetRange(sheet.Cells(1, 1), sheet.Cells(lastRow, lastColumn));

			object values = excelRange.Value2;

			// A one-cell range returns a scalar, not an array, so that case goes to the else
			// branch.
			if (values is object[,])
			{
				if (!replaceWritebackData)
					mRows = (object[,])values;
				else
					mRows = (object[,])excelRange.Formula;

				if (mRows != null)
				{
					mRowFirst = mRows.GetLowerBound(0);
					mColFirst = mRows.GetLowerBound(1);

					// With the 1-based arrays Excel returns, the upper bound equals the count.
					mRowCount = mRows.GetUpperBound(0);
					mColCount = mRows.GetUpperBound(1);
				}
				else
				{
					mRowCount = 0;
					mColCount = 0;
					mRowFirst = 0;
					mColFirst = 0;
				}

				if (readFormula && mRows != null)
				{
					object[,] f = (object[,]) excelRange.Formula;
					// Formulas replace the values only for cells whose formula starts with "=" and
					// is not a bare "="; other cells keep the values read.
					for (int i = 0; i < mRowCount; i++) {
						for (int j = 0; j < mColCount; j++) {
							object tempFormula = f[i + mRowFirst, j + mColFirst];
							if (tempFormula is string && ((string)tempFormula).StartsWith("=") && (string)tempFormula != "=") {
								tempFormula = FormulaUtil.ResolveRepItemFunction((string)tempFormula);
								mRows[i + mRowFirst, j + mColFirst] = (string)tempFormula;

								string checkParameter = (string)tempFormula;
								if (checkParameter.Contains("IFSREPPARAM")) {
									var range = sheet.GetRange(i + mRowFirst, j + mColFirst);
									// Parameter cells are passed on so their number format can
									// decide how dates are written.
									CheckParameters(checkParameter, i, j, mRowFirst, mColFirst, ref mRows, range);
								}
							}
						}
					}
				}
			}
			else 
			{
				object objValue = excelRange.Value2;
				if(readFormula && objValue != null) {
					object tempFormula = excelRange.Formula;
					if (tempFormula is string && ((string)tempFormula).StartsWith("=") && (string)tempFormula != "=") {
						tempFormula = FormulaUtil.ResolveRepItemFunction((string)tempFormula);
					
						// This array is 0-based, unlike the others, which is why Get and Set
						// special-case hasFormulaOnlyOnFirstCell and go to [0,0].
						mRows = new object[1,1];
						mRows[0,0] = (string)tempFormula;
				
						mRowFirst = mRows.GetLowerBound(0);
						mColFirst = mRows.GetLowerBound(1);
					
						mRowCount = mRows.GetUpperBound(0);
						mColCount = mRows.GetUpperBound(1);

						string checkParameter = (string)tempFormula;
						if (checkParameter.Contains("IFSREPPARAM")) {
							CheckParameters(checkParameter, 0, 0, 0, 0, ref mRows, excelRange);	
						}
					
						// When the single cell is empty or holds no formula, mRows stays null and
						// Get returns null.
						hasFormulaOnlyOnFirstCell = true;
					}
				}
			}
		}

		/// <summary>
		/// Copies a part of the source virtual sheet into a new sheet.
		/// </summary>
		/// <param name="source">The source sheet to copy from</param>
		/// <param name="rowStart">The top left row to start copying from</param>
		/// <param name="colStart">The top left column to start copying from</param>
		/// <param name="rowStop">The bottom right row to end copying from</param>
		/// <param name="colStop">The bottom right column to end copying from</param>
		public VirtualSheet(VirtualSheet source, int rowStart, int colStart, int rowStop, int colStop)
		{
			// Bounds are inclusive and 1-based on the source, so rows 3 to 5 give a count of 3.
			mRowCount = rowStop - rowStart + 1;
			mColCount = colStop - colStart + 1;

			int[] colSizes = new int[2] { mRowCount, mColCount };
			int[] rowLocs = new int[2] { 1, 1 }; // lowerbound 1,1 for both rows and columns
			mRows = (object[,]) Array.CreateInstance(typeof(Object), colSizes, rowLocs);
			mRowFirst = mRows.GetLowerBound(0);
			mColFirst = mRows.GetLowerBound(1);

			for (int i = 0; i < mRowCount; i++)
			{
				for (int j = 0; j < mColCount; j++)
				{
					object temp = source.mRows[rowStart + i, colStart + j];
					mRows[i + 1, j + 1] = temp;
				}
			}
		}

		/// <summary>
		/// Constructor used for mondrian repeats to create a virtual sheet object out of rows received from mondrian jar
		/// </summary>
		/// <param name="excelSheet"></param>
		/// <param name="cRows"></param>
		public VirtualSheet(IExcelWorksheet excelSheet, object[,] cRows)
		{
			if (cRows == null)
			{
				// A null input leaves mRows null and all counts at zero.
				return;
			}
			// cRows is 0-based; it is copied into a 1-based array so indexing matches the
			// Excel-read constructor.
			this.mRowCount = cRows.GetUpperBound(0) + 1;
			this.mColCount = cRows.GetUpperBound(1) + 1;
			this.mRowFirst = 1;
			this.mColFirst = 1;

			if (mRowCount != 1 || mColCount != 1)
			{
				mRows = (object[,])Array.CreateInstance(typeof(object), new int[] { mRowCount, mColCount }, new int[] { mRowFirst, mColFirst });
				for (int i = 0; i < mRowCount; i++)
				{
					for (int j = 0; j < mColCount; j++)
					{
						mRows[i + 1, j + 1] = cRows[i, j];
					}
				}
				object[,] f = mRows;
				for (int i = 0; i < mRowCount; i++) {
					for (int j = 0; j < mColCount; j++) {
						string checkString = f[i + mRowFirst, j + mColFirst] as string;
						if (!string.IsNullOrWhiteSpace(checkString) && checkString.StartsWith("=") && checkString != "=") {
							checkString = FormulaUtil.ResolveRepItemFunction(checkString);
							mRows[i + mRowFirst, j + mColFirst] = checkString;

							string checkParameter = checkString;
							if (checkParameter.Contains("IFSREPPARAM"))
							{
								var range = excelSheet.GetRange(i + mRowFirst, j + mColFirst);
								CheckParameters(checkParameter, i, j, mRowFirst, mColFirst, ref mRows, range);
							}
						}
					}
				}
			}
			else
			{
				object temp = cRows [0,0];
				if (temp != null) {
					string ses = temp as string;
					if (!string.IsNullOrWhiteSpace(ses) && ses.StartsWith("=") && ses != "=") {
						ses = FormulaUtil.ResolveRepItemFunction(ses);
						mRows = new object[1,1];
						mRows[0,0] = ses;

						string checkParameter = ses;
						if (checkParameter.Contains("IFSREPPARAM")) {
							var range = excelSheet.GetRange(1, 1);
							CheckParameters(checkParameter, 0, 0, 0, 0, ref mRows, range);		
						}
					
						hasFormulaOnlyOnFirstCell = true;
					}
				}
			}
		}

		/// <summary>
		/// Number of rows in the virtual sheet
		/// </summary>
		public int RowCount {
			get { return mRowCount; }
		}

		/// <summary>
		/// Number of columns in the virtual sheet
		/// </summary>
		public int ColCount {
			get { return mColCount; }
		}

		/// <summary>
		/// The array contains the raw values and formulas of the entire sheet
		/// searching and replacing should be done on this instead of on virtual sheets independently
		/// </summary>
		public object[,] UsedRange {
			get { return mRows; }
		}

		/// <summary>
		/// Gets the content of the virtual sheet at row, column
		/// </summary>
		/// <param name="row">Row number that corresponds to the row in excel</param>
		/// <param name="col">Column number that corresponds to the column in excel</param>
		/// <returns></returns>
		public object Get(int row, int col)
		{
			if (mRows == null)
			{
				return null;
			}

			if (this.hasFormulaOnlyOnFirstCell)
			{
				return mRows[0, 0];
			}

			// Compares against counts, which equal the upper bounds only while the array is
			// 1-based.
			if (row > RowCount || col > ColCount)
			{
				return null;
			}

			if (row < mRowFirst || col < mColFirst)
			{
				return null;
			}

			return mRows[row + mRowFirst - 1, col + mColFirst - 1];
		}

		/// <summary>
		/// Uploads the entire virtual sheet into an actuall excel sheet using batch update
		/// </summary>
		/// <param name="sheet">A reference to the actual sheet to upload to</param>
		/// <param name="rowStart">The row to start printing at</param>
		/// <param name="colStart">The column to start printing at</param>
		public void Print(IExcelWorksheet sheet, int rowStart, int colStart, bool replaceWritebackData = false)
		{
			try
			{
				// Counts are never negative, so this always passes.
				if (this.RowCount >= 0 && this.ColCount >= 0)
				{
					IExcelRange to = null;
					if (this.hasFormulaOnlyOnFirstCell)
					{
						to = sheet.GetRange(sheet.Cells(1, 1), sheet.Cells(1, 1));
					}
					else
					{
						// The target range has the full array size starting at rowStart and
						// colStart.
						to = sheet.GetRange(sheet.Cells(rowStart, colStart), sheet.Cells(rowStart + this.mRowCount - 1, colStart + this.mColCount - 1));
					}
				
					try
					{
						// On a pivot cell nothing is written here; if the check itself throws, the
						// write is tried anyway.
						if (!to.IsPivotCell())
						{
							if(!replaceWritebackData)
								to.Value2 = mRows;
							else
								to.Formula = mRows;
						}
					}
					catch (Exception)
					{
						if (!replaceWritebackData)
							to.Value2 = mRows;
						else
							to.Formula = mRows;
					}
					to.ReleaseComObject();
				}
			}
			catch (Exception)
			{
				// A single cell that fails even alone gets an error text in its place and stops
				// recursing.
				if (this.RowCount == 1 && this.ColCount == 1)
				{
					try
					{
						IExcelRange error = sheet.GetRange(sheet.GetRange(rowStart, colStart), sheet.GetRange(rowStart, colStart));
						error.Value2 = string.Format(Translations.Instance.MSGVIRTUALSHEETPRINTEXP, mRows[1, 1].ToString());
						error.ReleaseComObject();
					}
					catch (Exception)
					{
						//Wee need to ignore this
					}
					return;
				}
				// On failure the block is split into up to four quadrants, each printed in turn,
				// so one bad cell only costs its own quadrant. A 5x4 block gives 2x2, 2x2, 3x2 and
				// 3x2 parts.
				int mrDiv = this.RowCount / 2;
				int rHSTR = this.RowCount;
				int mcDiv = this.ColCount / 2;
				int cHSTR = this.ColCount;
				if (mrDiv >= 1 && mcDiv >= 1)
				{
					VirtualSheet seg = new VirtualSheet(this, 1, 1, mrDiv, mcDiv);
					// Parts are always printed as values, even when the failed call was writing
					// formulas.
					seg.Print(sheet, rowStart, colStart, false);
				}
				if (mrDiv >= 1 && mcDiv < cHSTR)
				{
					VirtualSheet seg = new VirtualSheet(this, 1, mcDiv + 1, mrDiv, cHSTR);
					seg.Print(sheet, rowStart, colStart + mcDiv, false);
				}
				if (mrDiv < rHSTR && mcDiv >= 1)
				{
					VirtualSheet seg = new VirtualSheet(this, mrDiv + 1, 1, rHSTR, mcDiv);
					seg.Print(sheet, rowStart + mrDiv, colStart, false);
				}
				if (mrDiv < rHSTR && mcDiv < cHSTR)
				{
					VirtualSheet seg = new VirtualSheet(this, mrDiv + 1, mcDiv + 1, rHSTR, cHSTR);
					seg.Print(sheet, rowStart + mrDiv, colStart + mcDiv, false);
				}
			}
		}
		/// <summary>
		/// Sets the value at a specific row and column in the virtual sheet
		/// </summary>
		/// <param name="row">Row number that corresponds to the row in excel</param>
		/// <param name="col">Column number that corresponds to the column in excel</param>
		/// <param name="value">The value to set, must be a valid excel value type</param>
		public void Set(int row, int col, object value)
		{
			if (hasFormulaOnlyOnFirstCell)
			{
				mRows[0, 0] = value;
				return;
			}
			if (row >= 1 && row <= mRowCount && col >= 1 && col <= mColCount)
			{
				mRows[row + mRowFirst - 1, col + mColFirst - 1] = value;
			}
		}

		public void SetEntireSheet(object[,] value)
		{
			this.mRows = value;
		}

		private string CheckParameter(string checkParameter, IExcelRange parameterCell, out ReportParameter outParameter, ref bool singleValue)
		{
			outParameter = null;
			singleValue = true;
			// REF: "=IFSREPPARAM(" + repParam.Name + "." + parameter + ")";
			string paramReplaceString = string.Empty;
			// Expects "=IFSREPPARAM(Name.Part)"; the name lies between the opening bracket and the
			// first dot, and the part drops the closing bracket and one more character from the
			// end.
			int breakpoint = checkParameter.IndexOf(".");
			int startIndex = "=IFSREPPARAM(".Length;
			string parameterName = checkParameter.Substring(startIndex, breakpoint - startIndex);
			string partName = checkParameter.Substring(breakpoint + 1, checkParameter.Length - (breakpoint + 3));
			ReportParameterValue parameter = null;
			if (BrExecutionTemplate.Instance.ParamInputs.ContainsKey(parameterName))
			{
				parameter = BrExecutionTemplate.Instance.ParamInputs[parameterName];
			}
			ReportParameter parameterInputDef = BrExecutionContext.ParameterUtil.GetParameterByName(parameterName);
			if (parameterInputDef == null)
			{
				return paramReplaceString;
			}
			if (parameter != null)
			{
				if (partName == "Name")
				{
					paramReplaceString = parameter.Name;
				}
				else if (partName == "Value")
				{
					if(parameterInputDef.MultiValue)
						parameter.Value = parameter.Value.Replace(";", System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);

					paramReplaceString = parameter.Value;
				}
				else
				{
					if (parameterInputDef.DisplayItemValues.Count > 0)
					{
						object value = parameterInputDef.DisplayItemValues[partName];
						if (value != null)
						{
							paramReplaceString = value.ToString();
						}
						else
						{
							//proper error state, this parameter is not available
							paramReplaceString = "";
						}
					}
					else
					{
						paramReplaceString = "";
					}
				}
			}
			else
			{
				// A defined parameter without an input gives an error text rather than an empty
				// value.
				paramReplaceString = Translations.Instance.MSGERROR;
			}

			if (partName == "Value")
			{
				outParameter = parameterInputDef;
				paramReplaceString = FormatParameterDisplayValue(paramReplaceString, parameterInputDef, parameterCell, ref singleValue);
			}
			else
			{
				// Anything other than Value becomes a quoted string literal in the formula.
				paramReplaceString = "\"" + paramReplaceString + "\"";
			}
			return paramReplaceString;
		}

		private void CheckParameters(string formula, int row, int col, int rowFirst, int colFirst, ref object[,] rows, IExcelRange parameterCell)
		{
			var matches = Regex.Matches(formula, @"IFSREPPARAM\([\w\.\""]+\)", RegexOptions.IgnoreCase);
			int lastLength = 0;
			foreach (Match match in matches)
			{
				foreach (Group check in match.Groups)
				{
					if (check.Value.StartsWith("IFSREPPARAM"))
					{
						ReportParameter parameter;
						bool isSingleParameterValue = true;
						string replacement = CheckParameter(check.Value, parameterCell, out parameter, ref isSingleParameterValue);
						// Keeps the length of the latest replacement; over 255 characters triggers
						// the rewrite below.
						lastLength = replacement.Length;
						if (isSingleParameterValue && parameter != null)
						{
							if (parameter.DataType == Datatype.TypeDate || parameter.DataType == Datatype.TypeNumber)
							{
								// A lone number or date parameter loses its leading "=" so the
								// cell gets a constant instead of a formula.
								if (formula.StartsWith("=IFSREPPARAM"))
								{
									formula = formula.TrimStart('=');
								}
							}
						}
						formula = formula.Replace(check.Value, replacement);

						if(!isSingleParameterValue && lastLength > 255)
						{
							// This rewrite swaps separators and strips the "=" and quotes, leaving
							// plain text instead of a formula.
							formula = formula.Replace(',', ';');
							formula = formula.TrimStart('=', '"');
							formula = formula.TrimEnd('"');
							formula = formula.Replace(check.Value, replacement);
						}
					}
				}
			}
			rows[row + rowFirst, col + colFirst] = formula;
		}

		private string FormatParameterDisplayValue(string result, ReportParameter parameter, IExcelRange parameterCell, ref bool singleValue)
		{
			string paramReplaceString = result;
			singleValue = true;
			// Globals and variables are kept as quoted text and never count as multiple values.
			if (!(BrExecutionContext.ParameterUtil.IsCsVariable(result) ||
			      BrExecutionContext.ParameterUtil.IsGlobalParameter(result)))
			{
				singleValue = this.IsSingleValue(parameter, result);

				if (parameter.DataType == Datatype.TypeDate)
				{
					if (singleValue)
					{
						string timeFormat = "yyyy-MM-dd-HH.mm.ss";
                        DateTime dateTimeValue;
                        try
                        {
								// Input in the form "yyyy-MM-dd-HH.mm.ss" is parsed invariantly; a
								// date-formatted cell gets the OLE serial number so Excel shows it
								// as a date.
								if (DateTime.TryParseExact(result, timeFormat, System.Globalization.DateTimeFormatInfo.InvariantInfo,
									System.Globalization.DateTimeStyles.None, out dateTimeValue)) {
	                            if (FormulaUtil.IsCellFormattedToDate(parameterCell.NumberFormat))
	                            {
	                                paramReplaceString = Convert.ToDateTime(dateTimeValue).ToOADate().ToString();
	                            }
	                            else
	                            {
	                                paramReplaceString = dateTimeValue.ToString();
	                            }
	                        }
	                        else if(parameterCell != null && FormulaUtil.IsCellFormattedToDate(parameterCell.NumberFormat))
	                        {
	                            paramReplaceString = Convert.ToDateTime(result).ToOADate().ToString();
	                        }
	                        else
	                            paramReplaceString = Convert.ToDateTime(result).ToString();
	                    }
						catch (FormatException) {
							// Text that cannot be parsed as a date goes in as a quoted string.
							paramReplaceString = "\"" + result + "\"";
						}
					}
					else
					{
						paramReplaceString = "\"" + result + "\"";
					}
				}
				else if (parameter.DataType == Datatype.TypeNumber)
				{
						if(singleValue)
							paramReplaceString = result;
						else
							paramReplaceString = "\"" + result + "\"";
				}
				else
				{
					paramReplaceString = "\"" + result + "\"";
				}
			}
			else
			{
				paramReplaceString = "\"" + result + "\"";
			}
			return paramReplaceString;
		}

		private bool IsSingleValue(ReportParameter parameter, string result)
		{
			if (parameter.MultiValue)
			{
				char[] charSep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator.ToCharArray();
				// A single-value parameter always counts as single; a multi-value one counts as
				// single only when no list separator splits it.
				if (result.Split(charSep).Length > 1)
				{
					return false;
				}
			}
			return true;
		}

		public void Copy(VirtualSheet source)
		{
			// The target must be at least as large as the source on both axes.
			if (this.mColCount < source.ColCount || this.mRowCount < source.RowCount)
			{
				throw new NotSupportedException();
			}
			for (int i = 0; i < source.RowCount; i++) {
				for (int j = 0; j < source.ColCount; j++) {
					mRows[i + 1, j + 1] = source.Get(i + 1, j + 1); 
				}
			}
		}
	}
}
