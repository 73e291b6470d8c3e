/*
 * Declares one event using Windows Forms PreviewKeyDown arguments, which its attributes hide from
 * property grids and editor completion lists.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface ElredorNavigationStartPage
	{
        [BrowsableAttribute(false)]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        event PreviewKeyDownEventHandler AltKeyPressed;
	}
}
