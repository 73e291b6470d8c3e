using System;

namespace Weltador.Elredor.Data
{
	///<summary>
	/// Represents possible data column options.
	///</summary>
	[Flags]
	public enum ElredorColumnProperties
	{
		///<summary>
		/// Used to indicate that a list of valid values exists for the column.
		///</summary>
		DefaultLOV = 1,
		///<summary>
		/// Used to indicate that this column can not be used for queries.
		///</summary>
		NotQueryable = 2,
		///<summary>
		/// The column is a column of the database view, not only of the client.
		///</summary>
		DbColumn = 4,
		///<summary>
		/// The column must have a value.
		///</summary>
		NotNull = 8,
		///<summary>
		/// The column can not be set when a row is inserted.
		///</summary>
		NoInsert = 16,
		///<summary>
		/// The column can not be changed once the row is saved.
		///</summary>
		NoModify = 32,
		///<summary>
		/// The column can be changed.
		///</summary>
		Updatable = 64,
		///<summary>
		/// The column can not be changed at all.
		///</summary>
		ReadOnly = 128,
		///<summary>
		/// The column holds the row's version.
		///</summary>
		RowVersion = 256,
		///<summary>
		/// The column's value is computed on the client.
		///</summary>
		ClientCalculated = 512,
		///<summary>
		/// The column is cleared when a default value overrides it.
		///</summary>
		ClearOnDefaultOverride = 1024
	}
}
