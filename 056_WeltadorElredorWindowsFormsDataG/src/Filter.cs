using System;
using Weltador.Elredor.ApplicationForms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	/// <summary>
	/// Internal class that holdes a Custom Filter data.
	/// </summary>
	internal class CustomFilter
	{
		/// <summary>
		/// Flag used to indicate if AND flag is checked in custom filter dialog.
		/// </summary>
		public bool andChecked;

		/// <summary>
		/// Used to indicated selected condition is condition2 or condition1.
		/// </summary>
		public bool isCondition2;

		/// <summary>
		/// Property that access the custom filter text.
		/// </summary>
		public string CustomfilterText
		{
			get
			{
				return customfilterText;
			}
			set
			{
				customfilterText = value;

				if (!ElredorString.IsEmpty(value))
				{
					// The stored text is split on stringSeparator into at least five parts, in the
					// order AND flag, condition 1, condition 2, value 1, value 2; fewer parts make
					// the indexing below fail.
					string[] values = Utilities.StringToArrayEx(customfilterText, stringSeparator);

					// Convert.ToBoolean accepts only "True" or "False" in any case, so the first
					// part must be one of these or the setter throws.
					andChecked = System.Convert.ToBoolean(values[0]);
					condition1Text = values[1];
					condition2Text = values[2];
					value1Text = values[3];
					value2Text = values[4];

					// A second condition counts as selected only when its text is non-empty,
					// whatever the AND flag says.
					isCondition2 = !ElredorString.IsEmpty(condition2Text);
				}
				else
				{
					// Clearing the text resets every parsed field, so none of them keeps a value
					// from an earlier filter.
					andChecked = false;
					isCondition2 = false;

					condition1Text = "";
					condition2Text = "";
					value1Text = "";
					value2Text = "";
				}
			}
		}

		/// <summary>
		/// Stores condition 1 text.
		/// </summary>
		public string condition1Text = "";

		/// <summary>
		/// Stores condition 2 text.
		/// </summary>
		public string condition2Text = "";

		/// <summary>
		/// Stores value 1 of condition 1 and condition 2.
		/// </summary>
		public string value1Text = "";

		/// <summary>
		/// Stores value 2 of condition 2.
		/// </summary>
		public string value2Text = "";

		/// <summary>
		/// Stores string separator
		/// </summary>
		public string stringSeparator = "";

		/// <summary>
		/// Variable used to save custom filter text.
		/// </summary>
		private string customfilterText = "";
	}

	/// <summary>
	/// This class contains all the properties needed to do the searches on the grid.
	/// </summary>
	internal class Filter
	{
		/// <summary>
		/// Contains a string that specifies the filtered column name.
		/// </summary>
		public string columnName = "";

		/// <summary>
		/// Specifies the filtered text.
		/// </summary>
		public string filteredText = "";

		/// <summary>
		/// Specifies the previous filter text, used when the user opts to reset the filter.
		/// </summary>
		public string filteredTextPrev = "";

		/// <summary>
		/// Specified the custom search text on filter dialog box.
		/// </summary>
		public CustomFilter customFilter = new CustomFilter();

		/// <summary>
		/// Constructor required to initialize filter class.
		/// </summary>
		/// <param name="columnName">Specifies the filter column name.</param>
		/// <param name="filteredText">Specifies the filtered text.</param>
		public Filter(string columnName, string filteredText, string stringSeparator)
		{
			// The separator is set before Init so it is already in place when custom filter text
			// is parsed later.
			customFilter.stringSeparator = stringSeparator;
			Init(columnName, filteredText);
		}

		/// <summary>
		/// Initialize filter.
		/// </summary>
		/// <param name="columnName">Specifies the filter column name.</param>
		/// <param name="filteredText">Specifies the filter text.</param>
		public void Init(string columnName, string filteredText)
		{
			// The current text is saved before it is overwritten, which keeps one level of history
			// for a reset.
			filteredTextPrev = this.filteredText;
			this.columnName = columnName;
			this.filteredText = filteredText;
		}

        public Filter Clone()
        {
            // The copy keeps the column, text and separator only; the custom filter and the
            // previous text are not carried over.
            return new Filter(columnName, filteredText, customFilter.stringSeparator);
        }
	}
}
