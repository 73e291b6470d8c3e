using System;

namespace Weltador.Elredor.Data
{
	///<summary>
	///	Enum representing the internal state of a data row, only relevant when the
	/// row is used as an element of a child data set.
	///</summary>
	public enum ElredorDataRowState
	{
		///<summary>Initial state for new rows</summary>
		Added,
		///<summary>Row has been modified, the internal set of buffers represent the old values</summary>
		Modified,
		///<summary>Row has been deleted</summary>
		Deleted,
		///<summary>Row not modified, does not need to be saved</summary>		
		Unchanged
	}
}
