/*
 * Resolves substitution variables by id and applies them to strings and conditions; variables can
 * also be listed by data type.
 */
using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorContextSubstitutionVariables
    {
		string GetValue(string variableId);		
		List<string> GetListOnDatatype(string datatype);
		string ReplaceString(string stringWithVariables);
		ElredorCondition ReplaceCondition(ElredorCondition condition);     
    }
}
