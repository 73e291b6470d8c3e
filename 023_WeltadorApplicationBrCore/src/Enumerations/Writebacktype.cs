/*
 * Writeback role of an item, numbered explicitly, where zero means the item is not written back.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
#pragma warning disable 1591
	public enum Writebacktype
	{
		Nowriteback = 0,
		Mandatory = 1,
		Optional = 2,
		KeyItem = 3,
		CONSTANT = 4,
		UpdateRecord = 5,
		InsertRecord = 6
	}

#pragma warning restore 1591
}
