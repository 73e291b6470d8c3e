namespace Weltador.Elredor.Data
{
	///<summary>
	/// Query categories to be used with conditions on ElredorDataRow collections.
	///</summary>
    public enum ElredorDetailQueryCategory
    {
		///<summary>
		/// The condition means that a local row must exist where the condition match
		/// succeeds
		///</summary>
        ExistsIn,
		///<summary>
		/// The condition means that a local row must exist where the condition match
		/// fails
		///</summary>
        NotExistsIn
    }
}
