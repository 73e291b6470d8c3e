/*
 * Declares the operations over AiimJob records. Deletion and description lookup take only a job id
 * string, while get, populate, prepare, query and save work on AiimJob objects and AiimJobTable
 * results.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


using Weltador.Elredor.AccessProvider;

namespace Weltador.Application.AiimJobManagement
{
    public interface IAiimJobManagement
    {
        void DeleteJob(string jobId);

        AiimJob GetAiimJob(AiimJob aiimJob);

        string GetJobDescription(string jobId);

        AiimJob PopulateAiimJob(AiimJob aiimJob);

        void PrepareAiimJob(ref AiimJob aiimJob);

        AiimJobTable QueryAiimJob(AiimJob condition, ElredorQueryOptions options);

        void QueryAiimJob(AiimJob condition, ElredorQueryOptions options, AiimJobTable destination);

        void SaveAiimJob(ref AiimJob aiimJob);

    }
}
