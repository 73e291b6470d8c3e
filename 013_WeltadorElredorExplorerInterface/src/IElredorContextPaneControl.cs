/*
 * Contract for a context pane control that is refreshed per update type and carries a dirty flag
 * and a title menu.
 */
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorContextPaneControl
	{
		void UpdateUI(ContextPaneUpdateType updateType);
		void UpdateTitle(ContextPaneUpdateType updateType);

		ContextPaneUpdateType UpdateType{get; set;}
		bool Dirty{get; set;}
		ContextMenuStrip MenuStripForTitle{get;set;}
		string POName { get; }
	}
}
