namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Extra message box icons for Elredor errors; None falls back to the MessageBoxIcon given.
    /// </summary>
    public enum ElredorMessageBoxIconEx
    {
        None,
        Server,
        Validation,
        Security,
        License
    }
}
