/*
 * Node kinds in a criteria expression: row, not, and, or, top.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum ExpressionType
	{
		Row,
		Not,
		And,
		Or,
		Top
	}
}
