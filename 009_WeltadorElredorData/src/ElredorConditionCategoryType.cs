namespace Weltador.Elredor.Data
{
	///<summary>
	/// Represents the categories of search conditions that can be combined with a query.
	///</summary>
    public enum ElredorConditionCategoryType
    {
		///<summary>
		/// Creates an AND type search condition.
		///</summary>
        And,
		///<summary>
		/// Creates an OR type search condition.
		///</summary>
        Or,
    }
}
