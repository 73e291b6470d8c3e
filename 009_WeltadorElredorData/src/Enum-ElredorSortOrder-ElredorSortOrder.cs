namespace Weltador.Elredor.Data
{
	///<summary>
	/// Represents the order of a sort operation.
	///</summary>
	public enum ElredorSortOrder
	{
		///<summary>First A to Z, then by number</summary>
		Ascending,
		///<summary>First Z to A, then by number</summary>
		Descending
	}

	/// <summary>
	/// Internal variant with an explicit None, used where no sort has been chosen, unlike the
	/// public ElredorSortOrder.
	/// </summary>
	internal enum SortOrder
	{
		None,
		Ascending,
		Descending
	}
}
