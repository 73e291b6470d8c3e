/*
 * Data source kinds, either online or data mart.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum SourceType
    {
        OnLine,
        DataMart,
        __na
    }
}
