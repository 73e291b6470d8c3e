/*
 * Controls when or how a parent value is shown in the report.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum ParentValueDisplayMode
    {
        DesignTime,
        RunTime,
        None,
        Value,
        ONLY_CURRENT_KEY_VALUE
    }
}
