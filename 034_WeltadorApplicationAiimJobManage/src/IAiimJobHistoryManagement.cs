/*
 * Declares the operations over AiimJobHistory records and their AiimJobHistoryTable collections:
 * delete, get, populate, prepare, query and save. Only signatures are given here, and the ref
 * parameters let an implementation hand a different object back through the caller's variable.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;


using Weltador.Elredor.AccessProvider;

namespace Weltador.Application.AiimJobManagement
{
    public interface IAiimJobHistoryManagement
    {
        void DeleteHistory(ref AiimJobHistoryTable jobHistoryRecs);

        AiimJobHistory GetAiimJobHistory(AiimJobHistory aiimJobHistory);

        AiimJobHistory PopulateAiimJobHistory(AiimJobHistory aiimJobHistory);

        void PrepareAiimJobHistory(ref AiimJobHistory aiimJobHistory);

        AiimJobHistoryTable QueryAiimJobHistory(AiimJobHistory condition, ElredorQueryOptions options);

        void QueryAiimJobHistory(AiimJobHistory condition, ElredorQueryOptions options, AiimJobHistoryTable destination);

        void SaveAiimJobHistory(ref AiimJobHistory aiimJobHistory);

    }
}
