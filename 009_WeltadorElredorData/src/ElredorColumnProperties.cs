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
		NotQueryable = 2
	}
}
