/*
 * Orientation, either vertical or horizontal.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum Direction
	{
		Vertical,
		Horizontal
	}
}
