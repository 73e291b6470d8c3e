/*
 * Describes a caption that spans a group of grid columns named by a comma-separated field list,
 * with the number of names becoming its column count. Collapsing saves that list and replaces it
 * with the single key of fixedColumn. Expanding restores the saved list. Width and DisplayingWidth
 * sum column widths from defaultColumns, starting at index start.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	[TypeConverter(typeof(ColumnsCaptionConverter))]
    public class ElredorDataGridColumnsCaption
	{
		[DefaultValue(0)]
		[Description("Gets or sets a count of columns. This columns reading from end index of columns in the previaus caption.")]
		public int ColumnCount
		{
			get{return columnCount;}
			// Every assignment raises _ColumnsChanged when a handler is attached, even if the
			// count is unchanged, and passes null as the event args.
			private set
			{
				columnCount = value; 
				if (_ColumnsChanged != null)
				{
					_ColumnsChanged(this, null);
				}
			}
		}

		[DefaultValue(null)]
		[Description("Gets or sets a displaying text of column.")]
		public string Text
		{
			get{return text;}
			set{text = value;}
		}

		[Description("Gets or sets a list of fields.")]
		[DefaultValue("")]
		public string Fields
		{
			get{return columnList;}
			set
			{
				// Also stores the list as the collapsed copy, so GetColumnsColapsed returns the
				// same columns before any collapse happens.
				columnListColapsed = value;
				SetFields(value);
			}
		}

		void SetFields(string fields)
		{
			columnList = fields;
			// Empty entries are dropped, so "A,,B" counts as 2 columns.
			ColumnCount = columnList.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length;
		}

		internal ElredorDataGridColumn fixedColumn;
		internal int start = -1;
		internal int mouseDownPos = -1;
		internal EventHandler _ColumnsChanged;
		internal Rectangle clientRect = Rectangle.Empty;
		internal Rectangle expandIconRect = Rectangle.Empty;
		internal Size textSize = Size.Empty;
		internal DefaultColumnCollection defaultColumns;
		internal int columnCount;
		string text;
		bool expanded = true;
		string columnList = "";
		internal string columnListColapsed = "";


		internal bool Expanded
		{
			get{return expanded;}
			set
			{
				// The list is swapped only on a real change, but the visibility loop below runs on
				// every assignment. fixedColumn must be set before this property is used.
				if (expanded != value)
				{
					if (!value)
					{
						columnListColapsed = columnList;
						SetFields(fixedColumn.Key);
					}
					else
						SetFields(columnListColapsed);
				}
				expanded = value;
				ArrayList cols = GetColumnsColapsed();
				for (int i = 0; i < cols.Count; i++)
					((ElredorDataGridColumn)cols[i]).Visible = expanded;
				fixedColumn.Visible = !expanded;
			}
		}

		internal int Width
		{
			get
			{
				int w = 0;
				if (expanded)
				{
					// Indices at or past the end of defaultColumns are skipped rather than
					// throwing.
					for (int i = start; i < start+columnCount; i++)
						if (i < defaultColumns.Count) w += defaultColumns[i].width;
				}
				else
				{
					w = fixedColumn.width;
				}
				return w;
			}
		}

		/// <summary>
		/// Returns the span width minus its first hidingCount columns. With widths 10, 20 and 30
		/// and hidingCount 1, the result is 60 - 10 = 50.
		/// </summary>
		internal int DisplayingWidth(int hidingCount)
		{
			int dw = 0;
			int hw = 0;
			for (int i = start; i < start+columnCount; i++)
			{
				if (i < start+hidingCount && i < defaultColumns.Count) hw += defaultColumns[i].width;
				if (i < defaultColumns.Count) dw += defaultColumns[i].width;
			}
			return dw-hw;
		}
	
		internal bool Contains(ElredorDataGridColumn column)
		{
			string[] ldrColumns = columnList.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			foreach (string str in ldrColumns)
				if (str.Equals(column.displayName)) return true;
			return false;
		}

		internal ArrayList GetColumnsColapsed()
		{
			ArrayList cols = new ArrayList();
			string[] str = columnListColapsed.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < str.Length; i++)
			{
				// Reads from the saved full list rather than the current one, so the same columns
				// are returned while the caption is collapsed.
				cols.Add(defaultColumns.columns[str[i], false]);
			}
			return cols;
		}

		internal ArrayList GetColumns()
		{
			ArrayList cols = new ArrayList();
			string[] str = columnList.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < str.Length; i++)
			{
				cols.Add(defaultColumns.columns[str[i], false]);
			}
			return cols;
		}

		public ElredorDataGridColumnsCaption(string displayingText)
		{
			this.text = displayingText;
		}

		public ElredorDataGridColumnsCaption(string displayingText, string columnList)
		{
			this.text = displayingText;
			this.Fields = columnList;
		}
	}
}
