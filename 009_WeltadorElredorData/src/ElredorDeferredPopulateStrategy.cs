namespace Weltador.Elredor.Data
{
	///<summary>
	/// Settings controlling the behaviour of ElredorDataSet.Populate
	///</summary>
	public enum ElredorDeferredPopulateStrategy
	{
		///<summary>
		/// Populate sub sets initialy.
		///</summary>
		None,
		///<summary>
		/// (DEFAULT) Populate one sub set level per populate call.
		///</summary>
		OneLevelPerRequest,
		///<summary>
		/// Complete populate of the sub set structure.
		///</summary>
		CompleteSubStructure
	}
}
