/*
 * Links one selected worksheet cell's report formula to two mutually exclusive checkboxes, one for
 * the absolute-value variant and one for the sign-switched variant of the report item function,
 * plus a writeback sign option. SetRange takes the current selection and settings, and sets each
 * checkbox's enabled and checked state from the functions found in the cell formula. It then runs
 * the sign handler so the formula matches the final checkbox state. Each checkbox handler rewrites
 * the formula by swapping function-name prefixes, with the sheet unprotected only for the edit.
 */
using System;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.ExcelInterface;
using Weltador.Application.Br.ExcelInterface.Vsto;
using Weltador.Application.ExcelReporter.ReportDesigner;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace Weltador.Application.ExcelReporter.ReportDesigner.Controls
{
	public partial class CellValueFormatPane : UserControl
	{
        /// <summary>
        /// Cell whose formula the handlers rewrite; both handlers return at once while it is null.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Range range = null;
		
		public CellValueFormatPane()
		{
			InitializeComponent();
		}

		internal Boolean GetSwapNumericSignWritebackChecked() {
			return checkBoxSwapNumericSignWriteback.Checked;
		}

		internal Boolean GetSwapNumericSignChecked()
		{
			return checkBoxSwapNumericSign.Checked;
		}

		internal void SetRange(Boolean itemSelected, Boolean writebackEnabled, Boolean swapNumericSignWriteback, Boolean swapNumericSignReportFromWriteback, Microsoft.Office.Interop.Excel.Range rangeIn)
		{
			this.range = rangeIn;

			if (this.range != null)
			{
				// A range with more than one row or column counts as no item, so both formula
				// options start disabled.
				if (range.Columns.Count > 1 || range.Rows.Count > 1)
				{
					itemSelected = false;
				}
			}
			else
			{
				checkBoxTrueValue.Enabled = false;
				checkBoxTrueValue.Checked = false;

				checkBoxSwapNumericSign.Enabled = false;
				checkBoxSwapNumericSign.Checked = false;

				// The last two lines override the earlier sign-box settings with the writeback
				// values, so the sign box follows writebackEnabled when nothing is selected.
				checkBoxSwapNumericSignWriteback.Enabled = writebackEnabled;
				checkBoxSwapNumericSignWriteback.Checked = swapNumericSignWriteback;

				checkBoxSwapNumericSign.Enabled = writebackEnabled;
				checkBoxSwapNumericSign.Checked = swapNumericSignReportFromWriteback;

				return;
			}

			checkBoxTrueValue.Enabled = itemSelected;
            checkBoxSwapNumericSign.Enabled = itemSelected;

            checkBoxSwapNumericSignWriteback.Enabled = writebackEnabled;
            checkBoxSwapNumericSignWriteback.Checked = swapNumericSignWriteback;

			if (itemSelected)
			{
                // If a formula held both variants, the second test wins and leaves only the sign
                // box checked.
                if (range.Formula != null && range.Formula.ToString().Contains("IFSREPITEMABS(")) {
                    checkBoxTrueValue.Checked = true;
                    checkBoxTrueValue.Enabled = true;

                    checkBoxSwapNumericSign.Enabled = false;
                    checkBoxSwapNumericSign.Checked = false;
                }
                else {
                    checkBoxTrueValue.Checked = false;
                }

                if (range.Formula != null && range.Formula.ToString().Contains("IFSREPITEMSWITCHSIGN(")) {
                    checkBoxSwapNumericSign.Checked = true;
                    checkBoxSwapNumericSign.Enabled = true;

                    checkBoxTrueValue.Enabled = false;
                    checkBoxTrueValue.Checked = false;
                }
                else {
                    checkBoxSwapNumericSign.Checked = false;
                }
			}
            // Example: no item selected, writebackEnabled true, swapNumericSignReportFromWriteback
            // true gives the sign box enabled and checked. The explicit call below syncs the
            // formula even when Checked did not change and so raised no event.
            checkBoxSwapNumericSign.Enabled = checkBoxTrueValue.Enabled || writebackEnabled;
            checkBoxSwapNumericSign.Checked = checkBoxSwapNumericSign.Checked || (swapNumericSignReportFromWriteback && !checkBoxTrueValue.Checked);
            checkBoxSwapNumericSignChanged();
		}

		private void checkBoxTrueValueChanged()
		{
			if (this.range == null)
				return;

			try
			{
                // The finally block restores protection even when reading or writing the formula
                // throws.
                ProtectionUtil.ForcedUnprotect(new ExcelWorksheet((Worksheet) range.Worksheet));
                
                string formula = range.Formula.ToString();

				if (checkBoxTrueValue.Checked)
				{
					// "IFSREPITEMSWITCHSIGN(" does not contain "IFSREPITEM(", so it is first
					// turned back into the plain call and then into the absolute one. Example:
					// =IFSREPITEMSWITCHSIGN(x) becomes =IFSREPITEM(x) and then =IFSREPITEMABS(x).
					// Replace changes every occurrence in the formula.
					if (!formula.Contains("IFSREPITEMABS("))
					{
                        if (formula.Contains("IFSREPITEMSWITCHSIGN(")) {
                            formula = formula.Replace("IFSREPITEMSWITCHSIGN(", "IFSREPITEM(");
                            range.Formula = formula;
                        }

                        if (formula.Contains("IFSREPITEM(")) {
                            formula = formula.Replace("IFSREPITEM(", "IFSREPITEMABS(");
                            range.Formula = formula;
                        }
					}

					// Clearing a checked sign box raises its CheckedChanged event. The sign
					// handler then turns any sign-switched call back into the plain one.
					checkBoxSwapNumericSign.Checked = false;
					checkBoxSwapNumericSign.Enabled = false;
				}
				else
				{
					// Unchecking only turns the absolute call back into the plain one; other
					// formulas stay as they are.
					if (formula.Contains("IFSREPITEMABS("))
					{
						formula = formula.Replace("IFSREPITEMABS(", "IFSREPITEM(");
						range.Formula = formula;
					}

                    checkBoxSwapNumericSign.Enabled = true;
				}
			}
			finally
			{
                ProtectionUtil.ForcedProtect(new ExcelWorksheet((Worksheet) range.Worksheet));
			}
		}

        private void checkBoxSwapNumericSignChanged()
        {
            if (range == null)
                return;

            try {
                ProtectionUtil.ForcedUnprotect(new ExcelWorksheet((Worksheet) range.Worksheet));

                string formula = range.Formula.ToString();

                if (checkBoxSwapNumericSign.Checked) {
                    // Mirror of the absolute-value rewrite: an absolute call is first made plain,
                    // and then the plain call is made sign-switched.
                    if (!formula.Contains("IFSREPITEMSWITCHSIGN(")) {
                        if (formula.Contains("IFSREPITEMABS(")) {
                            formula = formula.Replace("IFSREPITEMABS(", "IFSREPITEM(");
                            range.Formula = formula;
                        }

                        if (formula.Contains("IFSREPITEM(")) {
                            formula = formula.Replace("IFSREPITEM(", "IFSREPITEMSWITCHSIGN(");
                            range.Formula = formula;
                        }
                    }

                    // Clearing a checked true-value box runs its handler, which turns any absolute
                    // call back into the plain one.
                    checkBoxTrueValue.Checked = false;
                    checkBoxTrueValue.Enabled = false;
                    checkBoxSwapNumericSign.Enabled = true;
                }
                else {
                    if (formula.Contains("IFSREPITEMSWITCHSIGN(")) {
                        formula = formula.Replace("IFSREPITEMSWITCHSIGN(", "IFSREPITEM(");
                        range.Formula = formula;
                    }

                    checkBoxTrueValue.Enabled = true;
                    checkBoxSwapNumericSign.Enabled = true;
                }
            }
            finally {
                ProtectionUtil.ForcedProtect(new ExcelWorksheet((Worksheet) range.Worksheet));
            }
        }

		/// <summary>
		/// Both event handlers only forward to the shared rewrite methods that SetRange also
		/// reaches.
		/// </summary>
		private void checkBoxTrueValue_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxTrueValueChanged();
		}

        private void checkBoxSwapNumericSign_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxSwapNumericSignChanged();
        }
	}
}
