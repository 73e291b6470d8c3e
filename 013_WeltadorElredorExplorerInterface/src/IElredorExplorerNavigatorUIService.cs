/*
 * Navigator UI: highlights entries and filters tree nodes by text, with helpers that build the
 * filter regex and test whether a filter applies.
 */
using System.Text.RegularExpressions;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorExplorerNavigatorUIService
    {        
        event ElredorNavigationEventHandler HighLightNavigatorEntry;        
        void Highlight(ElredorNavigatorEntry navigatorEntry);
        void FilterTreeNodes(string filter);
        Regex CreateFilterExpression(string filter);
        bool IsFilterApplicable(string filter);
    }
}
