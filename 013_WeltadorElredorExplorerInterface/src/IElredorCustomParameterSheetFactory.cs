/*
 * Creates a named custom parameter sheet for an activity context, marked for scheduling use or
 * not.
 */
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorCustomParameterSheetFactory
	{
		IElredorCustomParameterSheet CreateInstance(string parameterSheetName, ElredorActivityContext activityContext, bool scheduling);
	}
}
