/*
 * Rating of a performance indicator: good, normal or bad.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum PerformanceIndicatorType
    {
        Good,
        Normal,
        Bad,
        __na
    }
}
