namespace Weltador.Elredor.Data
{
	///<summary>
	/// Represents the action that should be performed when committing an unexecuted abstract query.
	///</summary>
	public enum ElredorSearchHint
	{
		///<summary>
		/// Opertunistic or unknown amount of rows (default).
		///</summary>
        Unknown,
		///<summary>
		/// Good enough for execution without prompting. Normaly maps to a small amount of rows.
		///</summary>
        Good,
        ///<summary>
        /// Not recommended for execution without prompting, result significantly large amount of rows.
        ///</summary>
        Bad
    }
}
