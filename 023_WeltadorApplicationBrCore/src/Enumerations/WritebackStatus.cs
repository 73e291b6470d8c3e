/*
 * Progress of a writeback row from collected through posted to processed, or to an error.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum WritebackStatus
    {
        Collected,
        Posted,
        Processed,
        ProcessedWithError,
        RuleError
    }
}
