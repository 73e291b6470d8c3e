/*
 * Criteria operators and tokens with explicit numbers. The comparisons come first, 0 to 13,
 * followed by logical, grouping, parameter and other tokens, and no member uses 14.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum ReportOperator
	{
		Equal = 0,
		NotEqual = 1,
		Greater = 2,
		GreaterOrEqual = 3,
		Less = 4,
		LessOrEqual = 5,
		InSet = 6,
		NotIn = 7,
		Between = 8,
		NotBetween = 9,
		Like = 10,
		NotLike = 11,
		IsNull = 12,
		IsNotNull = 13,
		OpIs = 15,
		OpNull = 16,
		Not = 17,
		And = 18,
		Separator = 19,
		Or = 20,
		BeginParenthesis = 21,
		EndParenthesis = 22,
		Parameter = 23,
		ContextSubVariable = 24,
		GlobalParameterPrefix = 25,
		Unknown = 26,
		MATCH_CODE_NEW = 27,
		None = 28
	}
}
