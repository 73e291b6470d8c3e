/*
 * Outcome of an add-in login attempt: success, failure or cancel.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
	public enum AddinLoginStatus
	{
		Success,
		Fail,
		Cancel
	}
}
