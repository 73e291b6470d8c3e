/*
 * State of a report parameter, ranging from created to blocked.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum ReportPatameterState
    {
        Created,
        Edited,
        Saved,
        Na,
        FormatOnly,
        Unused,
        BLOCKED
    }
}
