/*
 * Declares get, populate, prepare, query and save operations for AiimJobProperties records, with
 * query results held in an AiimJobPropertiesTable.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


using Weltador.Elredor.AccessProvider;

namespace Weltador.Application.AiimJobManagement
{
    public interface IAiimJobPropertiesManagement
    {
        AiimJobProperties GetAiimJobProperties(AiimJobProperties aiimJobProperties);

        AiimJobProperties PopulateAiimJobProperties(AiimJobProperties aiimJobProperties);

        void PrepareAiimJobProperties(ref AiimJobProperties aiimJobProperties);

        AiimJobPropertiesTable QueryAiimJobProperties(AiimJobProperties condition, ElredorQueryOptions options);

        /// <summary>
        /// Unlike the overload above, this one returns nothing and places its results in a
        /// destination table that the caller supplies.
        /// </summary>
        void QueryAiimJobProperties(AiimJobProperties condition, ElredorQueryOptions options, AiimJobPropertiesTable destination);

        void SaveAiimJobProperties(ref AiimJobProperties aiimJobProperties);

    }
}
