/*
 * Function kinds with explicit values 0 to 2, where simple is 0 and advanced is 1.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum FunctionType
	{
		SimpleFunction = 0,
		AdvancedFunction = 1,
		__na = 2,
	}
}
