/*
 * Declares utility operations over several records. These cover reading the session user and
 * descriptions, reading and writing named user property values, the get, populate, prepare, query
 * and save set for ElredorUser records, and queries over LanguageCode records.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


using Weltador.Elredor.AccessProvider;

namespace Weltador.Application.AiimJobManagement
{
    public interface IAiimJobUtilityManagement
    {
        /// <summary>
        /// langCode is passed by ref, so the call may change the caller's variable.
        /// </summary>
        string GetDescription(ref string langCode);

        string GetElredorSessionUser( );

        ElredorUser GetElredorUser(ElredorUser elredorUser);

        ISOLanguage GetISOLanguage(ISOLanguage isoLanguage);

        string GetUserPropertyValue(ref string elredorUser,
            ref string name);

        ElredorUser PopulateElredorUser(ElredorUser elredorUser);

        void PrepareElredorUser(ref ElredorUser elredorUser);

        ElredorUserTable QueryElredorUser(ElredorUser condition, ElredorQueryOptions options);

        void QueryElredorUser(ElredorUser condition, ElredorQueryOptions options, ElredorUserTable destination);

        void SaveElredorUser(ref ElredorUser elredorUser);

        /// <summary>
        /// All three arguments are passed by ref, so an implementation may reassign any of the
        /// caller's variables.
        /// </summary>
        void SetUserPropertyValue(ref string identifier,
            ref string name,
            ref string value);

        LanguageCodeTable QueryLanguageCode(LanguageCode condition, ElredorQueryOptions options);

        void QueryLanguageCode(LanguageCode condition, ElredorQueryOptions options, LanguageCodeTable destination);

    }
}
