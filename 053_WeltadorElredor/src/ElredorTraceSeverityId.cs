namespace Weltador.Elredor
{
    /// <summary>
    /// Severity of a trace line; Normal is the default.
    /// </summary>
    public enum ElredorTraceSeverityId
    {
        Normal,
        Warning,
        Error
    }
}
