/*
 * Service through which context pane controls register with an update type and later unregister.
 * It retitles, hides and highlights those controls, supplies right-click commands, and raises
 * resize and items-loaded events.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorExplorerContextPaneUIService
	{
		void RegisterContextPaneControl(IElredorContextPaneControl contextPaneControl, ContextPaneUpdateType updateType);
		void UnregisterContextPaneControl(IElredorContextPaneControl contextPaneControl);
		IList GetContextPaneRMBCommands();
		void ChangeTitle(Control contextPaneControl, string newTitle);
		void Hide(Control contextPaneControl);
		void Highlight(Control contextPaneControl);
		bool IsVisible(IElredorContextPaneControl contextPaneControl);
		/// <summary>
		/// Gives a yes/no answer and, through the out value, the length that is allowed.
		/// </summary>
		bool WillObscure(float length,out float allowedLength);
		event EventHandler OnResizing;
		event EventHandler OnItemsLoaded;
	}
}
