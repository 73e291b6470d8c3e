namespace Weltador.Application.Br.Core.Enumerations
{
    /// <summary>
    /// When parent values are shown.
    /// </summary>
    public enum ParentValueDisplayMode
    {
        DesignTime,
        RunTime
    }
}
