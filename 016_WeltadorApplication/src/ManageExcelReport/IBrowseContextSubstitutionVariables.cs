/*
 * Internal contract for reading context substitution variables: getting or populating one variable
 * from a given instance, querying by a condition and options, and resolving values.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IBrowseContextSubstitutionVariables
    {
        ContextSubstitutionVariable GetContextSubstitutionVariable(ContextSubstitutionVariable contextSubstitutionVariable);
        /// <summary>
        /// It takes and returns a value table, so values for many variables are resolved in one
        /// call.
        /// </summary>
        ContextSubstitutionVariableValueTable GetContextSubstitutionVariableValues(ContextSubstitutionVariableValueTable variables);
        ContextSubstitutionVariable PopulateContextSubstitutionVariable(ContextSubstitutionVariable contextSubstitutionVariable);
        ContextSubstitutionVariableTable QueryContextSubstitutionVariable(ContextSubstitutionVariable condition, ElredorQueryOptions options);
        void QueryContextSubstitutionVariable(ContextSubstitutionVariable condition, ElredorQueryOptions options, ContextSubstitutionVariableTable destination);
    }
}
