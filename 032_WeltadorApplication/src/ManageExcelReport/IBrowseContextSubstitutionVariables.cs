using Weltador.Elredor.Data;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// Declares methods of an instance accessible via a BROWSE_CONTEXT_SUBSTITUTION_VARIABLES client activity context.
   /// </summary> 
   internal interface IBrowseContextSubstitutionVariables 
   {
		/// <summary>
		/// Retrieved First Item if @PARAMETER@ otherwise visible_variable is not found
		/// </summary>
		ContextSubstitutionVariable GetContextSubstitutionVariable(ContextSubstitutionVariable contextSubstitutionVariable);
		/// <summary>
		/// Takes and returns a whole table, so several variables are handled in one call.
		/// </summary>
		ContextSubstitutionVariableValueTable GetContextSubstitutionVariableValues(ContextSubstitutionVariableValueTable variables);
		/// <summary>
		/// Retrieves First Item if @PARAMETER@ otherwise visible_variable is not found
		/// </summary>
		ContextSubstitutionVariable PopulateContextSubstitutionVariable(ContextSubstitutionVariable contextSubstitutionVariable);
		/// <summary>
		/// The overload below fills a given destination table instead of returning a new one.
		/// </summary>
		ContextSubstitutionVariableTable QueryContextSubstitutionVariable(ContextSubstitutionVariable condition, ElredorQueryOptions options);
		void QueryContextSubstitutionVariable(ContextSubstitutionVariable condition, ElredorQueryOptions options, ContextSubstitutionVariableTable destination);
	}
}
