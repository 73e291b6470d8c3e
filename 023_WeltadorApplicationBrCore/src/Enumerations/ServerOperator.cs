namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// WELTADOR_client supports the following OracleDB Operators
	/// ( =  !=  >  >=  <  <=  in  between  like  is)
	/// ( + - * / () , and or not || union regexp_like ):
	/// Therefore when convert IDesignElement operators,
	/// convert it to one of the above.
	/// </summary>
	public enum ServerOperator
	{
		/// <summary>
		/// These numbers differ from ReportOperator, so converting must go by name, not by number.
		/// </summary>
		EqualTo = 0,
		NotEqualTo = 1,
		GreaterThan = 2,
		GreaterThanOrEqualTo = 3,
		LessThan = 4,
		LessThanOrEqualTo = 5,
		In = 6,
		Between = 7,
		Like = 8,
		IsNull = 9,
		IsNotNull = 10,
		Add = 11,
		Subtract = 12,
		Multiply = 13,
		Divide = 14,
		LeftParenthesis = 15,
		RightParenthesis = 16,
		Comma = 17,
		And = 18,
		Or = 19,
		Not = 20,
		Concatenate = 21,
		Union = 22,
		RegexpLike = 23,
		__na = 24,
	}
}
