/*
 * Lets a form expose the explorer it belongs to.
 */
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorExplorerForm
	{
		IElredorExplorer Explorer { get; }
	}
}
