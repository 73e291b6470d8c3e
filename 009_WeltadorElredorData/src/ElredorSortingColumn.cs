using System;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// This class encapsulates a sorting column. It has two properties:
	///     column name - the name of the column to use for sorting
	///     desc-bool - indicates the order of sorting, true (DESC) or false (ASC, default)
	///   please check the static methods for creating sorting string form set of columns.
	///   please check as well the constructor to see about syntax of sorting strings.
	/// </summary>
	public class ElredorSortingColumn
	{
		private const string DESC = " DESC";
		/// <summary>
		/// Holds the name of the sorting column.
		/// </summary>
		private string columnName = "";
		/// <summary>
		/// Indicated the sorting order of the column. true (desc), false (asc - default).
		/// </summary>
		private bool descending;

		public ElredorSortingColumn()
		{
		}

		/// <summary>
		/// Constructor. Initialize with the above known properties.
		/// </summary>
		/// <param name="columnName">The name of the sorting column.</param>
		/// <param name="descending">Order of the sorting</param>
		public ElredorSortingColumn(string columnName, bool descending)
		{
			this.columnName = columnName;
			this.descending = descending;
		}

		/// <summary>
		/// Constructor 2. Assume exisitng sql string with descending
		/// information attached to the end. If this information
		/// is missing, then ascending sorting is assumed.
		/// </summary>
		/// <param name="sqlString">The sql string with legal properties</param>
		public ElredorSortingColumn(string sqlString)
		{
			// Trimming first keeps trailing whitespace from hiding the " DESC" suffix. sqlString
			// must be non-null.
			sqlString = sqlString.Trim(); // Discure without whitechars

			// The match is case-sensitive, so "name desc" stays ascending, with the whole text as
			// the name.
			if (sqlString.EndsWith(ElredorSortingColumn.DESC))
			{
				// For example, "NAME DESC" gives the column "NAME" with descending set.
				this.columnName = sqlString.Substring(0, sqlString.Length - ElredorSortingColumn.DESC.Length);
				this.descending = true;
			}
			else
			{
				this.columnName = sqlString;
			}
		}

		/// <summary>
		/// Returns/sets the column names used for sorting
		/// </summary>
		public string ColumnName
		{
			get
			{
				return columnName;
			}
			set
			{
				columnName = value;
			}
		}

		/// <summary>
		/// Returns/sets the sorting order of the column
		/// </summary>
		public bool Descending
		{
			get
			{
				return descending;
			}
			set
			{
				descending = value;
			}
		}

		/// <summary>
		/// This gives the form the string constructor parses, so new ElredorSortingColumn(c.ToString())
		/// reproduces c unless the name itself ends in " DESC".
		/// </summary>
		public override string ToString()
		{
			if (!descending)
			{
				return columnName;
			}
			else
			{
				return columnName + ElredorSortingColumn.DESC;
			}
		}
	}
}
