namespace Weltador.Elredor.Data
{
	///<summary>
	/// Represents the operators allowed in an abstract search condition.
	///</summary>
	public enum ElredorConditionOperatorType
	{
		///<summary> Equal ("=")</summary>
		Equal,
		///<summary>Not equal ("!="</summary>
		NotEqual,
		///<summary>Less than ("<")</summary>
		LessThan,
		///<summary>Less than equal ("<=")</summary>
		LessThanOrEqual,
		///<summary>Greater than (">")</summary>
		GreaterThan,
		///<summary>Greater than equal (">=")</summary>
		GreaterThanOrEqual,
		///<summary>Character match to pattern given with wildcards ("%")</summary>
		Like,
		///<summary>Character mismatch to pattern given with wildcards</summary>
		NotLike,
		///<summary>Between (expects two arguments)</summary>
		Between,
		///<summary>Value in (expects two or more arguments)</summary>
		ValueIn,
		///<summary>Value not in (expects two or more arguments)</summary>
		ValueNotIn,
		///<summary>Case insensetive equal (=)</summary>
		EqualIgnoreCase,
		///<summary>Case insensetive not equal (!=)</summary>
		NotEqualIgnoreCase,
		///<summary>Case insensetive character match to pattern given with wildcards (%)</summary>
		LikeIgnoreCase,
		///<summary>Case insensetive character mismatch to pattern given with wildcards (%)</summary>
		NotLikeIgnoreCase,
		///<summary>Any value or null</summary>
		AnyValue,
		///<summary>Is null</summary>
		NotSet,
		/// <summary>
		/// Phonetic match of the value; it has no doc comment like the other operators.
		/// </summary>
		Soundex,
		LikeWithFormatMask
	}
}
