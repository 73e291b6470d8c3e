/*
 * Contract for a composite page overview: callers create, duplicate and delete pages, pass in an
 * activity context and explorer, and listen for filter, page and Alt-key events.
 */
using System;
using System.Windows.Input;
 

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorCompositePageOverview
	{
		event EventHandler FilterChanged;
		event KeyEventHandler AltKeyPressed;
		event EventHandler CurrentPageChanged;
		void Delete();
		void Duplicate();
		string GetFilter();
		void New();
		void OverviewActivated(IElredorExplorer explorer);
		void OverviewActivating(Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext activityContext);
		void OverviewChangeTheme();
		void OverviewPopulate();		
		bool IsAdmin { get; }
		bool IsPageSelected { get; }
	}
}
