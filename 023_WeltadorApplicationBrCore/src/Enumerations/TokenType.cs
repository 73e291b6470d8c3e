namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// Token kinds for the formula and criteria tokenizer.
	/// </summary>
	public enum TokenType
	{
		Alphanumeric, // identifiers and infix operators

		Cell, // cell references

		Number, // 0 - 9

		Eof, // no more tokens

		Equal, // =

		Unary, // - +

		Binary, // * / ^ & = < > <= >= <> infix operators

		Combo, // : space! union operartor

		Comma, // (! , argument separator

		Postfix, // % postfix operator

		ParenthesisBegin, // ( (parenthesis begin)

		ParenthesisEnd, // ) (parenthesis end)

		SqrBracketBegin, // [ (square bracket begin)

		SqrBracketEnd, // ] (square bracket end)

		BracketBegin, // < (opening bracket)

		BracketEnd, // > (closing bracket)

		Quote, // " (quote)

		ListSeparator, // ; which separates lists

		Logical, // |,& && || or and

		Parameter, // parameters in dsrd functions "~startDate~"

		ContextSubVariableAffix, // #

		GlobalParameterPrefix,     // !Category ( variables value from another data view )
		DATE
	}
}
