/*
 * Find action to perform: find, replace or remove.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum FindMode
	{
		Find,
		Replace,
		Remove
	}
}
