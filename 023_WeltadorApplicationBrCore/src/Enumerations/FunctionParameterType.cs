/*
 * Function parameter kinds, with the explicit values AdvancedParameter 0 and SimpleParameter 1.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum FunctionParameterType
	{
		AdvancedParameter = 0,
		SimpleParameter = 1,
	}
}
