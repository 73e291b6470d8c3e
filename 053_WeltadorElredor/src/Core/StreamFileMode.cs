namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Whether ElredorStorage opens a settings stream for writing (Create) or reading (Open).
    /// </summary>
    public enum StreamFileMode
    {
        Create,
        Open
    }
}
