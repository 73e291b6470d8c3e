/*
 * What a structure repeater criterion selects on: level, node or any version.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum StructureRepeaterCriteria
	{
		Level,
		Node,
		AnyVersion
	}
}
