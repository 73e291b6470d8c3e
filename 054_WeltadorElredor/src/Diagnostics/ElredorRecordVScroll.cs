/*
 * Callback signature for vertical scroll changes that receives the new scroll position as an
 * integer.
 */
using System.Windows.Forms;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Diagnostics;

namespace Weltador.Elredor.Diagnostics
{
	#region VScrollChangedEventHandler

	public delegate void VScrollChangedEventHandler(int scrollPosition);

	#endregion
}
