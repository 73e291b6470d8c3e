/*
 * Bulk operation mode, either re-save or republish.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum OperationMode
	{
		ReSave,
		Republish
	}
}
