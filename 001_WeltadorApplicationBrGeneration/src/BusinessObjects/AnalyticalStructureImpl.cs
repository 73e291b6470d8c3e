/*
 * An internal class with only an empty constructor, holding no state.
 */
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Generation.BusinessObjects;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
	internal class AnalyticalStructureImpl
	{
		public AnalyticalStructureImpl()
		{
		}
	}
}
